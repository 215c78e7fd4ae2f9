using UnityEngine;

public class SkillEffect : MonoBehaviour {


    public SpriteRenderer _spriteSkill;

    public Animator _anim;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void Awake() {
    }

    /// <summary>
    /// StartThis and DisableThis only toggle the renderer; the Animator and GameObject stay active.
    /// </summary>
    public void StartThis()
    {
        _spriteSkill.enabled = true;

    }

    public void DisableThis()
    {
        _spriteSkill.enabled = false;

    }

}
