/*
 * Shows the gold as '+' with culture-grouped digits; closing only hides the popup.
 */
using UnityEngine;

public class FlyPopup : MonoBehaviour {

	public UILabel _labelGold;

	public void SetFlyPopup(int iGold)
	{
		_labelGold.text = "+" + iGold.ToString("N0");
	}

	public void OnPushClose()
	{
		gameObject.SetActive(false);
	}
}
