/*
 * Shows one skill's remaining cooldown on a slider, using the OnePushMan on the UserInfo object.
 */
using UnityEngine;

public class SkillItemTimer : MonoBehaviour {

    OnePushMan _OPM;
    public int _iIndex;
    public UISlider _slider;
	// Use this for initialization
	void Start () {
	
	}


    void Awake()
    {
        _OPM = UserInfo.GetInstance().GetComponent<OnePushMan>();
    }
	
	// Update is called once per frame
	void Update () {

        float fCurTime = _OPM._fPlayerSkillCurTime[_iIndex];
        float fMaxTime = _OPM.GetWaitTime(_iIndex);

        // The slider is full right after the skill is used and empty when it is ready; for
        // example, 2.5 of 10 seconds gives 0.75.
        float fCurPercent = 1.0f - (fCurTime / fMaxTime);

        _slider.value = fCurPercent;

	}
}
