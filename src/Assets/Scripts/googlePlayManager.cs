/*
 * Connects to Google Play Games for sign-in, leaderboards and achievements, and copies the game's
 * PlayerPrefs progress to and from one cloud snapshot named "SavedGame". Saving flattens a fixed
 * list of PlayerPrefs keys into comma-terminated UTF-8 text, opens the snapshot and commits the
 * bytes with an updated played time. Loading opens the same snapshot, reads its bytes and parses
 * the fields back in the identical order. The work finishes in library callbacks, so each stage
 * reports progress or a failure code through UserInfo.SetCloudSettingState. A finished load saves
 * the prefs, destroys the UserInfo object and switches to DummyScene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using LitJson;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class googlePlayManager : MonoBehaviour {

	/// <summary>
	/// Cache for GetInstance, filled by the first lookup that finds an instance in the scene.
	/// </summary>
	private static googlePlayManager _instance;
    /// <summary>
    /// Overwritten from Social.localUser.authenticated every frame in Update, so a value set by a
    /// login callback lasts at most until the next frame.
    /// </summary>
    public bool bLogin { get; set; }
	private static byte[] gameData;
	private static float fSavedPlayTime;	// UserInfo.fTotalPlayTime when the last cloud save was written

	public googlePlayManager()
	{
	}
	void Start () 
	{
		// Saved games are enabled here because the cloud save and load go through
		// PlayGamesPlatform.Instance.SavedGame.
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.EnableSavedGames()
				.Build();

		// InitializeInstance has to run before Activate, and Activate makes Play Games the
		// Social.Active platform, which is why the Social.* calls in this class reach Play Games.
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
    }
    public void GoogleJustLogin() {
        // Authentication is only started when no user is signed in; a failed attempt leaves bLogin
        // unchanged.
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // Sign in with Google Play Games
            PlayGamesPlatform.Instance.Authenticate((bool success) =>
            {
                if (success)
                {
                    bLogin = true;
                }
                else {
                }
            });
        }
        else
        {
            Debug.Log("We're already signed in");
        }

    }
    void Update() {
        bLogin = Social.localUser.authenticated;
    }
    public void LoginGPGS()
    {
        // Started by name on this MonoBehaviour, so sign-in begins only after the coroutine's 0.2
        // s wait.
        StartCoroutine("LoginUser");
    }

    IEnumerator LoginUser()
    {
        yield return new WaitForSeconds(0.2f);
        
        GoogleJustLogin();
    }
	public void LoginCallBackGPGS(bool result){
		bLogin = result;
	}
	
	/// <summary>
	/// Returns null while nobody is signed in, so callers must handle a null name.
	/// </summary>
	public string GetNameGPGS(){
        if (Social.localUser.authenticated) {
            return Social.localUser.userName;

        }
        else
            return null;
	}
    public bool GetAuthentication() {
        return Social.localUser.authenticated;
    }
	
	public void LogoutGPGS(){
        if (Social.localUser.authenticated)
        {
        }

	}
	
	public Texture2D GetImageGPGS(){
        if (Social.localUser.authenticated)
        {
            return Social.localUser.image;

        }
        else
            return null;
    }
    /// <summary>
    /// Returns the cached instance, otherwise the first googlePlayManager found in the scene. When
    /// none exists the result is null and is not cached, so the search runs again on the next call.
    /// </summary>
    public static googlePlayManager GetInstance()
    {
        if (_instance != null)
            return _instance;

        googlePlayManager[] obj = FindObjectsOfType(typeof(googlePlayManager)) as googlePlayManager[];

        if (obj.Length > 0)
        {
            _instance = obj[0];
            return _instance;
        }


        return _instance;
    }


    public void SendBoardScore()
    {

    }

    public void ShowAchivementboard()
    {
        Social.ShowAchievementsUI();
    }
        
    public void SpecialShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();

    }

    /// <summary>
    /// Reports 100 percent progress, which in the Social API completes the achievement with this
    /// id; the callback ignores the result.
    /// </summary>
    public void ReportProgress(string strLeaderBoardName)
    {
        Social.ReportProgress(strLeaderBoardName,100, (bool success) =>
        {

        });
    }

    /// <summary>
    /// The debug log line is written whether success is true or false.
    /// </summary>
    public void ReportScore(long iScore, string strLeaderBoardName)
    {
        PlayGamesPlatform.Instance.ReportScore(iScore,
            strLeaderBoardName,
            (bool success) =>
            {
                UserInfo.GetInstance().SetDebugLog("SendReaderboard Success" + iScore);
            });
    }

    /// <summary>
    /// Save chain: SaveToCloud, OpenSavedGame in save mode, OnSavedGameOpendToSave, SaveGame,
    /// OnSavedGameWritten. Connecting is reported before any sign-in attempt, and a failed sign-in
    /// ends the chain with ConnectFail and code 999 without opening the snapshot.
    /// </summary>
    public static void SaveToCloud()
    {
        UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultConnecting, 0);
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // Sign in with Google Play Games
            PlayGamesPlatform.Instance.Authenticate((bool success) =>
            {
                if (success)
                {
                    UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultConnectingSucces, 0);
                    OpenSavedGame("SavedGame", true);
                }
                else
                {
                    UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultConnectFail, 999);
                }
            });
        }
        else {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultConnectingSucces,0);
            OpenSavedGame("SavedGame", true);
        }   
    }

    /// <summary>
    /// Both modes open the same snapshot, reading from cache or network, with automatic conflict
    /// resolution that keeps the version with the longest played time. Only the callback differs,
    /// and the callback decides whether the chain writes or reads.
    /// </summary>
    private static void OpenSavedGame(string fileName,bool bSave)
    {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

        if (bSave == true)
        {
            savedGameClient.OpenWithAutomaticConflictResolution(fileName,
                GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork,
                GooglePlayGames.BasicApi.SavedGame.ConflictResolutionStrategy.UseLongestPlaytime, OnSavedGameOpendToSave);
        }
        else { 
            savedGameClient.OpenWithAutomaticConflictResolution(fileName,
                GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork,
                GooglePlayGames.BasicApi.SavedGame.ConflictResolutionStrategy.UseLongestPlaytime, OnSavedGameOpendToRead);
        }
    }

    /// <summary>
    /// Each failing status ends the save with SaveFail and its own negative code. Opening uses -1
    /// to -4, and the write uses -11 to -14, so the code tells which stage and which status failed.
    /// A status not tested here changes no state.
    /// </summary>
    private static void OnSavedGameOpendToSave(SavedGameRequestStatus status,
        ISavedGameMetadata game)
    {

        if (status == SavedGameRequestStatus.Success)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultSaveStart, 0);

            StringBuilder sb = GetUserGameData();
            byte[] savedData = Encoding.UTF8.GetBytes(sb.ToString());
            // The played time grows by the play time since the last successful write. With 100 s
            // on the snapshot, fTotalPlayTime at 250 and fSavedPlayTime at 200, the new value is
            // 150 s. Before any successful write fSavedPlayTime is 0, so all of fTotalPlayTime is
            // added.
            SaveGame(game, savedData, game.TotalTimePlayed + TimeSpan.FromSeconds(UserInfo.fTotalPlayTime - fSavedPlayTime));
        }
        else if (status == SavedGameRequestStatus.AuthenticationError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultSaveFail, -3);
        }
        else if (status == SavedGameRequestStatus.BadInputError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultSaveFail, -4);
        }
        else if (status == SavedGameRequestStatus.InternalError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultSaveFail, -2);
        }
        else if (status == SavedGameRequestStatus.TimeoutError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultSaveFail, -1);
        }
    }

    private static void SaveGame(ISavedGameMetadata game, byte[] savedData, System.TimeSpan totalPlayTime)
    {
        UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultSaving, 0);
    	ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

        SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();

        builder = builder
			.WithUpdatedPlayedTime(totalPlayTime)
			.WithUpdatedDescription("Saved game at " + DateTime.Now);

		SavedGameMetadataUpdate updatedMetadata = builder.Build();

		// CommitUpdate replaces the snapshot's bytes with savedData, applies the new played time
		// and description, and hands the outcome to OnSavedGameWritten.
		savedGameClient.CommitUpdate(game, updatedMetadata, savedData, OnSavedGameWritten);
    }

	private static void OnSavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
        if (status == SavedGameRequestStatus.Success)
        {
            // Only a successful write moves the baseline, so after a failed write the next save
            // still counts the unsaved play time.
            fSavedPlayTime = UserInfo.fTotalPlayTime;
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultSaveSuccess, 0);
        }
        else if (status == SavedGameRequestStatus.AuthenticationError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultSaveFail, -13);
        }
        else if (status == SavedGameRequestStatus.BadInputError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultSaveFail, -14);
        }
        else if (status == SavedGameRequestStatus.InternalError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultSaveFail, -12);
        }
        else if (status == SavedGameRequestStatus.TimeoutError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultSaveFail, -11);
        }
    }
    
	/// <summary>
	/// Load chain: LoadFromCloud, OpenSavedGame in read mode, OnSavedGameOpendToRead, LoadGameData,
	/// OnSavedGameDataRead, SetStringByte. Unlike SaveToCloud it reports no Connecting stage first,
	/// and a failed sign-in reports ConnectFail with code 0.
	/// </summary>
	public static void LoadFromCloud(){

		if (!PlayGamesPlatform.Instance.localUser.authenticated)
		{
			PlayGamesPlatform.Instance.Authenticate((bool success) =>
			                                        {
				if (success)
				{
                    UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultConnectingSucces,0);
                    OpenSavedGame("SavedGame", false);
				}
				else
				{
                    UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultConnectFail, 0);
                }
			                                        }, true);

		}
		else{
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultConnectingSucces,0);
			OpenSavedGame("SavedGame", false);
        }

    }
    
    /// <summary>
    /// Uses the same status-to-code mapping as opening for a save (-1 to -4), but under LoadFail.
    /// </summary>
    private static void OnSavedGameOpendToRead(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultLoadtart, 0);
            LoadGameData(game);
        }
        else if (status == SavedGameRequestStatus.AuthenticationError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultLoadFail, -3);
        }
        else if (status == SavedGameRequestStatus.BadInputError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultLoadFail, -4);
        }
        else if (status == SavedGameRequestStatus.InternalError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultLoadFail, -2);
        }
        else if (status == SavedGameRequestStatus.TimeoutError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultLoadFail, -1);
        }
    }

    private static void LoadGameData(ISavedGameMetadata game)
	{
        UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultLoading, 0);
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		savedGameClient.ReadBinaryData(game, OnSavedGameDataRead);
    }
    
    /// <summary>
    /// Only Success passes the bytes on. LoadSuccess is reported before parsing, and SetStringByte
    /// then reports LoadSuccess2 and LoadSuccess3 around the parse.
    /// </summary>
    private static void OnSavedGameDataRead(SavedGameRequestStatus status, byte[] data)
    {
        
        if (status == SavedGameRequestStatus.Success)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultLoadSuccess,0);
            SetStringByte(data);
        }
        else if (status == SavedGameRequestStatus.AuthenticationError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultLoadFail, -13);
        }
        else if (status == SavedGameRequestStatus.BadInputError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultLoadFail, -24);
        }
        else if (status == SavedGameRequestStatus.InternalError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultLoadFail, -32);
        }
        else if (status == SavedGameRequestStatus.TimeoutError)
        {
            UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultLoadFail, -41);
        }
    }
    /// <summary>
    /// Reads the field that follows position iStartIndex, up to the next comma, and writes that
    /// comma's position to index so the next call continues after it. Pass -1 for the first field.
    /// For the bytes "12,3.5,", a start of -1 gives "12" and index 1, and a start of 1 gives "3.5"
    /// and index 5.
    /// </summary>
    public static string GetStringFromByteWithCount(byte[] data, ref int index,int iStartIndex) { 

        int iEndIndex = 0;
        // After a call that found no comma, index is -2, so this check makes every later call
        // return null without scanning. Of the negative starts, only -1 reads.
        if (iStartIndex < -1) {
            return null;    // the data ended at an earlier field
        }
        ++iStartIndex;
        for (int i = iStartIndex; i < data.Length; ++i) {
            if (i >= data.Length) {
                index = -1;
                return null; 
            }
            if (data[i].CompareTo(((byte)','))== 0) { 
                index = iEndIndex = i;
                // The copy runs from iStartIndex up to but not including the comma, so two
                // adjacent commas yield an empty string.
                byte[] tempBytes= new byte[iEndIndex- iStartIndex];
                Buffer.BlockCopy(data, iStartIndex, tempBytes, 0, iEndIndex - iStartIndex);
                return System.Text.Encoding.UTF8.GetString(tempBytes);
            }

		}
		
        index = -2;     // not -1, which would start the next read over at the data's start
		
		return null;

    }
    /// <summary>
    /// Builds the save text: 94 fields, each followed by a comma, in a fixed order that
    /// SetStringByte reads back one by one. Adding, removing or reordering a key here needs the
    /// same change there, or every later field lands under the wrong key. Int and float keys
    /// missing from PlayerPrefs are written as 0.
    /// </summary>
    public static StringBuilder GetUserGameData() {
        UserInfo.GetInstance()._stopUpdate = 1;
        StringBuilder sb= new StringBuilder();
        sb.Append(PlayerPrefs.GetInt("PrePlay").ToString());
        sb.Append(",");
        // Fractional values use the invariant culture, so the text always has '.' as its decimal
        // point and no grouping, matching the invariant parse on load in any device locale.
        sb.Append(PlayerPrefs.GetFloat("Version").ToString(CultureInfo.InvariantCulture));
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("playerStep").ToString());
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("playerStage").ToString());
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("PlayerAttackLevel").ToString());
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("PlayerStaminaLevel").ToString());
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("playerRecoveryLevel").ToString());
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("PlayerSpeedLevel").ToString());
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("playerCriticalLevel").ToString());
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("playerCriticalDamageLevel").ToString());
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("PlayerSkillLevel").ToString());
        sb.Append(",");
        // These values are stored in PlayerPrefs as strings and parsed with the current culture,
        // the same culture SetStringByte uses when it writes them back.
        sb.Append(System.Convert.ToDouble(PlayerPrefs.GetString("PlayerAttackPoint")).ToString(CultureInfo.InvariantCulture));
        sb.Append(",");
        sb.Append(System.Convert.ToDouble(PlayerPrefs.GetString("PlayerCurAttackPoint")).ToString(CultureInfo.InvariantCulture));
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("playerHeroPoint").ToString());
        sb.Append(",");
        sb.Append(System.Convert.ToDouble(PlayerPrefs.GetString("PlayerCoinMount")).ToString(CultureInfo.InvariantCulture));
        sb.Append(",");
        sb.Append(System.Convert.ToDouble(PlayerPrefs.GetString("PlayerMedalMount")).ToString(CultureInfo.InvariantCulture));
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("PopupStep").ToString());
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("SoundEnable").ToString());
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("OPMType").ToString());
        sb.Append(",");

        string keyVehicle = string.Empty;
        string keyAccesary;
        string keyMakeMount;
        // AccesaryLevel0 to AccesaryLevel10, 11 fields.
        for (int i = 0; i < 11; i++) {
            keyAccesary = "AccesaryLevel" + i;
            sb.Append(PlayerPrefs.GetInt(keyAccesary).ToString());
            sb.Append(",");
        }

        // For each index: VehicleLevel and CurMakeMount, then itemEnable and itemTime only for
        // 0–8, CoustumEnable only for 0–7, then SkillLevel. That gives 6 fields for indices 0–7, 5
        // for index 8 and 3 for index 9, 56 in all.
        for (int i = 0; i < 10; i++) {
            
            keyVehicle = "VehicleLevel" + i;
            sb.Append(PlayerPrefs.GetInt(keyVehicle).ToString());
            sb.Append(",");
            keyMakeMount = "CurMakeMount" + i;
            sb.Append(PlayerPrefs.GetFloat(keyMakeMount).ToString(CultureInfo.InvariantCulture));
            sb.Append(",");
            if (i <9) {
                string keyitem ="itemEnable"+i;
                sb.Append(PlayerPrefs.GetInt(keyitem).ToString());
                sb.Append(",");
                string keyitemtime = "itemTime"+ i;
                sb.Append(PlayerPrefs.GetFloat(keyitemtime).ToString(CultureInfo.InvariantCulture));
                sb.Append(",");
            }
            if (i < 8) {
                string keyCos ="CoustumEnable"+ i;
                sb.Append(PlayerPrefs.GetInt(keyCos));
                sb.Append(",");
            }
            string keySk = "SkillLevel"+ i;
            sb.Append(PlayerPrefs.GetInt(keySk));
            sb.Append(",");
        }
        sb.Append(PlayerPrefs.GetInt("playerCostumSet"));
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("playerBout"));
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("RevivalCount"));
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("AdsClicCount"));
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("FeaverTapCount"));
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("Tutorial"));
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("RatingState"));
        sb.Append(",");
        sb.Append(PlayerPrefs.GetInt("FBState"));

        // The last field also gets a comma, because the reader returns a field only once it finds
        // the field's closing comma; bytes after the last comma are never read.
        sb.Append(",");
        UserInfo.GetInstance()._stopUpdate = 0;
        return sb;
    }
    /// <summary>
    /// Parses cloud bytes in the order GetUserGameData writes them. Each key is set only when index
    /// &gt; 0, that is, when the field's closing comma was found. Once the data runs out, index
    /// stays -2 and every remaining key keeps its local value, so a shorter save still loads its
    /// leading fields.
    /// </summary>
    public static void SetStringByte(byte[] data)
    {
        // -1 makes the first read start at byte 0.
        int index = -1;
        string strData = string.Empty;
        UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultLoadSuccess2,0);
        
        strData = GetStringFromByteWithCount(data, ref index, index);
        // PrePlay's text is never empty, so its comma sits at position 1 or later. A comma at
        // position 0 would leave index at 0 and skip this key.
        if (index > 0 ) {
            PlayerPrefs.SetInt("PrePlay", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetFloat("Version", System.Convert.ToSingle(strData, CultureInfo.InvariantCulture));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetInt("playerStep", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetInt("playerStage", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetInt("PlayerAttackLevel", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetInt("PlayerStaminaLevel", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetInt("playerRecoveryLevel", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetInt("PlayerSpeedLevel", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetInt("playerCriticalLevel", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetInt("playerCriticalDamageLevel", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetInt("PlayerSkillLevel", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            // Doubles are parsed from the invariant text and stored back as current-culture
            // strings, the form GetUserGameData parses them from.
            PlayerPrefs.SetString("PlayerAttackPoint", System.Convert.ToDouble(strData, CultureInfo.InvariantCulture).ToString());
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetString("PlayerCurAttackPoint", System.Convert.ToDouble(strData, CultureInfo.InvariantCulture).ToString());
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetInt("playerHeroPoint", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetString("PlayerCoinMount", System.Convert.ToDouble(strData, CultureInfo.InvariantCulture).ToString());
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetString("PlayerMedalMount", System.Convert.ToDouble(strData, CultureInfo.InvariantCulture).ToString());
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetInt("PopupStep", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetInt("SoundEnable", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0) {
            PlayerPrefs.SetInt("OPMType", System.Convert.ToInt32(strData));
        }
        // These loops must mirror the writer's loops exactly, including the i < 9 and i < 8
        // limits, or the field stream falls out of step.
        for (int i = 0; i < 11; ++i) {

            strData = GetStringFromByteWithCount(data, ref index, index);
            if (index > 0){ 
                PlayerPrefs.SetInt("AccesaryLevel" + i.ToString(), System.Convert.ToInt32(strData));
            }
        }
        for (int i = 0; i < 10; ++i)
        {
            strData = GetStringFromByteWithCount(data, ref index, index);
            if (index > 0) {
                PlayerPrefs.SetInt("VehicleLevel"+i.ToString(), System.Convert.ToInt32(strData));
            }
            strData = GetStringFromByteWithCount(data, ref index, index);
            if (index > 0)
            {
                PlayerPrefs.SetFloat("CurMakeMount" + i.ToString(), System.Convert.ToSingle(strData, CultureInfo.InvariantCulture));
            }
            if (i < 9) {
                strData = GetStringFromByteWithCount(data, ref index, index);
                if (index > 0) {
                    PlayerPrefs.SetInt("itemEnable" + i.ToString(), System.Convert.ToInt32(strData));
                }
                strData = GetStringFromByteWithCount(data, ref index, index);
                if (index > 0)
                {
                    PlayerPrefs.SetFloat("itemTime" + i.ToString(), System.Convert.ToSingle(strData, CultureInfo.InvariantCulture));
                }

            }
            if (i <8) {
                strData = GetStringFromByteWithCount(data, ref index, index);
                if (index > 0) {
                    PlayerPrefs.SetInt("CoustumEnable" + i.ToString(), System.Convert.ToInt32(strData));
                }
            }

            strData = GetStringFromByteWithCount(data, ref index, index);
            if (index > 0)
            {
                PlayerPrefs.SetInt("SkillLevel" + i.ToString(), System.Convert.ToInt32(strData));
            }
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0)
        {
            PlayerPrefs.SetInt("playerCostumSet", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0)
        {
            PlayerPrefs.SetInt("playerBout", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0)
        {
            PlayerPrefs.SetInt("RevivalCount", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0)
        {
            PlayerPrefs.SetInt("AdsClicCount", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0)
        {
            PlayerPrefs.SetInt("FeaverTapCount", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0)
        {
            PlayerPrefs.SetInt("Tutorial", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0)
        {
            PlayerPrefs.SetInt("RatingState", System.Convert.ToInt32(strData));
        }
        strData = GetStringFromByteWithCount(data, ref index, index);
        if (index > 0)
        {
            PlayerPrefs.SetInt("FBState", System.Convert.ToInt32(strData));
        }
        // Writes all updated keys to disk before the objects are destroyed and the scene changes.
        PlayerPrefs.Save();

        UserInfo.GetInstance().SetCloudSettingState(UserInfo.eServerGameResult._eServerResultLoadSuccess3,0);

        // The OnePushMan minion, when set, is destroyed along with UserInfo's object before
        // DummyScene loads, so neither keeps the values held before the load.
        if (UserInfo.GetInstance().gameObject.GetComponent<OnePushMan>().minion != null) {
            GameObject.DestroyObject(UserInfo.GetInstance().gameObject.GetComponent<OnePushMan>().minion.gameObject);
        }
        GameObject.DestroyObject(UserInfo.GetInstance().gameObject);
        Application.LoadLevel("DummyScene");

    }

}
