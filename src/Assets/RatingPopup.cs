/*
 * Handles the rating and social-page popup by recording the player's choice in UserInfo. A state
 * of 1 means act now, 0 means ask later, and 2 means never. The "now" choices also open the page
 * and store the medal amount in PlayerPrefs as a string, saving it immediately. Every choice hides
 * the popup.
 */
using UnityEngine;


//평판 및 FB 팝업창 .
public class RatingPopup : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void ShowRatePopup()
    {
        // Both Show methods only activate this object; the pressed buttons decide which state
        // field changes.
        this.gameObject.SetActive(true);

    }
    public void ShowFBPopup()
    {
        this.gameObject.SetActive(true);

    }




    public void OnPushFBNow()
    {
            UserInfo.GetInstance()._iFBState = 1;
            this.gameObject.SetActive(false);
            Application.OpenURL("https://www.facebook.com/ElneVia/");
            PlayerPrefs.SetString("PlayerMedalMount", UserInfo.GetInstance().PlayerMedalMount.ToString());
            PlayerPrefs.Save();
    }

    public void OnPushFBPost()
    {
            UserInfo.GetInstance()._iFBState = 0;
            this.gameObject.SetActive(false);
    }

    public void OnPushFBNever()
    {
            UserInfo.GetInstance()._iFBState = 2;
            this.gameObject.SetActive(false);
    }



    public void OnPushRateNow()
    {
        UserInfo.GetInstance()._iRatingState = 1;
        this.gameObject.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elnevia.onepushman");
        PlayerPrefs.SetString("PlayerMedalMount", UserInfo.GetInstance().PlayerMedalMount.ToString());
        PlayerPrefs.Save();
    }

    public void OnPushRatePost()
    {
        UserInfo.GetInstance()._iRatingState = 0;
        this.gameObject.SetActive(false);
    }

    public void OnPushRateNever()
    {
        UserInfo.GetInstance()._iRatingState = 2;
        this.gameObject.SetActive(false);
    }

}
