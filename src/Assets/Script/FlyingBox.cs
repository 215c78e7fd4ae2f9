using UnityEngine;

// 오래 쉬고 돌아오면 나타나는 상자: 누를 때까지 남아 있고, 누르면 보상을 준다.
public class FlyingBox : MonoBehaviour {

	public void OnPushFlyingBox()
	{
		UserInfo.GetInstance().FlyboxProc();
		Destroy(gameObject);
	}
}
