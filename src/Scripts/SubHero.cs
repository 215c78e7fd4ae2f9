/*
 * Drives a companion character that walks until the user avatar's OnePushMan reports an enemy,
 * then attacks that enemy on a randomized cooldown. Its look comes from nine SpriteRenderers,
 * refilled by SetHeroType from one of eight path tables. Animator events then call the On...
 * handlers, and each handler shows exactly one of those renderers through SetAnimationDisAble.
 * Each attack alternates between two animator states and deals damage 0.1 seconds later through a
 * coroutine. Start must have found the avatar's OnePushMan before Update runs, and _spriteRender
 * must hold nine assigned renderers before SetHeroType or any handler is called.
 */
using UnityEngine;
using System.Collections;

public class SubHero : MonoBehaviour {

	/// <summary>
	/// One renderer per frame, in the same slot order as every path table: 0-3 walk, 4 ready, 5-6
	/// left attack, 7-8 right attack.
	/// </summary>
	public SpriteRenderer[] _spriteRender = new SpriteRenderer[9];
	private Animator _anim;

	private float _fAttackCoolTime;
	/// <summary>
	/// Seconds accumulated toward the next attack, counted only on frames where an enemy is in
	/// contact.
	/// </summary>
	private float _fAttackProcTime;
	/// <summary>
	/// The first attack waits the full 1.5 seconds, and each attack then rerolls this value.
	/// </summary>
	private float _fAttackMaxCoolTime = 1.5f;

	
	/// <summary>
	/// Default frame set, used by SetHeroType for any type outside 0-6.
	/// </summary>
	private string[] _strAnimationFileName =        {"img/1.hero/walk/sprite_hero_walk01"
													,"img/1.hero/walk/sprite_hero_walk02"
													,"img/1.hero/walk/sprite_hero_walk03"
													,"img/1.hero/walk/sprite_hero_walk04"
													,"img/1.hero/Attack/sprite_hero_ready01" 
													,"img/1.hero/Attack/sprite_hero_Lattk01"
													,"img/1.hero/Attack/sprite_hero_Lattk02"
													,"img/1.hero/Attack/sprite_hero_Rattk01"
													,"img/1.hero/Attack/sprite_hero_Rattk02"};


	/// <summary>
	/// The tables from here on are the costume sets for hero types 0 through 6, in declaration
	/// order, each with the same nine-slot layout.
	/// </summary>
	private string[] _strAnimationFileNamegoku =   {"img/8.costume/1.goku/sprite_costume_goku_run01"
													,"img/8.costume/1.goku/sprite_costume_goku_run02"
													,"img/8.costume/1.goku/sprite_costume_goku_run03"
													,"img/8.costume/1.goku/sprite_costume_goku_run04"
													,"img/8.costume/1.goku/attack/sprite_costume_goku_ready"
													,"img/8.costume/1.goku/attack/sprite_costume_goku_LAtt01"
													,"img/8.costume/1.goku/attack/sprite_costume_goku_LAtt02"
													,"img/8.costume/1.goku/attack/sprite_costume_goku_RAtt01"
													,"img/8.costume/1.goku/attack/sprite_costume_goku_RAtt02"};


	private string[] _strAnimationFileNameSpider = {"img/8.costume/2.spider/sprite_costume_spiderman_run01"
													,"img/8.costume/2.spider/sprite_costume_spiderman_run02"
													,"img/8.costume/2.spider/sprite_costume_spiderman_run03"
													,"img/8.costume/2.spider/sprite_costume_spiderman_run04"
													,"img/8.costume/2.spider/attack/sprite_costume_spiderman_ready"
													,"img/8.costume/2.spider/attack/sprite_costume_spiderman_LAtt01"
													,"img/8.costume/2.spider/attack/sprite_costume_spiderman_LAtt02"
													,"img/8.costume/2.spider/attack/sprite_costume_spiderman_RAtt01"
													,"img/8.costume/2.spider/attack/sprite_costume_spiderman_RAtt02"};

	private string[] _strAnimationFileNameUltra =  {"img/8.costume/3.ultra/sprite_costume_ultra_run01"
													,"img/8.costume/3.ultra/sprite_costume_ultra_run02"
													,"img/8.costume/3.ultra/sprite_costume_ultra_run03"
													,"img/8.costume/3.ultra/sprite_costume_ultra_run04"
													,"img/8.costume/3.ultra/attack/sprite_costume_ultra_ready"
													,"img/8.costume/3.ultra/attack/sprite_costume_ultra_LAtt01"
													,"img/8.costume/3.ultra/attack/sprite_costume_ultra_LAtt02"
													,"img/8.costume/3.ultra/attack/sprite_costume_ultra_RAtt01"
													,"img/8.costume/3.ultra/attack/sprite_costume_ultra_RAtt02"};

	private string[] _strAnimationFileNameSuper =  {"img/8.costume/4.superman/sprite_costume_superman_run01"
													,"img/8.costume/4.superman/sprite_costume_superman_run02"
													,"img/8.costume/4.superman/sprite_costume_superman_run03"
													,"img/8.costume/4.superman/sprite_costume_superman_run04"
													,"img/8.costume/4.superman/attack/sprite_costume_superman_ready"
													,"img/8.costume/4.superman/attack/sprite_costume_superman_LAtt01"
													,"img/8.costume/4.superman/attack/sprite_costume_superman_LAtt02"
													,"img/8.costume/4.superman/attack/sprite_costume_superman_RAtt01"
													,"img/8.costume/4.superman/attack/sprite_costume_superman_RAtt02"};

	private string[] _strAnimationFileNameSales =  {"img/8.costume/5.salesman/sprite_costume_salesman_run01"
													,"img/8.costume/5.salesman/sprite_costume_salesman_run02"
													,"img/8.costume/5.salesman/sprite_costume_salesman_run03"
													,"img/8.costume/5.salesman/sprite_costume_salesman_run04"
													,"img/8.costume/5.salesman/attack/sprite_costume_salesman_ready"
													,"img/8.costume/5.salesman/attack/sprite_costume_salesman_LAtt01"
													,"img/8.costume/5.salesman/attack/sprite_costume_salesman_LAtt02"
													,"img/8.costume/5.salesman/attack/sprite_costume_salesman_RAtt01"
													,"img/8.costume/5.salesman/attack/sprite_costume_salesman_RAtt02"};

	private string[] _strAnimationFileNameLee =    {"img/8.costume/6.Lee/sprite_costume_lee_run01"
													,"img/8.costume/6.Lee/sprite_costume_lee_run02"
													,"img/8.costume/6.Lee/sprite_costume_lee_run03"
													,"img/8.costume/6.Lee/sprite_costume_lee_run04"
													,"img/8.costume/6.Lee/attack/sprite_costume_lee_ready"
													,"img/8.costume/6.Lee/attack/sprite_costume_lee_LAtt01"
													,"img/8.costume/6.Lee/attack/sprite_costume_lee_LAtt02"
													,"img/8.costume/6.Lee/attack/sprite_costume_lee_RAtt01"
													,"img/8.costume/6.Lee/attack/sprite_costume_lee_RAtt02"};

	private string[] _strAnimationFileNamePower =  {"img/8.costume/7.power/sprite_costume_power_run01"
													,"img/8.costume/7.power/sprite_costume_power_run02"
													,"img/8.costume/7.power/sprite_costume_power_run03"
													,"img/8.costume/7.power/sprite_costume_power_run04"
													,"img/8.costume/7.power/attack/sprite_costume_power_ready"
													,"img/8.costume/7.power/attack/sprite_costume_power_LAtt01"
													,"img/8.costume/7.power/attack/sprite_costume_power_LAtt02"
													,"img/8.costume/7.power/attack/sprite_costume_power_RAtt01"
													,"img/8.costume/7.power/attack/sprite_costume_power_RAtt02"};

	UserInfo _userInfo;
	private int _iHeroType = 0;

	/// <summary>
	/// Shared state read every frame: isTriggerEnemy picks attack or run, minion receives damage,
	/// and showDamageEffect is triggered on each attack.
	/// </summary>
	private OnePushMan _opm;

	public string[] _stringName;

	// Use this for initialization
	void Start () {
		_anim = GetComponent<Animator>();
		_userInfo = UserInfo.GetInstance();

		// Assumes UserInfo already has an avatar carrying OnePushMan, since Update dereferences
		// _opm without a check.
		_opm = _userInfo.GetUserAvatar().GetComponent<OnePushMan>();
	}

	/// <summary>
	/// Loads all nine sprites for the chosen costume, hides every slot, then shows slot 4 so the
	/// character starts in the ready pose. For example, type 3 loads the fourth costume table, and
	/// type 9 or -1 loads the default table.
	/// </summary>
	public void SetHeroType(int iHeroType)
	{
		_iHeroType = iHeroType;

		for(int i = 0; i < 9; i++)
		{
			if(_iHeroType == 0)
			{
				_spriteRender[i].sprite = (Sprite)Resources.Load( _strAnimationFileNamegoku[i], typeof(Sprite) );
			}
			else if(_iHeroType == 1)
			{
				_spriteRender[i].sprite = (Sprite)Resources.Load( _strAnimationFileNameSpider[i], typeof(Sprite) );
			}
			else if(_iHeroType == 2)
			{
				_spriteRender[i].sprite = (Sprite)Resources.Load( _strAnimationFileNameUltra[i], typeof(Sprite) );
			}
			else if(_iHeroType == 3)
			{
				_spriteRender[i].sprite = (Sprite)Resources.Load( _strAnimationFileNameSuper[i], typeof(Sprite) );
			}
			else if(_iHeroType == 4)
			{
				_spriteRender[i].sprite = (Sprite)Resources.Load( _strAnimationFileNameSales[i], typeof(Sprite) );
			}
			else if(_iHeroType == 5)
			{
				_spriteRender[i].sprite = (Sprite)Resources.Load( _strAnimationFileNameLee[i], typeof(Sprite) );
			}
			else if(_iHeroType == 6)
			{
				_spriteRender[i].sprite = (Sprite)Resources.Load( _strAnimationFileNamePower[i], typeof(Sprite) );
			}
			else
			{
				_spriteRender[i].sprite = (Sprite)Resources.Load( _strAnimationFileName[i], typeof(Sprite) );
			}
			

			_spriteRender[i].enabled = false;
		}

		_spriteRender[4].enabled = true;
	}
	/// <summary>
	/// Attack counter whose parity picks the animation: the first attack raises it to 1 and plays
	/// SubHeroAttack2, the second raises it to 2 and plays SubHeroAttack1.
	/// </summary>
	int iAttSteps = 0;
	// Update is called once per frame
	void Update () {

		if(_opm.isTriggerEnemy)
		{
			// Running stops on every frame with enemy contact, whether or not an attack fires on
			// that frame.
			_anim.SetBool("IsRun", false);

            float fAttCoolTime = _fAttackMaxCoolTime;

            if(_userInfo._iFeaverEnable == 1)
            {
                // Fever halves the current cooldown, for example 1.5 becomes 0.75 and 1.2 becomes
                // 0.6.
                fAttCoolTime = _fAttackMaxCoolTime * 0.5f;
            }
			// The timer is not cleared when contact ends, so partial progress carries over to the
			// next encounter.
			_fAttackProcTime += Time.deltaTime;
			if(_fAttackProcTime > fAttCoolTime)
			{
				iAttSteps++;
				if(iAttSteps % 2 == 0)
				{
							_anim.Play("SubHeroAttack1");
				}
				else
				{
					_anim.Play("SubHeroAttack2");
				}
				// The coroutine is started by name, so the string must match the method
				// AttackEnemy.
				StartCoroutine("AttackEnemy", 0.1f);
				_fAttackProcTime = 0.0f;
				_opm.showDamageEffect ();

				// The reroll happens after this frame's cooldown was computed, so it only affects
				// the next attack, which will wait between 1.0 and 1.5 seconds, or half that under
				// fever.
				_fAttackMaxCoolTime = Random.Range(1.0f, 1.5f);
			}
		}
		else
		{
			_anim.SetBool("IsRun", true);
		}
	}

	/// <summary>
	/// Waits fTime seconds and then damages whatever minion OnePushMan holds at that moment, so the
	/// null check runs after the delay rather than when the attack began.
	/// </summary>
	IEnumerator AttackEnemy( float fTime ) 
	{
		yield return new WaitForSeconds(fTime);

        if ( _opm.minion != null)
        {
                _opm.minion.SetMinionDamage( _userInfo.GetPlayerAttack(), 0);
        }

	}

	/// <summary>
	/// Handlers meant to be called by animation events. Several share a slot, so the ready and
	/// attack clips hold some frames across more than one event.
	/// </summary>
	public void OnStartReadyAnimation()
	{
		SetAnimationDisAble (4);
	}
	public void OnFinishReadyAnimation()
	{
		SetAnimationDisAble (4);
	}
	public void OnStartgLeftAttackAnimation1()
	{
		SetAnimationDisAble (4);
	}
	public void OnStartgLeftAttackAnimation2()
	{
		SetAnimationDisAble (5);
	}
	public void OnStartgLeftAttackAnimation3()
	{
		SetAnimationDisAble (6);
	}
	public void OnStartgLeftAttackAnimation4()
	{
		SetAnimationDisAble (6);
	}
	public void OnStartgRightAttackAnimation1()
	{
		SetAnimationDisAble (4);
	}
	public void OnStartgRightAttackAnimation2()
	{
		SetAnimationDisAble (7);
	}
	public void OnStartgRightAttackAnimation3()
	{
		SetAnimationDisAble (8);
	}
	public void OnStartgRightAttackAnimation4()
	{
		SetAnimationDisAble (8);
	}


	public void OnPlayWalk1()
	{
		SetAnimationDisAble (0);
	}
	public void OnPlayWalk2()
	{
		SetAnimationDisAble (1);
	}
	public void OnPlayWalk3()
	{
		SetAnimationDisAble (2);
	}
	public void OnPlayWalk4()
	{
		SetAnimationDisAble (3);
	}
	/// <summary>
	/// Walk events 5 and 6 step back to slots 2 and 1, so the walk cycle plays 0,1,2,3,2,1.
	/// </summary>
	public void OnPlayWalk5()
	{
		SetAnimationDisAble (2);
	}
	public void OnPlayWalk6()
	{
		SetAnimationDisAble (1);
	}
	/// <summary>
	/// Hides all nine renderers and then shows only slot iEnable. Values outside 0-8 throw after
	/// everything has already been hidden, which leaves the character invisible.
	/// </summary>
	public void SetAnimationDisAble(int iEnable)
	{
		for(int i = 0; i < 9; i++)
		{
			_spriteRender[i].enabled = false;
		}
		
		_spriteRender[iEnable].enabled = true;
	}
}
