/*
 * Places the effect within one unit in x and y of the current minion, at z -2. It then destroys
 * its object fMax seconds after SetEffectInfo, even when there is no minion.
 */
using UnityEngine;
using System.Collections;

// 타격 이펙트: 지금 몹 위에 조금 흩어져 보이고 잠시 뒤 사라진다.
public class DamageEffect : MonoBehaviour {

	public float fMax = 0.3f;

	public void SetEffectInfo()
	{
		MinionObject minion = UserInfo.GetInstance().GetComponent<OnePushMan>().minion;
		if(minion != null)
		{
			transform.localPosition = new Vector3(minion.transform.localPosition.x + Random.Range(-1.0f, 1.0f),
			                                      minion.transform.localPosition.y + Random.Range(-1.0f, 1.0f), -2.0f);
		}
		StartCoroutine("DestroyThis", fMax);
	}

	IEnumerator DestroyThis(float fTime)
	{
		yield return new WaitForSeconds(fTime);
		Destroy(gameObject);
	}
}
