using UnityEngine;

/// <summary>
/// Only holds the skill button and background objects assigned in the Inspector.
/// </summary>
public class SkillComponent : MonoBehaviour {


    public GameObject _spriteBtn;
    public GameObject _spriteBG;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
