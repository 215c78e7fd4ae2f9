using UnityEngine;

public class TestControl : MonoBehaviour {


	public UILabel _labelTest;
	public double iTest;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// N0 rounds to a whole number with culture group separators, e.g. 1234567.8 becomes
		// "1,234,568".
		_labelTest.text = iTest.ToString("N0");

	}
}
