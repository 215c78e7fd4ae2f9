using UnityEngine;
using Prime31;
using System.Security.Cryptography;

#if UNITY_ANDROID

public class InAppBilling : MonoBehaviour
{
	float _fTime;
	int _iPurchaseType = -1;
	
	public void initIAP()
	{
		var key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		GoogleIAB.init( key);


		string[] skus = { "opm_buy_medal_100", "opm_buy_medal_700", "opm_buy_medal_1500" };
		GoogleIAB.queryInventory( skus );
	}



	public void  Update(){
		_fTime += Time.deltaTime;
		if( _fTime > 2.0f)
		{
			_fTime = 0.0f;
			Debug.Log( "IOSInAppPurchaseManager.Instance.IsStoreLoaded =" + IOSInAppPurchaseManager.Instance.IsStoreLoaded );
			Debug.Log( "IOSInAppPurchaseManager.Instance.IsWaitingLoadResult =" + IOSInAppPurchaseManager.Instance.IsWaitingLoadResult );
		}
	}
	public void purchaseProduct1()
	{
		UserInfo.GetInstance().ShowWaitPopip(2);
		Debug.Log( "buy 1");
		GoogleIAB.purchaseProduct( "opm_buy_medal_100"); 
	}

	public void purchaseProduct2()
	{
		UserInfo.GetInstance().ShowWaitPopip(2);
		Debug.Log( "buy 2");
		GoogleIAB.purchaseProduct( "opm_buy_medal_700"); 
	}

	public void purchaseProduct3()
	{
		UserInfo.GetInstance().ShowWaitPopip(2);
		Debug.Log( "buy 3");
		GoogleIAB.purchaseProduct( "opm_buy_medal_1500");
	}

	public void consumeProduct1()
	{
		Debug.Log( "buy 1");
		GoogleIAB.consumeProduct( "opm_buy_medal_100"); 
	}
	
	public void consumeProduct2()
	{
		Debug.Log( "buy 2");
		GoogleIAB.consumeProduct( "opm_buy_medal_700"); 
	}
	
	public void consumeProduct3()
	{
		Debug.Log( "buy 3");
		GoogleIAB.consumeProduct( "opm_buy_medal_1500"); 
	}

	void Start()
	{
		Debug.Log( "init IAP");
	}
}

#endif
