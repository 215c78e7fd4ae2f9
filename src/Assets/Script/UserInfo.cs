using UnityEngine;
using System.Collections;
#if UNITY_5_3
using UnityEngine.SceneManagement;
#endif
using UnityEngine.Advertisements;
using System;
using System.Text;
using LitJson;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class UserInfo : MonoBehaviour {

	public int			ReDrawAll;
	public GameObject	_goGameViewRef;
	public GameObject	_goGoogle;
	public GameObject[]	_goSubHeros;
	public int			_iSubHeroCount;
	public GameObject	DescTexts;
	public GameObject	_goWaitPopup;
	public GameObject	_goTouchEffect;
	public GameObject	_goDamageEffect;
	public GameObject	_goDamageText;
	public GameObject	_goPauseView;
	public GameObject	_goTransition;

	private float	_fVersion = 1.58f;

	[HeaderAttribute("Setting")]
	public GameObject _goSetting;
	public int	_iSoundEnable;
	public UILabel	_lableMedalRivival;

	public static GameObject	player;
	public UILabel[]	texts;
	private float	uploadTime;
	private float	saveTime;
	private float	reportTime;
	private float	txtDisplayTime;
	private int	_iFeaverStop;

	[HeaderAttribute("player level")]
	public int playerHeroPoint = 0;
	public int playerStep = 0;
	public int playerStage = 0;
	public double PlayerCoinMount = 0;
	public double PlayerMedalMount = 0;

	public int[] _playerStatLevel = new int[7];
	public double[] _playerCurStatPoint = new double[7];
	public double[] _playerStatPoint = new double[7];
	public int[] _playerStatMax = new int[3]{0, 50, 100};


	[HeaderAttribute("up prise")]
	public GameObject	_goUpgradeEffect;

	public int	_iScrollTabIndex = 0;
	public GameObject[]	_goScrollTabs;


	[HeaderAttribute("Vehhicle")]
	public int[] _iVehicleLevel = new int[10];
	public float[] _fCurMakeMount = new float[10];
	private float[] _fMaxMakeTime = new float[10]{120f, 300f, 500f, 1500f, 3000f, 5000f, 8000f, 15000f, 30000f, 5000f};
	private float[]	_fVehicleUpMount = new float[10]{120, 250, 600f, 1500f, 3500f, 5500f, 9000f, 20000f, 35000f, 50000f};

	public GameObject[]	_goVehicle;

	public string[] _strVehicleTitle = new string[10];
	public string[] _strVehicle = new string[10];

	[HeaderAttribute("Popup")]
	public int	_iStoryShow;
	public GameObject	_goStoryPopup;
	public int _iPopupStep;

	[HeaderAttribute("Costum")]
	public GameObject _goCostumeEffect;
	public int[] _playerCostumEnable = new int[8];
	public int _playerCostumSet = -1;


	[HeaderAttribute("Item")]
	public float[] _playerItemCurTime = new float[9];
	public int[] _playerItemEnable = new int[9];

	[HeaderAttribute("FLYING BOX")]
	private int _iFlyBoxShowed;


	[HeaderAttribute("Attack slider")]
	public int	_iFeaver;
	public float	_fFeaverPoint = 0f;
	private float _fFeaverPointMax = 100f;
	private float _fRecoverBase = 2f;

	private float _fStaminaTime = 60f;
	private float _fStaminaTimeMax = 60f;
	[HeaderAttribute("Feaver")]
	public GameObject	_goSliderStamina;
	public UISprite	_spriteFeaverGage;
	public GameObject	_SpriteFeaverAnimation;
	public GameObject	_goSpriteFontFeaver;

	private int	_iAdsType;			//0: coin, 1: medal, 2:double tab

	public int	_iMinionGenerator = 1;            

	private string[] _strSkillName = new string[10]{"회심의 펀치", "엘리펀트킥", "주방도구 공격", "촛대뼈 치기", "거북이 장풍", "주먹 따발총", "중국전통킥", "불바다", "유성던지기", "싸아아아드"};
	public int[] _iSkillLevel = new int[10];

	[HeaderAttribute("accesary")]
	public int[] _iAccesaryLevel = new int[11];

	private Vector3	_vecScrollBasePos;
	private Vector3	_vecScrollMovedPos;

	public int	_iLocaleIdx;
	public int	_iFeaverEnable;

	public int	_iOPMType;
	public int	_iCri;

	[HeaderAttribute("SubBtn")]
	public GameObject[]	_btnSubs;

	[HeaderAttribute("FlyBox")]
	public GameObject	_FlyPopup;

	private int	_iRewardGold = 0;

	public int	_iAdsReady;

	public enum eClipIndexForGameview
	{
		_eClipClick = 0,
		_eClipConinGet,
		_eClipFeaverRefresh,
		_eClipLevelUp,
		_eClipSkillRefresh,
		_eClipFeaverTouch,
	}

	public enum ePlayerStatLevel
	{
		_ePlayerAttackLevel = 0,
		_ePlayerRecoveryLevel,
		_ePlayerStaminaLevel,
		_ePlayerCriticalLevel,
		_ePlayerDamageLevel,
		_ePlayerSkillLevel,
		_ePlayerSpeedLevel,
	}

	public enum eAccesaryIndex
	{
		_eAccesaryRevival = 0,
		_eAccesaryGlove,
		_eAccesaryRing,
		_eAccesarySword,
		_eAccesaryRope,
		_eAccesaryBook,
		_eAccesaryMoney,
		_eAccesaryShoes,
		_eAccesaryKitchen,
		_eAccesaryTongue,
		_eAccesaryMedalBuff,
	}

	public enum vehicleType
	{
		VEHICLE_TYPE_CAN = 0,
		VEHICLE_TYPE_TIRE,
		VEHICLE_TYPE_TRUCK,
		VEHICLE_TYPE_AIRPLANE,
		VEHICLE_TYPE_BUDDA,
		VEHICLE_TYPE_QUEEN,
		VEHICLE_TYPE_EFFER,
		VEHICLE_TYPE_BULDING,
		VEHICLE_TYPE_SHIP,
		VEHICLE_TYPE_SPACESHIP,
	};

	public void ShowWaitPopip(float fTime)
	{
		_goWaitPopup.SetActive(true);
		StartCoroutine("releaseWaitPopup", fTime);
	}

	IEnumerator releaseWaitPopup(float fTime)
	{
		yield return new WaitForSeconds(fTime);	
		_goWaitPopup.SetActive(false);
	}

	// Ads 처리.
	[HeaderAttribute("Ads")]
	private	ShowOptions	_ShowOpt = new ShowOptions();

	public double GetVehicleUpMount(int iIndex)
	{
		return _fVehicleUpMount[iIndex];
	}

	public void OnPushFeaverButton(GameObject go)
	{
		if(_iFeaver == 0)
		{
			return;
		}

		if(_iFeaverEnable == 1)
		{
			return;
		}

		_iFeaverEnable = 1;
		_SpriteFeaverAnimation.SetActive(true);	

		GetComponent<OnePushMan>().PlayCoinGetSound(eClipIndexForGameview._eClipFeaverTouch);
		_goSpriteFontFeaver.GetComponent<Animator>().SetTrigger ("TriggerEffect"); 
		GetComponent<OnePushMan>()._playerSpriteBG1.GetComponent<SpriteRenderer>().color = Color.black;
		GetComponent<OnePushMan>()._playerSpriteBG2.GetComponent<SpriteRenderer>().color = Color.black;
	}

	[HeaderAttribute("LeaderBoard")]
	public int	playerBout;
	public int	_iRevivalCount;
	public int	_iAdsClicCount;
	public int	_iFeaverTapCount;

	[HeaderAttribute("Tutorial")]
	public GameObject	_goTutorial;
	public int	_iTutorial;
	public GameObject	_goRatingPopup;
	public int	_iRatingState;
	public GameObject	_goFBPopup;
	public int	_iFBState;

	[HeaderAttribute("Localization")]
	private JsonData		_jsonHandle;

	public int _iSettingClicked;

	[HeaderAttribute("Cloud")]
	public GameObject	_goCloudView;

	private static float fPlayTime;
	public static float fTotalPlayTime;

	public int _iDefeatStory;

	public UILabel	_debugLog;

	public int	_stopUpdate;
	public AudioSource[]	_audioGlobal;
	private float	fRedrawTime;
	private static float	fConsume;
	private static int	iConsume;
	private static int	_iCheckVersion;
	public int	_iConSumeCheck = 1;

	public void SetDebugLog(string strDebug)
	{
		_debugLog.text = strDebug;
	}

	public enum eServerGameResult
	{
		_eServerResultConnecting = 0,
		_eServerResultConnectingSucces,			//1                 
		_eServerResultConnectFail,			//2          
		_eServerResultSaveStart,			//3       
		_eServerResultSaving,				//4
		_eServerResultSaveFail,				//5
		_eServerResultSaveSuccess,			//6
		_eServerResultLoadtart,				//7
		_eServerResultLoading,				//8
		_eServerResultLoadFail,				//9
		_eServerResultLoadSuccess,			//10
		_eServerResultLoadSuccess2,			//11              
		_eServerResultLoadSuccess3,			//12              
	};

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(iReadyToOut == 0)
			{
				iReadyToOut = 1;
				_stopUpdate = 1;
				_goPauseView.SetActive(true);
				SetSoundEnable(true);
			}
			else
			{
				iReadyToOut = 0;
				_stopUpdate = 0;
				_goPauseView.SetActive(false);
				if(_iSoundEnable == 1)
				{
					SetSoundEnable(false);
				}
				else
				{
					SetSoundEnable(true);
				}
			}
		}

		if(_stopUpdate == 1)
		{
			return;
		}

		if(ReDrawAll == 1)
		{
			fRedrawTime += Time.deltaTime;
		}

		if(fRedrawTime > 1.0f)
		{
			fRedrawTime = 0;
			ReDrawAll = 0;
		}

		int	iItem;

		for (iItem = 0; iItem < 9; iItem++) {
			if(_playerItemEnable[iItem] == 1)
			{
				float	fMaxTime;
				_playerItemCurTime[iItem] += Time.deltaTime;

				fMaxTime = 300.0f;

				if(iItem == 8)
				{
					fMaxTime = 600.0f;
				}
				else if(iItem > 5)
				{
					fMaxTime = 1800.0f;
				}

				if(_playerItemCurTime[iItem] > fMaxTime)
				{
					_playerItemCurTime[iItem] = _playerItemEnable[iItem] = 0;
				}
			}
		}

		if(_iStoryShow == 0)
		{
			if(_iFlyBoxShowed == 1)
			{
				Instantiate(Resources.Load("Prefebs/FlyingBox"));

				_iFlyBoxShowed = 0;
			}
		}

		fPlayTime += Time.deltaTime;
		fTotalPlayTime += Time.deltaTime;
		if(fPlayTime > 10)
		{
			fPlayTime = 0;
			int	iLevel;
			iLevel = 1 + _playerStatLevel[0] + _playerStatLevel[2] + _playerStatLevel[1] + _playerStatLevel[6] + _playerStatLevel[3] + _playerStatLevel[4] + _playerStatLevel[5];
			for (int i = 0; i < 10; i++) {
				iLevel+= _iSkillLevel[i];
			}

			string	strName = "GamePlayTime";
			Dictionary<string, object> eventDic = new Dictionary<string, object>();

			eventDic.Add ("playTime" , fTotalPlayTime);  
			eventDic.Add ("level" , iLevel);  
			eventDic.Add ("money" , PlayerCoinMount);  
			eventDic.Add ("medal" , PlayerMedalMount);  

			Analytics.CustomEvent(strName, eventDic);

		}
	}


	public float GetVehicleMount(int iIndex)
	{
		return _fMaxMakeTime[iIndex];
	}

	public void OnPushPauseExit()
	{
		Application.Quit();
	}

	public void OnPushPauseCansel()
	{
		iReadyToOut = 0;
		_stopUpdate = 0;
		_goPauseView.SetActive(false);
		if(_iSoundEnable == 1)
		{
			SetSoundEnable(false);
		}
		else
		{
			SetSoundEnable(true);
		}
	}

	void FixedUpdate()
	{
		if(_iConSumeCheck == 1)
		{
			fConsume += Time.deltaTime;

			if(iConsume == 0)
			{
				if(fConsume > 1.0f)
				{
					ConsumeProduct1();
					iConsume = 1;
				}
			}
			else if(iConsume == 1)
			{
				if(fConsume > 3.0f)
				{
					ConsumeProduct2();
					iConsume = 2;
				}
			}
			else if(iConsume == 2)
			{
				if(fConsume > 5.0f)
				{
					ConsumeProduct3();
					iConsume = 0;
					fConsume = 0;
					_iConSumeCheck = 0;
				}
			}
		}

		if(_stopUpdate == 1)
		{
			return;
		}

		uploadTime += Time.deltaTime;
		saveTime += Time.deltaTime;
		reportTime += Time.deltaTime;

		if(uploadTime > 1.0f)
		{
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			uploadTime = 0f;

			PlayerPrefs.SetInt("playerStep", playerStep);
			PlayerPrefs.SetInt("playerStage", playerStage);
			PlayerPrefs.SetInt("PlayerAttackLevel", _playerStatLevel[0]);
			PlayerPrefs.SetInt("PlayerStaminaLevel", _playerStatLevel[2]);
			PlayerPrefs.SetInt("playerRecoveryLevel", _playerStatLevel[1]);
			PlayerPrefs.SetInt("PlayerSpeedLevel", _playerStatLevel[6]);
			PlayerPrefs.SetInt("playerCriticalLevel", _playerStatLevel[3]);
			PlayerPrefs.SetInt("playerCriticalDamageLevel", _playerStatLevel[4]);
			PlayerPrefs.SetString("PlayerAttackPoint", _playerStatPoint[0].ToString());
			PlayerPrefs.SetString("PlayerCurAttackPoint", _playerCurStatPoint[0].ToString());
			PlayerPrefs.SetInt("playerHeroPoint", playerHeroPoint);
			PlayerPrefs.SetString("PlayerCoinMount", PlayerCoinMount.ToString());
			PlayerPrefs.SetInt("PopupStep", _iPopupStep);
			PlayerPrefs.SetInt("playerCostumSet", _playerCostumSet);
			PlayerPrefs.SetString("PlayerMedalMount", PlayerMedalMount.ToString());
			PlayerPrefs.SetInt("SoundEnable", _iSoundEnable);
			PlayerPrefs.SetInt("OPMType", _iOPMType);

			string	strVehicle = "";
			string  strMax = "";
			string	strCoustum = "";
			string	strItem = "";
			string  strItemTime = "";
			string	strSkill = "";
			string	strAccesary = "";

			string strLastTime = PlayerPrefs.GetString("SaveLastTime");
			DateTime oldDate = DateTime.Parse(strLastTime);
			TimeSpan timeValue = DateTime.Now - oldDate;



			for (int i = 0; i < 11; i++)
			{
				strAccesary = "AccesaryLevel" + i;
				PlayerPrefs.SetInt(strAccesary, _iAccesaryLevel[i]);
			}

			for (int i = 0; i < 10; i++)
			{
				strVehicle = "VehicleLevel" + i;
				PlayerPrefs.SetInt(strVehicle, _iVehicleLevel[i]);

				strMax = "CurMakeMount" + i;
				PlayerPrefs.SetFloat(strMax, _fCurMakeMount[i]);

				strMax = "MaxMakeTime" + i;
				PlayerPrefs.SetFloat(strMax, _fMaxMakeTime[i]);

				if(i < 9)
				{
					strItem = "itemEnable" + i;
					PlayerPrefs.SetInt(strItem, _playerItemEnable[i]);

					strItemTime = "itemTime" + i;

					if(timeValue.TotalSeconds > 10)
					{
						if(i > 5)
						{
							if(_playerItemEnable[i] == 1)
							{
								_playerItemCurTime[i] += (float)timeValue.TotalSeconds;
							}
						}
					}
					PlayerPrefs.SetFloat(strItemTime, _playerItemCurTime[i]);
				}

				if(i < 8)
				{
					strCoustum = "CoustumEnable" + i;
					PlayerPrefs.SetInt(strCoustum, _playerCostumEnable[i]);
				}

				strSkill = "SkillLevel" + i;
				PlayerPrefs.SetInt(strSkill, _iSkillLevel[i]);
			}

			if(timeValue.TotalSeconds > 300)
			{
				if(_iFlyBoxShowed == 0)
				{
					_iFlyBoxShowed = 1;

					int	iLevel;

					iLevel = 1 + _playerStatLevel[0] + _playerStatLevel[2] + _playerStatLevel[1] + _playerStatLevel[6] + _playerStatLevel[3] + _playerStatLevel[4] + _playerStatLevel[5];
					for (int i = 0; i < 10; i++) {
						iLevel+= _iSkillLevel[i];
					}

					float	fMoney;
					fMoney = (float)iLevel * 100;

					float	fTime;

					fTime = (float)timeValue.TotalSeconds;
					if(fTime > 3600f)
					{
						fTime = 3600f;
					}

					float	fPercent;
					fPercent = fTime / 3600.0f;

					fMoney *= fPercent;

					if(UnityEngine.Random.Range(0, 100) < 30)
					{
						fMoney = fMoney * 2.0f;
					}

					if(iLevel < 20)
					{
						fMoney = fMoney * 2.0f;
					}

					_iRewardGold = (int)fMoney;
				}
			}

			PlayerPrefs.SetString("SaveLastTime", DateTime.Now.ToString());
			PlayerPrefs.SetInt("playerBout", playerBout);
			PlayerPrefs.SetInt("RevivalCount", _iRevivalCount);
			PlayerPrefs.SetInt("AdsClicCount", _iAdsClicCount);
			PlayerPrefs.SetInt("FeaverTapCount", _iFeaverTapCount);
			PlayerPrefs.SetInt("Tutorial", _iTutorial);
			PlayerPrefs.SetInt("RatingState", _iRatingState);
			PlayerPrefs.SetInt("FBState", _iFBState);

		}

		int	iLevelForScore = 1 + _playerStatLevel[0] + _playerStatLevel[2] + _playerStatLevel[1] + _playerStatLevel[6] + _playerStatLevel[3] + _playerStatLevel[4] + _playerStatLevel[5];
		for (int i = 0; i < 10; i++) {
			iLevelForScore+= _iSkillLevel[i];
		}

		if(reportTime > 5.0f)
		{
			if(GetInstance()._goGoogle.GetComponent<googlePlayManager>().GetAuthentication() == true)
			{
				GetInstance()._goGoogle.GetComponent<googlePlayManager>().ReportScore(playerBout, "LEADERBOARD_ID_BOUT");
				GetInstance()._goGoogle.GetComponent<googlePlayManager>().ReportScore(_iFeaverTapCount, "LEADERBOARD_ID_FEAVER_TAP");
			}
			reportTime = 0;
		}

		if(saveTime > 2.0f)
		{
			saveTime = 0;
			PlayerPrefs.Save();
		}

		texts[0].text = GetStringWithID(1) + iLevelForScore;
		texts[1].text = "x" + PlayerMedalMount.ToString("N0");
		texts[2].text = "" + PlayerCoinMount.ToString("N0");
		texts[3].text = GetStringWithID(73) + (playerStage + 1) + GetStringWithID(74)+ playerStep + GetStringWithID(75);

		texts[4].GetComponent<UILabel>().alpha -= Time.deltaTime * 3.0f;

		float	fValue = _fStaminaTime / _fStaminaTimeMax;


		if(_iFeaverEnable == 1)
		{
			_fStaminaTime -= Time.deltaTime;
			if(_fStaminaTime < 0)
			{
				_iFeaver = 0;
				_iFeaverEnable = 0;
				_fFeaverPoint = 0;
				_spriteFeaverGage.spriteName = "sprite_gameview_PlayergageIn";
				_SpriteFeaverAnimation.SetActive(false);

				GetComponent<OnePushMan>()._playerSpriteBG1.GetComponent<SpriteRenderer>().color = Color.white;
				GetComponent<OnePushMan>()._playerSpriteBG2.GetComponent<SpriteRenderer>().color = Color.white;
			}
			fValue = _fStaminaTime / _fStaminaTimeMax;
			_goSliderStamina.GetComponent<UISlider>().value = _fStaminaTime / _fStaminaTimeMax;
			fValue *= 100.0f;
			texts[5].text = _fStaminaTime.ToString("N1") + "Sec";
		}
		else
		{
			fValue = _fFeaverPoint / _fFeaverPointMax;
			_goSliderStamina.GetComponent<UISlider>().value = _fFeaverPoint / _fFeaverPointMax;
			fValue *= 100.0f;
			texts[5].text = fValue.ToString("N1") + "%";
		}

		checkStoryPopup();

		if(Advertisement.IsReady())
		{
			_iAdsReady = 1;
		}
		else
		{
			_iAdsReady = 0;
		}
	}

	public InAppBilling	_inAppBilling;

	private void initGPGS()
	{
	}

	public string GetStringWithID(int iId)
	{
		return _jsonHandle[iId.ToString()].ToString();
	}

	// Use this for initialization
	void Start () {
		string strLanguage = Application.systemLanguage.ToString();
		string	strLocale;

	

		if (strLanguage.CompareTo ("Korean") == 0) {
			strLocale = "Localize/Localization_kr";
			_iLocaleIdx = 0;
		} else {
			strLocale = "Localize/Localization_en";
			_iLocaleIdx = 1;
		}

		_inAppBilling = GetComponent<InAppBilling> ();
		_inAppBilling.initIAP ();

		TextAsset bindata= Resources.Load(strLocale, typeof(TextAsset)) as TextAsset;
		_jsonHandle = JsonMapper.ToObject(bindata.text);

		_iFeaverStop = 0;
		_stopUpdate = 1;
		_goTransition.SetActive(false);

		googlePlayManager.GetInstance().GetAuthentication();

		int	iAvailPlay;
		iAvailPlay = PlayerPrefs.GetInt("PrePlay");

		string	strVehicle = "";
		string  strMax = "";
		string	strCoustum = "";
		string	strItem = "";
		string  strItemTime = "";
		string	strSkill = "";
		string	strAccesary = "";

		if(iAvailPlay == 0)
		{
			PlayerPrefs.SetInt("PrePlay", 1);

			PlayerPrefs.SetFloat("Version", _fVersion);
			PlayerPrefs.SetInt("playerLevel", 1);
			PlayerPrefs.SetInt("playerStep", 0);
			PlayerPrefs.SetInt("playerStage", 0);
			PlayerPrefs.SetInt("PlayerAttackLevel", 0);
			PlayerPrefs.SetInt("PlayerStaminaLevel", 0);
			PlayerPrefs.SetInt("playerRecoveryLevel", 0);
			PlayerPrefs.SetInt("PlayerSpeedLevel", 0);
			PlayerPrefs.SetInt("playerCriticalLevel", 1);
			PlayerPrefs.SetInt("playerCriticalDamageLevel", 1);
			PlayerPrefs.SetInt("PlayerSkillLevel", 0);
			PlayerPrefs.SetInt("playerHeroPoint", 0);
			PlayerPrefs.SetString("PlayerCoinMount", "1500");
			PlayerPrefs.SetString("PlayerAttackPoint", "1");
			PlayerPrefs.SetString("PlayerCurAttackPoint", "1");
			PlayerPrefs.SetInt("PopupStep", 0);
			PlayerPrefs.SetString("PlayerMedalMount", "0");
			PlayerPrefs.SetInt("playerCostumSet", -1);
			PlayerPrefs.SetInt("SoundEnable", 1);
			PlayerPrefs.SetInt("OPMType", 0);

			for (int i = 0; i < 11; i++)
			{
				strAccesary = "AccesaryLevel" + i;
				PlayerPrefs.SetInt(strAccesary, 0);

			}

			for (int i = 0; i < 10; i++)
			{
				strVehicle = "VehicleLevel" + i;
				PlayerPrefs.SetInt(strVehicle, 0);

				if(i == 0)
				{
					PlayerPrefs.SetInt(strVehicle, 1);
				}

				strMax = "CurMakeMount" + i;
				PlayerPrefs.SetFloat(strMax, 0);

				strMax = "MaxMakeTime" + i;
				PlayerPrefs.SetFloat(strMax, _fMaxMakeTime[i]);

				if(i < 9)
				{
					strItem = "itemEnable" + i;
					PlayerPrefs.SetInt(strItem, 0);


					strItemTime = "itemTime" + i;
					PlayerPrefs.SetFloat(strItemTime, 0.0f);
				}

				if(i < 8)
				{
					strCoustum = "CoustumEnable" + i;
					PlayerPrefs.SetInt(strCoustum, 0);
				}

				strSkill = "SkillLevel" + i;
				PlayerPrefs.SetInt(strSkill, 0);
			}
			PlayerPrefs.SetString("SaveLastTime", DateTime.Now.ToString());
			PlayerPrefs.SetInt("playerBout", 0);
			PlayerPrefs.SetInt("RevivalCount", 0);
			PlayerPrefs.SetInt("AdsClicCount", 0);
			PlayerPrefs.SetInt("FeaverTapCount", 0);
			PlayerPrefs.SetInt("Tutorial", 0);
			PlayerPrefs.SetInt("RatingState", 0);
			PlayerPrefs.SetInt("FBState", 0);
		}

		playerStep = PlayerPrefs.GetInt("playerStep");
		playerStage = PlayerPrefs.GetInt("playerStage");
		_playerStatLevel[0] = PlayerPrefs.GetInt("PlayerAttackLevel");
		_playerStatLevel[2] = PlayerPrefs.GetInt("PlayerStaminaLevel");
		_playerStatLevel[1] = PlayerPrefs.GetInt("playerRecoveryLevel");
		_playerStatLevel[6] = PlayerPrefs.GetInt("PlayerSpeedLevel");
		_playerStatLevel[3] = PlayerPrefs.GetInt("playerCriticalLevel");
		_playerStatLevel[4] = PlayerPrefs.GetInt("playerCriticalDamageLevel");
		_playerStatLevel[5] = PlayerPrefs.GetInt("PlayerSkillLevel");
		_playerStatPoint[0] = System.Convert.ToDouble(PlayerPrefs.GetString("PlayerAttackPoint"));
		_playerCurStatPoint[0] = System.Convert.ToDouble(PlayerPrefs.GetString("PlayerCurAttackPoint"));
		playerHeroPoint = PlayerPrefs.GetInt("playerHeroPoint");
		PlayerCoinMount = System.Convert.ToDouble(PlayerPrefs.GetString("PlayerCoinMount"));
		PlayerMedalMount = System.Convert.ToDouble(PlayerPrefs.GetString("PlayerMedalMount"));
		_iPopupStep = PlayerPrefs.GetInt("PopupStep");
		_iSoundEnable = PlayerPrefs.GetInt("SoundEnable");
		_iOPMType = PlayerPrefs.GetInt("OPMType");

		strVehicle = "";
		strMax = "";
		strCoustum = "";
		strItem = "";


		string strLastTime = PlayerPrefs.GetString("SaveLastTime");
		DateTime oldDate = DateTime.Parse(strLastTime);
		TimeSpan timeValue = DateTime.Now - oldDate;

		playerBout = PlayerPrefs.GetInt("playerBout");
		_iRevivalCount = PlayerPrefs.GetInt("RevivalCount");
		_iAdsClicCount = PlayerPrefs.GetInt("AdsClicCount");
		_iFeaverTapCount = PlayerPrefs.GetInt("FeaverTapCount");
		_iRatingState = PlayerPrefs.GetInt("RatingState");
		_iFBState = PlayerPrefs.GetInt("FBState");
		_iTutorial = PlayerPrefs.GetInt("Tutorial");

		for (int i = 0; i < 11; i++)
		{
			strAccesary = "AccesaryLevel" + i;
			_iAccesaryLevel[i]= PlayerPrefs.GetInt(strAccesary);

		}

		for (int i = 0; i < 10; i++)
		{
			strVehicle = "VehicleLevel" + i;
			_iVehicleLevel[i]= PlayerPrefs.GetInt(strVehicle);

			strMax = "CurMakeMount" + i;
			_fCurMakeMount[i]= PlayerPrefs.GetFloat(strMax);

			strMax = "MaxMakeTime" + i;
			float	fSetTime  = PlayerPrefs.GetFloat(strMax);
			if(fSetTime > 0)
			{
				_fMaxMakeTime[i]= PlayerPrefs.GetFloat(strMax);
			}

			if(i < 9)
			{
				strItem = "itemEnable" + i;
				_playerItemEnable[i]= PlayerPrefs.GetInt(strItem);

				strItemTime = "itemTime" + i;
				_playerItemCurTime[i]= PlayerPrefs.GetFloat(strItemTime);

				if(i > 5)
				{
					if(_playerItemEnable[i] == 1)
					{
						_playerItemCurTime[i] += (float)timeValue.TotalSeconds;
					}
				}
			}

			if(i < 8)
			{
				strCoustum = "CoustumEnable" + i;
				_playerCostumEnable[i] = PlayerPrefs.GetInt(strCoustum);
			}

			strSkill = "SkillLevel" + i;
			_iSkillLevel[i] = PlayerPrefs.GetInt(strSkill);
		}
		_playerCostumSet = PlayerPrefs.GetInt("playerCostumSet");


		for (int i = 0; i < 10; i++)
		{
			if(_iVehicleLevel[i] > 0)
			{
				_goVehicle[i].SetActive(true);
			}
			else
			{
				_goVehicle[i].SetActive(false);
			}
		}

		_goScrollTabs[1].GetComponent<UIPanel>().depth = 1;
		_iScrollTabIndex = 2;
		SetBtnEnable(2);

		_playerCostumEnable[4] = 1;
		_audioGlobal = FindObjectsOfType<AudioSource>();
		if(_iSoundEnable == 1)
		{
			SetSoundEnable(false);
		}
		else
		{
			SetSoundEnable(true);
		}

		int		iStr = 76;

		_strVehicleTitle[0] = GetStringWithID(iStr++);
		_strVehicleTitle[1] = GetStringWithID(iStr++);
		_strVehicleTitle[2] = GetStringWithID(iStr++);
		_strVehicleTitle[3] = GetStringWithID(iStr++);
		_strVehicleTitle[4] = GetStringWithID(iStr++);
		_strVehicleTitle[5] = GetStringWithID(iStr++);
		_strVehicleTitle[6] = GetStringWithID(iStr++);
		_strVehicleTitle[7] = GetStringWithID(iStr++);
		_strVehicleTitle[8] = GetStringWithID(iStr++);
		_strVehicleTitle[9] = GetStringWithID(iStr++);

		_strVehicle[0] = _strVehicleTitle[0] + " -" + GetStringWithID(iStr++);
		_strVehicle[1] = _strVehicleTitle[1] + " -" + GetStringWithID(iStr++);
		_strVehicle[2] = _strVehicleTitle[2] + " -" + GetStringWithID(iStr++);
		_strVehicle[3] = _strVehicleTitle[3] + " -" + GetStringWithID(iStr++);
		_strVehicle[4] = _strVehicleTitle[4] + " -" + GetStringWithID(iStr++);
		_strVehicle[5] = _strVehicleTitle[5] + " -" + GetStringWithID(iStr++);
		_strVehicle[6] = _strVehicleTitle[6] + " -" + GetStringWithID(iStr++);
		_strVehicle[7] = _strVehicleTitle[7] + " -" + GetStringWithID(iStr++);
		_strVehicle[8] = _strVehicleTitle[8] + " -" + GetStringWithID(iStr++);
		_strVehicle[9] = _strVehicleTitle[9] + " -" + GetStringWithID(iStr++);

		PlayerPrefs.Save();
		_stopUpdate = 0;

		_goSetting.GetComponent<Setting>()._labelVersion.text = GetStringWithID(99) + _fVersion.ToString("N2");

		StartCoroutine("LoginToGoogle");

		GetComponent<LocalizeBase>().SetBaseLabels();

		int	iCount = 0;
		for (int i = 0; i < 7; i++)
		{
			if(_playerCostumEnable[i] > 0)
			{
				iCount++;
			}
		}

		int[]	iCheck = new int[7]{0, 0, 0, 0, 0, 0, 0};

		while(iCount > 0)
		{
			for(int i = 0;i < 7; i++)
			{
				if(_playerCostumEnable[i] > 0)
				{
					if(iCheck[i] == 0)
					{
						if(UnityEngine.Random.Range(0 , 2) == 0)
						{
							iCount--;
							_goSubHeros[_iSubHeroCount].SetActive(true);
							_goSubHeros[_iSubHeroCount].GetComponent<SubHero>().SetHeroType(i);
							_iSubHeroCount++;

							iCheck[i] = 1;
						}
					}
				}
			}
		}
	}

	public void AddSubHero(int iType)
	{
		_goSubHeros[_iSubHeroCount].SetActive(true);
		_goSubHeros[_iSubHeroCount].GetComponent<SubHero>().SetHeroType(iType);
		_iSubHeroCount++;
	}

	IEnumerator LoginToGoogle()
	{
		yield return new WaitForSeconds(2.0f);   

		if(GetInstance()._goGoogle.GetComponent<googlePlayManager>().GetAuthentication() == false)
		{
			GetInstance()._goGoogle.GetComponent<googlePlayManager>().GoogleJustLogin();
		}
	}

	public void SetBtnEnable(int iIndex)
	{
		for (int i = 0; i < _btnSubs.Length; i++) {
			if(i == iIndex)
			{
				_btnSubs[i].GetComponent<UISprite>().color = Color.white;
			}
			else
			{
				_btnSubs[i].GetComponent<UISprite>().color = new Color32(128, 128, 128, 255);
			}
		}

		_iScrollTabIndex = iIndex;
	}

	public void SetTimeSlow()
	{
		if(_iFeaverEnable == 1)
		{
			Time.timeScale = 0.25f;
		}
		else
		{
			Time.timeScale = 0.5f;
		}

		StartCoroutine("ResortTime");
	}

	IEnumerator ResortTime()
	{
		yield return new WaitForSeconds (1f);  
		Time.timeScale = 1.0f;
	}

	public static UserInfo _instance = null;

	public static UserInfo GetInstance()
	{
		if(_instance != null)
		{
			return _instance;
		}

		UserInfo[] objs = FindObjectsOfType<UserInfo>();
		if(objs.Length > 0)
		{
			_instance = objs[0];
			return _instance;
		}

		return _instance;
	}

	public static void TerminateInstance()
	{
		Destroy (_instance);
	}

	// User State Info.
	public GameObject GetUserAvatar()	{
		if(!player)	{
			player = GameObject.FindGameObjectWithTag("Player");
		}
		return player;
	}

	public void DrawMainDescription(int iType)
	{
		txtDisplayTime = 0;
	}

	IEnumerator FadeOutText()
	{
		yield return new WaitForSeconds (0.1f);  

		txtDisplayTime += Time.deltaTime;
		if(txtDisplayTime > 1.0f)
		{
			txtDisplayTime = 0;
		}
	}

	public double GetPlayerAttack()
	{
		double	dAttack;

		dAttack = _playerCurStatPoint[0];

		if(_playerCostumEnable[0] > 0)
		{
			dAttack = dAttack + dAttack * 1 / 10;
		}

		if(_playerCostumEnable[3] > 0)
		{
			dAttack = dAttack + dAttack * 1.5f / 10;
		}

		if(_iAccesaryLevel[(int)(eAccesaryIndex._eAccesaryGlove)] > 0)
		{
			dAttack = dAttack +  dAttack * (0.1f * _iAccesaryLevel[(int)(eAccesaryIndex._eAccesaryGlove)]) / 10;
		}

		return dAttack;
	}

	public double GetCriticalPercentage()
	{
		double	dCri;
		dCri = _playerStatLevel[(int)ePlayerStatLevel._ePlayerCriticalLevel];

		if(_playerCostumEnable[1] > 0)
		{
			dCri =dCri +  dCri * 1 / 10;
		}
		if(_playerItemEnable[2] > 0)   
		{
			dCri = dCri +  dCri * 5 / 10;
		}

		if(_iAccesaryLevel[(int)(eAccesaryIndex._eAccesaryRing)] > 0)
		{
			dCri =dCri +  dCri * (0.1f * _iAccesaryLevel[(int)(eAccesaryIndex._eAccesaryRing)]) / 10;
		}

		return dCri;
	}

	public double GetCriticalDamage()
	{
		double	dCriDa;

		dCriDa = _playerStatLevel[(int)ePlayerStatLevel._ePlayerDamageLevel];
		if(_playerItemEnable[4] == 1)
		{
			dCriDa *= 2;
		}

		if(_playerCostumEnable[2] > 0)
		{
			dCriDa = dCriDa + dCriDa * 1.5f / 10;
		}
		dCriDa *= 3f;

		if(_iAccesaryLevel[(int)(eAccesaryIndex._eAccesarySword)] > 0)
		{
			dCriDa = dCriDa + dCriDa * (0.3f * _iAccesaryLevel[(int)(eAccesaryIndex._eAccesarySword)]) / 10;
		}

		return dCriDa;
	}

	public void DrawDesc(string str, Color color)
	{
		DescTexts.GetComponent<DescText>().SetLabelText(str, color);
	}

	public void UpgradePlayerLevel(int iIndex)
	{
		if(iIndex < 10)
		{
			_playerStatLevel[iIndex]++;

			_playerCurStatPoint[iIndex] += _playerStatPoint[iIndex];
			_playerStatPoint[iIndex]++;
		}
		else if(iIndex < 20)
		{
			if(_iVehicleLevel[iIndex - 10] > 0)
			{
				_fMaxMakeTime[iIndex - 10] += _fVehicleUpMount[iIndex - 10];
			}

			if(iIndex == 19)
			{
				if(_iVehicleLevel[9] >= 0)
				{	
					if(GetInstance()._goGoogle.GetComponent<googlePlayManager>().GetAuthentication() == true)
					{
						_goGoogle.GetComponent<googlePlayManager>().ReportProgress("ACHIEVEMENT_ID_VEHICLE");
					}
				}
			}

			_iVehicleLevel[iIndex - 10]++;
			_goVehicle[iIndex - 10].SetActive(true);
		}
	}

	public void UpgradePlayerCostum(int iIndex)
	{
		_playerCostumEnable[iIndex]++;
		_playerCostumSet = iIndex;
		_iOPMType = 0;
	}

	public void UpgradePlayerItem(int iIndex)
	{
		if(_playerItemEnable[iIndex - 4] == 1)
		{
			return;
		}
		_playerItemEnable[iIndex - 4] = 1;
	}

	public void ShowCostumeEffect()
	{
		_goCostumeEffect.SetActive(true);

		StartCoroutine("ReleaseCostumeEffect", _goCostumeEffect);
	}

	IEnumerator ReleaseCostumeEffect(GameObject _go)
	{
		yield return new WaitForSeconds (1f);   
		_go.SetActive(false);
	}

	public void ShowUpgradeEffect()
	{
		_goUpgradeEffect.SetActive(true);
		StartCoroutine("ReleaseUpgradeEffect");
		GetComponent<OnePushMan>().PlayCoinGetSound(eClipIndexForGameview._eClipLevelUp);
	}

	IEnumerator ReleaseUpgradeEffect()
	{
		yield return new WaitForSeconds (1f);   
		_goUpgradeEffect.SetActive(false);
	}

	public void OnPushScrollTabBtn(GameObject go)
	{
		GetComponent<OnePushMan>().PlayCoinGetSound(eClipIndexForGameview._eClipClick);
		_iSettingClicked = 0;

		if(go.name == "BtnSetting")
		{	
			_iSettingClicked = 1;

			_goSetting.SetActive(true);
			_goSetting.GetComponent<Setting>().SoundInit();
		}
		else
		{
			Debug.Log(_goScrollTabs.Length);
			for (int i = 0; i < _goScrollTabs.Length; i++) {
				_goScrollTabs[i].GetComponent<UIPanel>().depth = -2;
			}

			if(go.name == "BtnLevel")
			{
				_goScrollTabs[0].GetComponent<UIPanel>().depth = 1;
				SetBtnEnable(0);
			}
			else if(go.name == "BtnTraning")
			{
				_goScrollTabs[1].GetComponent<UIPanel>().depth = 1;
				SetBtnEnable(2);
			}
			else if(go.name == "BtnCostum")
			{
				_goScrollTabs[2].GetComponent<UIPanel>().depth = 1;
				SetBtnEnable(3);
			}
			else if(go.name == "BtnItem")
			{
				_goScrollTabs[3].GetComponent<UIPanel>().depth = 1;
				SetBtnEnable(4);
			}
			else if(go.name == "BtnSkill")
			{
				_goScrollTabs[4].GetComponent<UIPanel>().depth = 1;
				SetBtnEnable(1);
			}
			else if(go.name == "BtnAccesary")
			{
				_goScrollTabs[5].GetComponent<UIPanel>().depth = 1;
				SetBtnEnable(6);
			}
		}
	}

	public void ProcCoinGether(double iMount)
	{
		texts[4].gameObject.SetActive(true);

		texts[4].text = "+" + iMount.ToString("N0");
		texts[4].GetComponent<UILabel>().alpha = 1.0f;
	}

	IEnumerator AlphaCoinMount()
	{
		yield return new WaitForSeconds (0.5f);   

		texts[4].gameObject.SetActive(false);
	}

	public void DoFeaverProc()
	{
		if(_iFeaver == 1)
		{
			return;
		}

		int	iFaverUp;
		iFaverUp = _playerStatLevel[(int)ePlayerStatLevel._ePlayerRecoveryLevel];

		float	fMaxFeaver = 0;

		fMaxFeaver = _fRecoverBase +  iFaverUp * 0.3f;

		if(_playerCostumEnable[5] > 0)
		{
			fMaxFeaver += 2.0f;
		}

		if(_playerItemEnable[3] > 0)
		{
			fMaxFeaver += 2.0f;
		}

		_fFeaverPoint +=  fMaxFeaver;
		if(_fFeaverPoint  > _fFeaverPointMax)
		{
			GetComponent<OnePushMan>().PlayCoinGetSound(eClipIndexForGameview._eClipFeaverRefresh);
			_iFeaver = 1;
			_spriteFeaverGage.spriteName = "sprite_gameview_PlayergageInFeaver";

			int	iFeaver;
			iFeaver = _playerStatLevel[(int)ePlayerStatLevel._ePlayerStaminaLevel];
			_fStaminaTimeMax = _fStaminaTime = 8.0f + iFeaver;
			if(_playerCostumEnable[6] > 0)	//FEAVER			
			{
				_fStaminaTimeMax += 3.0f;
			}

			if(_iAccesaryLevel[(int)(eAccesaryIndex._eAccesaryRope)] > 0)	//FEAVER			
			{
				_fStaminaTimeMax = _fStaminaTime = _fStaminaTimeMax + _iAccesaryLevel[(int)(eAccesaryIndex._eAccesaryRope)];
			}
			_fStaminaTime = _fStaminaTimeMax;

			_fFeaverPoint = _fFeaverPointMax;
		}
	}

	public float	GetFeaverPoint()
	{
		int	iFaverUp;
		iFaverUp = _playerStatLevel[(int)ePlayerStatLevel._ePlayerRecoveryLevel];

		float	fMaxFeaver = 0;

		fMaxFeaver = _fRecoverBase +  iFaverUp * 0.3f;

		if(_playerCostumEnable[5] > 0)
		{
			fMaxFeaver += 2.0f;
		}

		if(_playerItemEnable[3] > 0)
		{
			fMaxFeaver += 2.0f;
		}

		return fMaxFeaver;
	}

	public int	GetFeaverMaxTime()
	{
		int	iFeaver;
		iFeaver = _playerStatLevel[(int)ePlayerStatLevel._ePlayerStaminaLevel];

		int	iFeaverTime;

		iFeaverTime = 8 + iFeaver;
		if(_playerCostumEnable[6] == 1)
		{
			iFeaverTime += 3;
		}

		if(_iAccesaryLevel[(int)(eAccesaryIndex._eAccesaryRope)] > 0)	//FEAVER			
		{
			iFeaverTime = iFeaverTime + _iAccesaryLevel[(int)(eAccesaryIndex._eAccesaryRope)];
		}

		return iFeaverTime;
	}

	public void FlyboxProc()
	{
		_FlyPopup.SetActive(true);
		_FlyPopup.GetComponent<FlyPopup>().SetFlyPopup(_iRewardGold);

		PlayerCoinMount += _iRewardGold;
	}

	void Awake()
	{
		Advertisement.Initialize ("UNITY_ADS_GAME_ID", false);
		_ShowOpt.resultCallback = OnAdsShowResultCallBack;

		_goSetting.SetActive(false);
	}

	void OnAdsShowResultCallBack(ShowResult result)
	{
		if(result == ShowResult.Finished)
		{
			_iAdsClicCount++;
			if(GetInstance()._goGoogle.GetComponent<googlePlayManager>().GetAuthentication() == true)
			{
				GetInstance()._goGoogle.GetComponent<googlePlayManager>().ReportScore(_iAdsClicCount, "LEADERBOARD_ID_ADS");
			}
			if(_iAdsType == 0)
			{
				int	iLevel;

				iLevel = 1 + _playerStatLevel[0] + _playerStatLevel[2] + _playerStatLevel[1] + _playerStatLevel[6] + _playerStatLevel[3] + _playerStatLevel[4] + _playerStatLevel[5];
				for (int i = 0; i < 10; i++) {
					iLevel+= _iSkillLevel[i];
				}

				float	fMoney;
				fMoney = (float)iLevel * 100;

				if(UnityEngine.Random.Range(0, 100) < 30)
				{
					fMoney = fMoney * 3.0f;
				}
				else
				{
					fMoney = fMoney * 1.5f;
				}

				if(iLevel < 20)
				{
					fMoney = fMoney * 3.5f;
				}

				PlayerCoinMount += fMoney;

				_playerItemEnable[6] = 1;
				_playerItemCurTime[6] = 0;
			}
			else if(_iAdsType == 1)
			{
				PlayerMedalMount += 5;

				_playerItemEnable[7] = 1;
				_playerItemCurTime[7] = 0;
			}
			else if(_iAdsType == 2)
			{
				_playerItemEnable[8] = 1;
				_playerItemCurTime[8] = 0;
			}
		}
	}

	public void OnAdsProc(int iType)
	{
		_iAdsType = iType;
		Advertisement.Show(null, _ShowOpt);
	}

	private void checkVersion()
	{
		
	}

	private void checkStoryPopup()
	{
		if(_iTutorial == 0)
		{
			ShowTutorialPopup();
			return;
		}

		if(_iPopupStep == 0)
		{
			_goStoryPopup.SetActive(true);
			_goStoryPopup.GetComponent<storyPopup>().SetStoryPopupInit(0);
			_iPopupStep = 1;
			_goStoryPopup.SetActive(true);
			_iStoryShow = 1;
		}

		if(_iDefeatStory == 1)
		{
			showDefeatStory();
		}
	}

	public void procMedalStory()
	{
		StartCoroutine("ShowMedaStory");
	}

	IEnumerator ShowMedaStory()
	{
		yield return new WaitForSeconds (1.0f);  

		_goStoryPopup.SetActive(true);
		_goStoryPopup.GetComponent<storyPopup>().SetStoryPopupInit(1);

		_iPopupStep = 2;
		_goStoryPopup.SetActive(true);
		_iStoryShow = 1;
	}

	public void BuyProduct(int iIndex)
	{
		Debug.Log("Billing idx" + iIndex);
		if (iIndex == 0) {
			_inAppBilling.purchaseProduct1 ();
		} else if (iIndex == 1) {
			_inAppBilling.purchaseProduct2 ();
		} else if (iIndex == 2) {
			_inAppBilling.purchaseProduct3 ();
		}
	}

	public void ConsumeProduct1()
	{
		_inAppBilling.consumeProduct1 ();
	}

	public void ConsumeProduct2()
	{
		_inAppBilling.consumeProduct2 ();
	}

	public void ConsumeProduct3()
	{
		_inAppBilling.consumeProduct3 ();
	}

	public GameObject	_goRevivalPopup;

	private int iReadyToOut = 0;

	public void OnPushRevivalConfirm()
	{
		_goRevivalPopup.SetActive(false);

		string	strVehicle = "";

		PlayerPrefs.SetInt("playerLevel", 1);
		PlayerPrefs.SetInt("playerStep", 0);
		PlayerPrefs.SetInt("playerStage", 0);
		PlayerPrefs.SetInt("PlayerAttackLevel", 0);
		PlayerPrefs.SetInt("PlayerStaminaLevel", 0);
		PlayerPrefs.SetInt("playerRecoveryLevel", 0);
		PlayerPrefs.SetInt("PlayerSpeedLevel", 0);
		PlayerPrefs.SetInt("playerCriticalLevel", 1);
		PlayerPrefs.SetInt("playerCriticalDamageLevel", 1);
		PlayerPrefs.SetInt("PlayerSkillLevel", 0);
		PlayerPrefs.SetString("PlayerCoinMount", "0");
		PlayerPrefs.SetString("PlayerAttackPoint", "1");
		PlayerPrefs.SetString("PlayerCurAttackPoint", "1");

		float[] fMaxTime = new float[]{120.0f, 300.0f, 500.0f, 1500.0f, 3000.0f, 5000.0f, 8000.0f, 15000.0f, 30000.0f, 5000.0f};
		for (int i = 0; i < 10; i++)
		{
			strVehicle = "VehicleLevel" + i;
			PlayerPrefs.SetInt(strVehicle, 0);

			string strSkill = "SkillLevel" + i;
			PlayerPrefs.SetInt(strSkill, 0);

			string strMax = "MaxMakeTime" + i;
			PlayerPrefs.SetFloat(strMax, fMaxTime[i]);
		}

		float fStage = playerStage / 7.5f;
		float fPlusStage = UnityEngine.Random.Range(0.8f, 1.3f);
		float a = 0.7f; // 시작값
		float p = 1.7f; // 곡선 가파른 정도
		float Max = 100.0f; // 가질 수 있는 최대값
		float reductionRate;
		reductionRate = a * Mathf.Pow(fStage, p);
		reductionRate *= Max;
		fStage = reductionRate;
		fStage *= fPlusStage;

		if(_iAccesaryLevel[(int)eAccesaryIndex._eAccesaryMedalBuff] > 0)
		{
			fStage = fStage + fStage * (0.5f * _iAccesaryLevel[(int)eAccesaryIndex._eAccesaryMedalBuff]) / 10;
		}

		PlayerMedalMount += fStage; 
		PlayerPrefs.SetString("PlayerMedalMount", PlayerMedalMount.ToString());

		PlayerPrefs.SetString("SaveLastTime", DateTime.Now.ToString());

		_iRevivalCount++;
		if(_iRevivalCount > 0)
		{
			_goGoogle.GetComponent<googlePlayManager>().ReportProgress("ACHIEVEMENT_ID_REVIVAL_FIRST");
		}
		if(_iRevivalCount == 10)
		{
			_goGoogle.GetComponent<googlePlayManager>().ReportProgress("ACHIEVEMENT_ID_REVIVAL_TEN");
		}
		_goGoogle.GetComponent<googlePlayManager>().ReportScore(_iRevivalCount, "LEADERBOARD_ID_REVIVAL");
			PlayerPrefs.SetInt("RevivalCount", _iRevivalCount);
		PlayerPrefs.Save();

		DestroyObject(GetComponent<OnePushMan>().minion);
		DestroyObject(gameObject);
		Application.LoadLevel("RevivalScene");
	}

	public void ShowTutorialPopup()
	{
		_goTutorial.SetActive(true);
		_stopUpdate = 1;
	}

	public void OnPushRevivalCansel()
	{
		_goRevivalPopup.SetActive(false);
	}

	public void SetSoundEnable(bool isOff)
	{
		for(int i = 0; i < _audioGlobal.Length; i++)
		{
			_audioGlobal[i].mute = isOff;
		}

		if(GetComponent<OnePushMan>().minion != null)
		{
			GetComponent<OnePushMan>().minion.GetComponent<AudioSource>().mute = isOff;
		}
	}

	public void showDefeatStory()
	{
		_goStoryPopup.SetActive(true);
		_goStoryPopup.GetComponent<storyPopup>().SetStoryPopupInit(2);
		_iStoryShow = 1;	
		_iDefeatStory = 0;
	}

	public void SetReDash()
	{
		_iMinionGenerator = 0;
		_iFeaverStop = 1;

		StartCoroutine("DisableTransition1");
		_goTransition.GetComponent<UISpriteAnimation>().Reset();
	}
	
	IEnumerator DisableTransition1()
	{
		yield return new WaitForSeconds (0.3f);  

		_goTransition.SetActive(true);
		StartCoroutine("DisableTransition2");
	}

	IEnumerator DisableTransition2()
	{
		yield return new WaitForSeconds (0.3f);  

		GetComponent<OnePushMan>()._playerSprite.transform.localPosition = new Vector3(-30.8f, 5.19f, -1.39f);
		yield return new WaitForSeconds (1f);  

		_goTransition.SetActive(false);
		_iMinionGenerator = 1;

		yield return new WaitForSeconds (2f);  
		_iFeaverStop = 0;
	}

	public void SetCloudSettingTest(StringBuilder sb)
	{
		_goCloudView.GetComponent<CloudInfoView>()._labelInfo.text = sb.ToString();
	}

	public void SetCloudSettingState(eServerGameResult iStep, int iResult = 0)
	{
		_goCloudView.SetActive(true);

		if(iStep == eServerGameResult._eServerResultConnecting)		//0
		{
			_goCloudView.GetComponent<CloudInfoView>()._goClose.SetActive(false);
			_goCloudView.GetComponent<CloudInfoView>()._labelInfo.text = GetStringWithID(301);
		}
		else if(iStep == eServerGameResult._eServerResultConnectingSucces)		//1
		{
			_goCloudView.GetComponent<CloudInfoView>()._goClose.SetActive(false);
			_goCloudView.GetComponent<CloudInfoView>()._labelInfo.text = GetStringWithID(302);
		}
		else if(iStep == eServerGameResult._eServerResultConnectFail)		//2
		{
			_goCloudView.GetComponent<CloudInfoView>()._goClose.SetActive(true);
			_goCloudView.GetComponent<CloudInfoView>()._labelInfo.text = GetStringWithID(303);
		}
		else if(iStep == eServerGameResult._eServerResultSaveStart)		//3
		{
			_goCloudView.GetComponent<CloudInfoView>()._goClose.SetActive(false);
			_goCloudView.GetComponent<CloudInfoView>()._labelInfo.text = GetStringWithID(304);
		}
		else if(iStep == eServerGameResult._eServerResultSaving)		//4
		{
			_goCloudView.GetComponent<CloudInfoView>()._goClose.SetActive(false);
			_goCloudView.GetComponent<CloudInfoView>()._labelInfo.text = GetStringWithID(305);
		}
		else if(iStep == eServerGameResult._eServerResultSaveFail)		//5
		{
			_goCloudView.GetComponent<CloudInfoView>()._goClose.SetActive(true);
			_goCloudView.GetComponent<CloudInfoView>()._labelInfo.text = GetStringWithID(306);
		}
		else if(iStep == eServerGameResult._eServerResultLoadFail)	//9
		{
			_goCloudView.GetComponent<CloudInfoView>()._goClose.SetActive(true);
			_goCloudView.GetComponent<CloudInfoView>()._labelInfo.text = GetStringWithID(307);
		}
		else if(iStep == eServerGameResult._eServerResultSaveSuccess)	//6
		{
			_goCloudView.GetComponent<CloudInfoView>()._goClose.SetActive(true);
			_goCloudView.GetComponent<CloudInfoView>()._labelInfo.text = GetStringWithID(308);

			_goSetting.GetComponent<Setting>()._goSave.SetActive(false);
		}
		else if(iStep == eServerGameResult._eServerResultLoadSuccess)	//10
		{
			_goCloudView.GetComponent<CloudInfoView>()._goClose.SetActive(false);
			_goCloudView.GetComponent<CloudInfoView>()._labelInfo.text = GetStringWithID(309);
		}
		else if(iStep == eServerGameResult._eServerResultLoadSuccess2)	//11
		{
			_goCloudView.GetComponent<CloudInfoView>()._goClose.SetActive(false);
			_goCloudView.GetComponent<CloudInfoView>()._labelInfo.text = GetStringWithID(310);
		}
		else if(iStep == eServerGameResult._eServerResultLoadSuccess3)	//12
		{
			_goCloudView.GetComponent<CloudInfoView>()._goClose.SetActive(false);
			_goCloudView.GetComponent<CloudInfoView>()._labelInfo.text = GetStringWithID(310);
		}
		else if(iStep == eServerGameResult._eServerResultLoading)	//8
		{
			_goCloudView.GetComponent<CloudInfoView>()._goClose.SetActive(false);
			_goCloudView.GetComponent<CloudInfoView>()._labelInfo.text = GetStringWithID(311);
		}
	}

}
