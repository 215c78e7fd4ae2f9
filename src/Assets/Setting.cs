/*
 * Handles the settings panel buttons. Each one plays the click sound through the OnePushMan on the
 * UserInfo object. Reset and cloud load raise UserInfo._stopUpdate, destroy the current minion and
 * the UserInfo object, clear every PlayerPrefs key, and reload through DummyScene. Closing the
 * panel clears _iSettingClicked, which lets OnePushMan show tap effects again.
 */
using UnityEngine;

public class Setting : MonoBehaviour {

    public GameObject _goInit;
    public GameObject _goSave;
    public GameObject _goLoad;
    public GameObject _goSound;
    public UILabel _labelVersion;
	// Use this for initialization
	void Awake () {



	}
	



    /// <summary>
    /// Syncs the sound button sprite and the LocalizeBase sound setting with the stored
    /// _iSoundEnable value.
    /// </summary>
    public void SoundInit()
    {
        Debug.Log("Init Sound" + UserInfo.GetInstance()._iSoundEnable);
        if (UserInfo.GetInstance()._iSoundEnable == 1)
        {
            _goSound.GetComponent<UISprite>().spriteName = "sprite_buttons_setting_soundOn";

            UserInfo.GetInstance().GetComponent<LocalizeBase>().SetSound(true);
        }
        else
        {
            _goSound.GetComponent<UISprite>().spriteName = "sprite_buttons_setting_soundOff";
            UserInfo.GetInstance().GetComponent<LocalizeBase>().SetSound(false);

        }
        
    }





    public void OnPushAchivement()
    {
        UserInfo.GetInstance().GetComponent<OnePushMan>().PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);
        UserInfo.GetInstance()._goGoogle.GetComponent<googlePlayManager>().ShowAchivementboard();
    }

    public void OnPushClose()
    {
        UserInfo.GetInstance().GetComponent<OnePushMan>().PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);
        this.gameObject.SetActive(false);
        // OnePushMan skips tap effects while this flag is nonzero.
        UserInfo.GetInstance()._iSettingClicked = 0;
    }

    public void OnPushFacebookBtn()
    {
        UserInfo.GetInstance().GetComponent<OnePushMan>().PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);
        Application.OpenURL("https://www.facebook.com/ElneVia/");
    }

    public void OnPushRateBtn()
    {
        UserInfo.GetInstance().GetComponent<OnePushMan>().PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elnevia.onepushman");
    }


    public void OnPushInitBtn()
    {
        UserInfo.GetInstance().GetComponent<OnePushMan>().PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);
        Debug.Log("Init");
        _goInit.SetActive(true);
    }
    public void OnPushInitOk()
    {
        UserInfo.GetInstance().GetComponent<OnePushMan>().PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);
        // The update loop is stopped first, so OnePushMan returns early instead of touching
        // objects that are about to be destroyed.
        UserInfo.GetInstance()._stopUpdate = 1;
        DestroyObject(UserInfo.GetInstance().GetComponent<OnePushMan>().minion);
        DestroyObject(UserInfo.GetInstance().gameObject);

        PlayerPrefs.DeleteAll();
        Application.LoadLevel("DummyScene");
    }
    public void OnPushInitCansel()
    {
        UserInfo.GetInstance().GetComponent<OnePushMan>().PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);
        _goInit.SetActive(false);
    }
    /// <summary>
    /// Flips _iSoundEnable between 1 and 0, swaps the button sprite, passes the change to UserInfo,
    /// and lets the current minion refresh its own sound.
    /// </summary>
    public void OnPushSoundOnOff()
    {
        if(UserInfo.GetInstance()._iSoundEnable == 1)
        {
            UserInfo.GetInstance()._iSoundEnable = 0;

            _goSound.GetComponent<UISprite>().spriteName = "sprite_buttons_setting_soundOff";
            UserInfo.GetInstance().SetSoundEnable(true);
            if (UserInfo.GetInstance().GetComponent<OnePushMan>().minion != null)
            {
                UserInfo.GetInstance().GetComponent<OnePushMan>().minion.SetSound();
            }
        }
        else
        {
            UserInfo.GetInstance()._iSoundEnable = 1;

            _goSound.GetComponent<UISprite>().spriteName = "sprite_buttons_setting_soundOn";
            UserInfo.GetInstance().SetSoundEnable(false);
            if (UserInfo.GetInstance().GetComponent<OnePushMan>().minion != null)
            {
                UserInfo.GetInstance().GetComponent<OnePushMan>().minion.SetSound();
            }
        }

        


    }


    public void OnPushCloudSave()
    {
        UserInfo.GetInstance().GetComponent<OnePushMan>().PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);
        _goSave.SetActive(true);
        Debug.Log("Cloud");
    }
    public void OnPushCloudSaveDone()
    {
        UserInfo.GetInstance().GetComponent<OnePushMan>().PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);
        googlePlayManager.SaveToCloud();
    }
    public void OnPushCloudSaveCansel()
    {
        UserInfo.GetInstance().GetComponent<OnePushMan>().PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);

        _goSave.SetActive(false);
    }

    public void OnPushCloudLoad()
    {
        UserInfo.GetInstance().GetComponent<OnePushMan>().PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);

        _goLoad.SetActive(true);
        Debug.Log("Cloud");
    }
    public void OnPushCloudLoadDone()
    {
        UserInfo.GetInstance().GetComponent<OnePushMan>().PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);
        // The game stays frozen while the cloud load runs; the cancel button below clears the flag
        // again.
        UserInfo.GetInstance()._stopUpdate = 1;
        googlePlayManager.LoadFromCloud();

    }
    public void OnPushCloudLoadCansel()
    {
        UserInfo.GetInstance().GetComponent<OnePushMan>().PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);

        UserInfo.GetInstance()._stopUpdate = 0;
        _goLoad.SetActive(false);
    }
    /// <summary>
    /// Performs the same teardown as a reset, so the game reloads through DummyScene and rebuilds
    /// its state.
    /// </summary>
    public void OnfinishCloudLoad()
    {
        DestroyObject(UserInfo.GetInstance().GetComponent<OnePushMan>().minion);
        DestroyObject(UserInfo.GetInstance().gameObject);

        PlayerPrefs.DeleteAll();
        Application.LoadLevel("DummyScene");
    }

}
