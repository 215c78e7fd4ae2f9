/*
 * Shows one of five random lines (ids 242 to 246) whenever OnePushMan's minion changes. Each call
 * subtracts Time.deltaTime from the two seconds, so the timing holds only at one call per frame.
 */
using UnityEngine;

// 주인공 말풍선: 새 몹을 만나면 대사 하나를 2초 동안 보여준다.
public class ConvManager : MonoBehaviour {

	public UILabel _labelConv;

	private MinionObject _minion;
	private float _fShowTime;

	public void UpdateConvDialog()
	{
		MinionObject minion = UserInfo.GetInstance().GetComponent<OnePushMan>().minion;
		if(minion != null && minion != _minion)
		{
			_minion = minion;
			_labelConv.text = UserInfo.GetInstance().GetStringWithID(242 + Random.Range(0, 5));
			_labelConv.gameObject.SetActive(true);
			_fShowTime = 2.0f;
		}

		if(_fShowTime > 0)
		{
			_fShowTime -= Time.deltaTime;
			if(_fShowTime <= 0)
			{
				_labelConv.gameObject.SetActive(false);
			}
		}
	}
}
