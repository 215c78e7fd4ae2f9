using UnityEngine;

public class CloudInfoView : MonoBehaviour {
	public UILabel _labelInfo;
	public GameObject _goClose;
	//Cloud에 연결은 안했으나.. DummyScene에 몬스터를 죽였을때.
	//클라우드 값도 가져와야되기때문에.. 이값을 1로해서 다시 로딩시키도록 한다.
	public int _iCloudLoad=0;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnPushClose() {
		gameObject.SetActive(false);
		// Destroys the stored minion and the UserInfo object, then reloads DummyScene.
		if(_iCloudLoad==1) {

			GameObject.DestroyObject(UserInfo.GetInstance().GetComponent<OnePushMan>().minion);
			
			GameObject.DestroyObject(UserInfo.GetInstance().gameObject);
			
			Application.LoadLevel("DummyScene");

		}
	}
}
