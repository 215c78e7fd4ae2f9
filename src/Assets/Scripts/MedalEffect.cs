/*
 * Floats the object 4 local units up over one second, then destroys it; Awake fixes both endpoints
 * and schedules the destroy.
 */
using UnityEngine;
using System.Collections;

public class MedalEffect : MonoBehaviour {
	

	Vector3 _vecStart;
	Vector3 _vecTarget;
	float _fTime;

	// Use this for initialization
	void Start () {
		

	}
	
	void Awake () {
		_vecStart = transform.localPosition;
		_vecTarget = new Vector3( transform.localPosition.x, transform.localPosition.y + 4.0f, transform.localPosition.z); 
		StartCoroutine( "DestroyThis", 1.0f); 


	}

	// Update is called once per frame
	void Update () {

		_fTime += Time.deltaTime;

		// Lerp clamps t at 1; after 0.5 s, y is +2.
		transform.localPosition = Vector3.Lerp( _vecStart, _vecTarget, _fTime); 
	}

	
	public void TweenUP(){

	}
	IEnumerator DestroyThis(float fTime){
		yield return new WaitForSeconds( fTime);
		Destroy( gameObject); 
	}
}
