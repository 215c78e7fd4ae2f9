using UnityEngine;

// 몹 생성: 전에 만든 몹이 없어지면 프리팹에서 새 몹을 만든다.
public class MinionGenerator : MonoBehaviour {

	public GameObject _goMinion;		// 몹 프리팹 (주인공 오른쪽에 놓임)
	private MinionObject _minion;

	void FixedUpdate()
	{
		UserInfo userInfo = UserInfo.GetInstance();
		if(userInfo._iMinionGenerator == 1 && userInfo._stopUpdate == 0 && userInfo._iStoryShow == 0 && _minion == null)
		{
			GameObject go = (GameObject)Instantiate(_goMinion);
			go.SetActive(true);
			_minion = go.GetComponent<MinionObject>();
			_minion.SetMinionInfo();
		}
	}
}
