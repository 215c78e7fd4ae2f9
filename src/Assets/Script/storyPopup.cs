using UnityEngine;

// 스토리 팝업: 0 처음, 1 첫 메달, 2 100단계 보스 격파.
public class storyPopup : MonoBehaviour {

	public UILabel _labelStory;

	public void SetStoryPopupInit(int iStory)
	{
		_labelStory.text = UserInfo.GetInstance().GetStringWithID(239 + iStory);
	}

	public void OnPushClose()
	{
		gameObject.SetActive(false);
		UserInfo.GetInstance()._iStoryShow = 0;
	}
}
