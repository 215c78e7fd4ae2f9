using UnityEngine;

/// <summary>
/// Start and Update have empty bodies, so this component does nothing.
/// </summary>
public class UnityAnalistics : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
