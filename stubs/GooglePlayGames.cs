// Stand-in for Google Play Games (sign-in, leaderboards, achievements, saved games). Authenticate signs in;
// scores and achievements are printed; each saved game's bytes, and its played time, are kept in files in
// the data folder, and a save prints its played time.
// Answers come back on the next frame, as the service's callbacks do.
using System;
using System.Globalization;
using System.IO;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;

        readonly LocalUser user = new LocalUser();

        public static PlayGamesPlatform Instance { get; private set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Instance ??= new PlayGamesPlatform(); }

        public static PlayGamesPlatform Activate()
        {
            InitializeInstance(null);
            Social.Active = Instance;
            return Instance;
        }

        internal static void SignOut()
        {
            Instance = null;
            Social.Active = null;
        }

        public ILocalUser localUser { get { return user; } }

        public ISavedGameClient SavedGame { get; } = new SavedGameClient();

        public void Authenticate(Action<bool> callback) { Authenticate(callback, false); }

        /// <summary>
        /// Always succeeds here and ignores silent; the real sign-in can fail or be cancelled.
        /// </summary>
        public void Authenticate(Action<bool> callback, bool silent)
        {
            user.authenticated = true;
            user.userName = "Player";
            Engine.Post(() => callback(true));
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated) Engine.Out.WriteLine("leaderboard " + board + ": " + score);
            Engine.Post(() => callback(user.authenticated));
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated) Engine.Out.WriteLine("achievement " + achievementID + ": " + progress + "%");
            Engine.Post(() => callback(user.authenticated));
        }

        public void ShowAchievementsUI() { Engine.Out.WriteLine("achievements shown"); }

        public void ShowLeaderboardUI() { Engine.Out.WriteLine("leaderboards shown"); }
    }

    class SavedGameClient : ISavedGameClient
    {
        class Snapshot : ISavedGameMetadata
        {
            public string Filename { get; set; }

            public TimeSpan TotalTimePlayed { get; set; }
        }

        static string PathOf(ISavedGameMetadata game, string extension = ".bin") { return Path.Combine(Engine.DataFolder, "cloud-" + game.Filename + extension); }

        /// <summary>
        /// Ignores the source and the strategy and never reports an error, unlike the real client,
        /// which can return failure statuses.
        /// </summary>
        public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            Snapshot game = new Snapshot { Filename = filename };
            if (File.Exists(PathOf(game, ".played"))) game.TotalTimePlayed = TimeSpan.ParseExact(File.ReadAllText(PathOf(game, ".played")), "c", CultureInfo.InvariantCulture);
            Engine.Post(() => callback(SavedGameRequestStatus.Success, game));
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            Directory.CreateDirectory(Engine.DataFolder);
            File.WriteAllBytes(PathOf(metadata), updatedBinaryData);
            File.WriteAllText(PathOf(metadata, ".played"), updateForMetadata.playedTime.ToString("c"));
            Engine.Out.WriteLine("saved game " + metadata.Filename + ": " + updateForMetadata.playedTime.TotalSeconds.ToString("0.0", CultureInfo.InvariantCulture) + " s played");
            Engine.Post(() => callback(SavedGameRequestStatus.Success, metadata));
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            // A save that was never written reads back as an empty array with Success.
            byte[] data = File.Exists(PathOf(metadata)) ? File.ReadAllBytes(PathOf(metadata)) : new byte[0];
            Engine.Post(() => completedCallback(SavedGameRequestStatus.Success, data));
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum DataSource { ReadCacheOrNetwork, ReadNetworkOnly }

    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder EnableSavedGames() { return this; }

            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum ConflictResolutionStrategy { UseLongestPlaytime }

    public enum SavedGameRequestStatus { Success = 1, TimeoutError = -1, InternalError = -2, AuthenticationError = -3, BadInputError = -4 }

    public interface ISavedGameMetadata
    {
        string Filename { get; }

        TimeSpan TotalTimePlayed { get; }
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
    }

    public class SavedGameMetadataUpdate
    {
        internal TimeSpan playedTime;

        public class Builder
        {
            readonly SavedGameMetadataUpdate update = new SavedGameMetadataUpdate();

            public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime) { update.playedTime = newPlayedTime; return this; }

            /// <summary>
            /// The description is dropped in this stub; the real builder keeps it in the update.
            /// </summary>
            public Builder WithUpdatedDescription(string description) { return this; }

            public SavedGameMetadataUpdate Build() { return update; }
        }
    }
}
