using UnityEngine;
using System.Collections;

// 데미지 숫자: 0 일반, 1 크리티컬/스킬, 2 몹이 준 코인. 떠오르다가 1초 뒤 사라진다.
public class FloatingText : MonoBehaviour {

	public GameObject _go;			// 보여질 뷰
	public UILabel _label;

	/// <summary>
	/// Any type other than 1 or 2 shows white, like 0. Rising 3 units a second, it climbs about 3
	/// units before it is destroyed.
	/// </summary>
	public void SetDisplayDamage(long iValue, int iType)
	{
		transform.parent = _go.transform;

		if(iType == 2)
		{
			_label.text = "+" + iValue.ToString("N0");
			_label.color = Color.yellow;
		}
		else
		{
			_label.text = iValue.ToString("N0");
			_label.color = (iType == 1) ? Color.red : Color.white;
		}
		StartCoroutine("DestroyThis", 1.0f);
	}

	void Update()
	{
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + Time.deltaTime * 3.0f, transform.localPosition.z);
	}

	IEnumerator DestroyThis(float fTime)
	{
		yield return new WaitForSeconds(fTime);
		Destroy(gameObject);
	}
}
