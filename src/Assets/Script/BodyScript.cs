/*
 * Swaps which of nine child sprites is visible to animate the hero, loading the sprite set that
 * matches the current costume type. Update copies the type from UserInfo every frame. Every frame
 * switch goes through SetAnimationDisAble, which first asks GetOPMTypeState whether the type
 * changed and, if so, reloads all nine sprites through SetAnimationFiles. It then hides every
 * renderer and shows one. Trigger callbacks for Minion-tagged colliders write the contact state
 * into the avatar's OnePushMan component.
 */
using UnityEngine;

public class BodyScript : MonoBehaviour {
	
	
	/// <summary>
	/// OnePushMan on the user avatar, fetched in Awake; the trigger callbacks set its
	/// isTriggerEnemy and minion fields.
	/// </summary>
	OnePushMan _opm;
	/// <summary>
	/// Type whose sprites are currently loaded. It starts at 0 while _iOPMtype starts at -1, so the
	/// first GetOPMTypeState call always sees a mismatch and loads a set, which is the default one
	/// for -1.
	/// </summary>
	int _iOPMOldtype = 0;
	
	int _iOPMtype = -1;
	
	
	/// <summary>
	/// Slot numbers shared by _spriteRender and every path array: 0 to 3 walk, 4 ready, 5 and 6
	/// left attack, 7 and 8 right attack.
	/// </summary>
	enum eHeroAniIndex {
		eHeroIndexWalk0=0,
		eHeroIndexWalk1=1,
		eHeroIndexWalk2=2,
		eHeroIndexWalk3=3,
		
		eHeroIndexReady=4,
		eHeroIndexLAtt0=5,
		eHeroIndexLAtt1=6,
		eHeroIndexLRtt0=7,
		eHeroIndexLRtt1=8,
		
	};

	
	/// <summary>
	/// Needs at least nine renderers, one per slot, each holding one loaded frame; after any switch
	/// only one of them is enabled.
	/// </summary>
	public SpriteRenderer[]  _spriteRender; //레퍼런스.

	/// <summary>
	/// Default set, used for any type outside 1 to 7; every path array lists nine Resources paths
	/// in slot order.
	/// </summary>
	string []_strAnimationFileName={"img/1.hero/walk/sprite_hero_walk01",
														"img/1.hero/walk/sprite_hero_walk02",
														"img/1.hero/walk/sprite_hero_walk03",
														"img/1.hero/walk/sprite_hero_walk04",
														"img/1.hero/Attack/sprite_hero_ready01",
														"img/1.hero/Attack/sprite_hero_Lattk01",
														"img/1.hero/Attack/sprite_hero_Lattk02",
														"img/1.hero/Attack/sprite_hero_Rattk01",
														"img/1.hero/Attack/sprite_hero_Rattk02"};


	/// <summary>
	/// Costume set for type 1; the arrays below serve types 2 through 7 in the order they are
	/// declared.
	/// </summary>
	string []_strAnimationFileNamegoku={"img/8.costume/1.goku/sprite_costume_goku_run01",
														"img/8.costume/1.goku/sprite_costume_goku_run02",
														"img/8.costume/1.goku/sprite_costume_goku_run03",
														"img/8.costume/1.goku/sprite_costume_goku_run04",
														"img/8.costume/1.goku/attack/sprite_costume_goku_ready",
														"img/8.costume/1.goku/attack/sprite_costume_goku_LAtt01",
														"img/8.costume/1.goku/attack/sprite_costume_goku_LAtt02",
														"img/8.costume/1.goku/attack/sprite_costume_goku_RAtt01",
														"img/8.costume/1.goku/attack/sprite_costume_goku_RAtt02"};
	

	string []_strAnimationFileNameSpider={"img/8.costume/2.spider/sprite_costume_spiderman_run01",
														"img/8.costume/2.spider/sprite_costume_spiderman_run02",
														"img/8.costume/2.spider/sprite_costume_spiderman_run03",
														"img/8.costume/2.spider/sprite_costume_spiderman_run04",
														"img/8.costume/2.spider/attack/sprite_costume_spiderman_ready",
														"img/8.costume/2.spider/attack/sprite_costume_spiderman_LAtt01",
														"img/8.costume/2.spider/attack/sprite_costume_spiderman_LAtt02",
														"img/8.costume/2.spider/attack/sprite_costume_spiderman_RAtt01",
														"img/8.costume/2.spider/attack/sprite_costume_spiderman_RAtt02"};
	string []_strAnimationFileNameUltra={"img/8.costume/3.ultra/sprite_costume_ultra_run01",
														"img/8.costume/3.ultra/sprite_costume_ultra_run02",
														"img/8.costume/3.ultra/sprite_costume_ultra_run03",
														"img/8.costume/3.ultra/sprite_costume_ultra_run04",
														"img/8.costume/3.ultra/attack/sprite_costume_ultra_ready",
														"img/8.costume/3.ultra/attack/sprite_costume_ultra_LAtt01",
														"img/8.costume/3.ultra/attack/sprite_costume_ultra_LAtt02",
														"img/8.costume/3.ultra/attack/sprite_costume_ultra_RAtt01",
														"img/8.costume/3.ultra/attack/sprite_costume_ultra_RAtt02"};

	string []_strAnimationFileNameSuper={"img/8.costume/4.superman/sprite_costume_superman_run01",
														"img/8.costume/4.superman/sprite_costume_superman_run02",
														"img/8.costume/4.superman/sprite_costume_superman_run03",
														"img/8.costume/4.superman/sprite_costume_superman_run04",
														"img/8.costume/4.superman/attack/sprite_costume_superman_ready",
														"img/8.costume/4.superman/attack/sprite_costume_superman_LAtt01",
														"img/8.costume/4.superman/attack/sprite_costume_superman_LAtt02",
														"img/8.costume/4.superman/attack/sprite_costume_superman_RAtt01",
														"img/8.costume/4.superman/attack/sprite_costume_superman_RAtt02"};

	string []_strAnimationFileNameSales={"img/8.costume/5.salesman/sprite_costume_salesman_run01",
														"img/8.costume/5.salesman/sprite_costume_salesman_run02",
														"img/8.costume/5.salesman/sprite_costume_salesman_run03",
														"img/8.costume/5.salesman/sprite_costume_salesman_run04",
														"img/8.costume/5.salesman/attack/sprite_costume_salesman_ready",
														"img/8.costume/5.salesman/attack/sprite_costume_salesman_LAtt01",
														"img/8.costume/5.salesman/attack/sprite_costume_salesman_LAtt02",
														"img/8.costume/5.salesman/attack/sprite_costume_salesman_RAtt01",
														"img/8.costume/5.salesman/attack/sprite_costume_salesman_RAtt02"};
	
	string []_strAnimationFileNameLee={"img/8.costume/6.Lee/sprite_costume_lee_run01",
														"img/8.costume/6.Lee/sprite_costume_lee_run02",
														"img/8.costume/6.Lee/sprite_costume_lee_run03",
														"img/8.costume/6.Lee/sprite_costume_lee_run04",
														"img/8.costume/6.Lee/attack/sprite_costume_lee_ready",
														"img/8.costume/6.Lee/attack/sprite_costume_lee_LAtt01",
														"img/8.costume/6.Lee/attack/sprite_costume_lee_LAtt02",
														"img/8.costume/6.Lee/attack/sprite_costume_lee_RAtt01",
														"img/8.costume/6.Lee/attack/sprite_costume_lee_RAtt02"};
	
	string []_strAnimationFileNamePower={"img/8.costume/7.power/sprite_costume_power_run01",
														"img/8.costume/7.power/sprite_costume_power_run02",
														"img/8.costume/7.power/sprite_costume_power_run03",
														"img/8.costume/7.power/sprite_costume_power_run04",
														"img/8.costume/7.power/attack/sprite_costume_power_ready",
														"img/8.costume/7.power/attack/sprite_costume_power_LAtt01",
														"img/8.costume/7.power/attack/sprite_costume_power_LAtt02",
														"img/8.costume/7.power/attack/sprite_costume_power_RAtt01",
														"img/8.costume/7.power/attack/sprite_costume_power_RAtt02"};
	


	/// <summary>
	/// For each slot, picks the array matching iType, loads that path as a Sprite with
	/// Resources.Load and hides the renderer; for example iType 3 loads the third costume array,
	/// while 0, -1 or 9 load the default set.
	/// </summary>
	public void SetAnimationFiles(int iType) {
		for(int i=0; i<9; i++) {

			if(iType==1) _spriteRender[i].sprite = (Sprite)Resources.Load(_strAnimationFileNamegoku[i],typeof(Sprite));
			else if(iType==2) _spriteRender[i].sprite = (Sprite)Resources.Load(_strAnimationFileNameSpider[i],typeof(Sprite));
			else if(iType==3) _spriteRender[i].sprite = (Sprite)Resources.Load(_strAnimationFileNameUltra[i],typeof(Sprite));
			else if(iType==4) _spriteRender[i].sprite = (Sprite)Resources.Load(_strAnimationFileNameSuper[i],typeof(Sprite));
			else if(iType==5) _spriteRender[i].sprite = (Sprite)Resources.Load(_strAnimationFileNameSales[i],typeof(Sprite));
			else if(iType==6) _spriteRender[i].sprite = (Sprite)Resources.Load(_strAnimationFileNameLee[i],typeof(Sprite));
			else if(iType==7) _spriteRender[i].sprite = (Sprite)Resources.Load(_strAnimationFileNamePower[i],typeof(Sprite));

			else _spriteRender[i].sprite = (Sprite)Resources.Load(_strAnimationFileName[i],typeof(Sprite));

			// Everything is hidden during the reload so that only the ready frame is left showing
			// afterwards.
			_spriteRender[i].enabled = false;
		}
		_spriteRender[(int)eHeroAniIndex.eHeroIndexReady].enabled = true;
	}
	//애니메이션중에꺼줌.
	public void SetAnimationDisAble(int iEnable) {
		// Runs before the switch so that a type change picked up by Update reloads the sprites
		// before the new frame appears.
		GetOPMTypeState();

		for(int i=0; i<9; i++) _spriteRender[i].enabled = false;
		// iEnable must be 0 to 8, or the array index throws.
		_spriteRender[iEnable].enabled = true;
	}
	//타입 결정.
	public void SetOPMType(int itype) { _iOPMtype = itype;}

	void Start () {

	}
	
	/// <summary>
	/// Needs a UserInfo instance whose avatar carries OnePushMan. Showing the ready frame here also
	/// performs the first sprite load, from the default set.
	/// </summary>
	void Awake () {
		GameObject go = UserInfo.GetInstance().GetUserAvatar();
		
		_opm = go.GetComponent<OnePushMan>();

		SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexReady);//준비상태.
	}

	void Update () {
		// Overwrites whatever SetOPMType stored, every frame. The sprites are only reloaded at the
		// next SetAnimationDisAble call, not here.
		_iOPMtype = UserInfo.GetInstance()._iOPMType;
	}

	
	void OnTriggerEnter2D(Collider2D other) {
		// Only Minion-tagged colliders count. The MinionObject of the one entered last is the one
		// stored.
		if(other.tag=="Minion") {
			_opm.isTriggerEnemy = true;
			GameObject go = other.gameObject;
			_opm.minion = go.GetComponent<MinionObject>();
		}
	}
	
	void OnTriggerExit2D(Collider2D other) {
		// Leaving any Minion-tagged collider clears both fields.
		if(other.tag=="Minion") {
			_opm.isTriggerEnemy = false;
			_opm.minion = null;
		}
	}
	//현재 opm이랑 값이 다른지 샤용. 다르면 해당 애니메이션 로딩.
	bool GetOPMTypeState() {
		// Returns false after reloading for a new type and true when the loaded set already
		// matches.
		if(_iOPMOldtype != _iOPMtype) {
			_iOPMOldtype = _iOPMtype;
			SetAnimationFiles(_iOPMtype);
			return false;
		}

		return true;
	}

	public void OnStartReadyAnimation() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexReady);}
	public void OnFinishReadyAnimation() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexReady);}

	/// <summary>
	/// Each attack runs through four steps: step 1 shows ready, step 2 the first swing frame, and
	/// steps 3 and 4 both hold the second swing frame.
	/// </summary>
	public void OnStartgLeftAttackAnimation1() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexReady);}
	
	public void OnStartgLeftAttackAnimation2() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexLAtt0);}
	public void OnStartgLeftAttackAnimation3() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexLAtt1);}
	public void OnStartgLeftAttackAnimation4() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexLAtt1);}

	public void OnStartgRightAttackAnimation1() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexReady);}
	public void OnStartgRightAttackAnimation2() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexLRtt0);}
	public void OnStartgRightAttackAnimation3() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexLRtt1);}
	public void OnStartgRightAttackAnimation4() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexLRtt1);}
	
	
	/// <summary>
	/// Six walk calls show slots 0, 1, 2, 3, 2, 1, bouncing back and forth across the four walk
	/// frames.
	/// </summary>
	public void OnPlayWalk1() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexWalk0);}
	public void OnPlayWalk2() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexWalk1);}
	public void OnPlayWalk3() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexWalk2);}
	public void OnPlayWalk4() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexWalk3);}
	public void OnPlayWalk5() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexWalk2);}
	public void OnPlayWalk6() { SetAnimationDisAble((int)eHeroAniIndex.eHeroIndexWalk1);}
}
