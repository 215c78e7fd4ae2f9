/*
 * Pages a tutorial popup through sprites named prefix plus page number, showing or hiding the
 * Prev, Next and End buttons at the first and last page. The locale chooses both the prefix and
 * the atlas. Closing the popup writes two UserInfo flags.
 */
using UnityEngine;

public class TutoralPopup : MonoBehaviour {

	public int _iPopupMax = 4;
	private int _iPopupStep = 0;

	public GameObject _goEnd;
	public GameObject _goNext;
	public GameObject _goPrev;
	public GameObject _goToon;

	private int _iLanOption = 0;

	public string strToonName = "tutorial_0";

	public UIAtlas _atlas1;
	public UIAtlas _atlas2;

	// Use this for initialization
	void Start () {
	
		_goEnd.SetActive (false);
		_goPrev.SetActive (false);

		// Locale index 0 uses the first atlas and prefix, and every other locale uses the second.
		if(UserInfo.GetInstance()._iLocaleIdx == 0)
		{
			_iLanOption = 0;
			strToonName = "tutorial_0";

			GetComponent<UISprite>().atlas = _atlas1;
		}
		else
		{
			_iLanOption = 1;
			strToonName = "tutorial_en0";
			GetComponent<UISprite>().atlas = _atlas2;
		}

		// Sprite names are 1-based, so step 0 shows prefix+"1".
		GetComponent<UISprite>().spriteName = strToonName + (_iPopupStep+1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnPushPrev()
	{
		_iPopupStep--;
		
		_goNext.SetActive (true);
		_goPrev.SetActive (true);
		_goEnd.SetActive (false);
		
		// On the first page End replaces Prev.
		if(_iPopupStep == 0)
		{
			_goEnd.SetActive (true);
			_goPrev.SetActive (false);
		}
		
		GetComponent<UISprite>().spriteName = strToonName + (_iPopupStep+1);
	}
	
	public void OnPushNext()
	{
		_iPopupStep++;
		
		_goNext.SetActive (true);
		_goPrev.SetActive (true);
		// Step 7, which shows sprite suffix 8, is the last page, so Next is hidden there.
		if(_iPopupStep == 7)
		{
			_goEnd.SetActive (true);
			_goNext.SetActive (false);
		}
		
		GetComponent<UISprite>().spriteName = strToonName + (_iPopupStep+1);
	}

	public void OnPushEnd()
	{
		gameObject.SetActive (false);

		// Sets _stopUpdate to 0 and _iTutorial to 1 on the shared UserInfo.
		UserInfo.GetInstance ()._stopUpdate = 0;
		UserInfo.GetInstance()._iTutorial = 1;
	}
}
