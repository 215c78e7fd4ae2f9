// Stand-in for Unity's services that the game's scripts call: Resources (text files beside the build,
// prefabs the start registered, blank placeholder sprites), PlayerPrefs (a plain-text file in the data
// folder), Application, Social, Unity Ads (always ready once initialised, every ad finishes) and Analytics (printed).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type type)
        {
            GameObject prefab = Engine.Prefab(path);
            if (prefab != null) return prefab;
            // Any Sprite request that is not a registered prefab gets a new blank Sprite named
            // after the path, even when no such asset exists, whereas Unity's Resources.Load
            // returns null for a missing asset.
            if (type == typeof(Sprite)) return new Sprite { name = path };
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) };
        }
    }

    // One line a key: "int playerStep 12", "float Version 1.58", "string PlayerCoinMount 1500".
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static string FilePath { get { return Path.Combine(Engine.DataFolder, "PlayerPrefs.txt"); } }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] parts = line.Split(' ', 3);
                if (parts.Length < 3) continue;
                if (parts[0] == "int") values[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                else if (parts[0] == "float") values[parts[1]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                else values[parts[1]] = parts[2];
            }
        }

        public static int GetInt(string key) { return values.GetValueOrDefault(key) is int i ? i : 0; }

        public static float GetFloat(string key) { return values.GetValueOrDefault(key) is float f ? f : 0f; }

        public static string GetString(string key) { return values.GetValueOrDefault(key) as string ?? ""; }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static void SetFloat(string key, float value) { values[key] = value; }

        public static void SetString(string key, string value) { values[key] = value; }

        public static void DeleteAll() { values.Clear(); }

        public static void Save()
        {
            Directory.CreateDirectory(Engine.DataFolder);
            File.WriteAllLines(FilePath, values.Select(pair =>
                (pair.Value is int ? "int " : pair.Value is float ? "float " : "string ") + pair.Key + " "
                + Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
        }
    }

    public enum SystemLanguage { English, Korean }

    public static class Application
    {
        // Korean when LANG starts with "ko", else English.
        public static SystemLanguage systemLanguage
        {
            get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ko") ? SystemLanguage.Korean : SystemLanguage.English; }
        }

        // At the end of the frame the scene's objects are destroyed and the named scene is built.
        public static void LoadLevel(string name) { Engine.pendingScene = name; }

        public static void OpenURL(string url) { Engine.Out.WriteLine("open url: " + url); }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.HasQuit = true;
            Engine.Out.WriteLine("quit");
        }
    }

    // Forwards to the platform made active (PlayGamesPlatform.Activate); before that nobody is signed in.
    public static class Social
    {
        public static ISocialPlatform Active { get; set; }

        public static ILocalUser localUser { get { return Active?.localUser ?? new LocalUser(); } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            // With no platform activated the callback is never invoked, whereas Unity's
            // Social.Active falls back to a default platform.
            Active?.ReportProgress(achievementID, progress, callback);
        }

        public static void ShowAchievementsUI() { Active?.ShowAchievementsUI(); }

        public static void ShowLeaderboardUI() { Active?.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        string userName { get; }
        Texture2D image { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    public class LocalUser : ILocalUser
    {
        public bool authenticated { get; internal set; }
        public string userName { get; internal set; } = "";
        public Texture2D image { get { return null; } }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;

        /// <summary>
        /// Both arguments are ignored and the stub is ready at once, whereas Unity Ads initialises
        /// asynchronously and is not ready until ads have loaded.
        /// </summary>
        public static void Initialize(string gameId, bool testMode) { initialized = true; }

        public static bool IsReady() { return initialized; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Engine.Out.WriteLine(initialized ? "ad shown to the end" : "ad not ready");
            // The callback runs synchronously inside Show, before it returns, and placementId is
            // ignored.
            showOptions?.resultCallback?.Invoke(initialized ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Engine.Out.WriteLine("analytics: " + customEventName + " "
                + string.Join(", ", eventData.Select(pair => pair.Key + "=" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture))));
        }
    }
}
