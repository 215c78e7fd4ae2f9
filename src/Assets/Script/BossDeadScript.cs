/*
 * While iRun is nonzero, adds frame time each frame and destroys its GameObject once the total
 * passes fMax.
 */
using UnityEngine;

public class BossDeadScript : MonoBehaviour {

	float fTime;
	public float fMax;
	public int iRun=1;
	void Start () {
	
	}
	public void SetRun()
	{
		iRun = 1;
	}
	// Update is called once per frame
	void Update () {
		if(iRun==0) return;
		fTime += Time.deltaTime;
		if(fTime>fMax) {
			GameObject.DestroyObject(gameObject);
		}
	}
}
