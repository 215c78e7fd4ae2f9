/*
 * Drives one enemy on the field. SetMinionInfo picks its sprite, health, coin and medal reward
 * from the player's stage and step in UserInfo. FixedUpdate walks it left toward the hero and
 * updates its health bar, and SetMinionDamage applies each hit. On the killing hit it pays out
 * through OnePushMan, advances the step and stage counters, and flags the minion as dead;
 * FixedUpdate then lerps it away until FlyAway destroys it. Sprite frames are loaded by appending
 * "2" to the stored resource path for the hit frame and "1" to restore it.
 */
using UnityEngine;
using System.Collections;

public class MinionObject : MonoBehaviour {
	private UserInfo _userInfo;
	private OnePushMan _OPM;
	private float fJump;
	private float yPosition;

	public UnityEngine.UI.Slider sliderVital;
	public GameObject hitEffect;			// HitEffect 파티클
	public SpriteRenderer spriteBody;		// 몸체

	/// <summary>
	/// Current health. It is unsigned, so SetMinionDamage clamps it to zero rather than letting it
	/// go negative, and zero means dead.
	/// </summary>
	public ulong fVital=100;
	/// <summary>
	/// Health at spawn, used as the denominator for the slider percentage. SetMinionInfo sets it
	/// equal to fVital.
	/// </summary>
	public ulong fVitalMax=100;
	private string _strMinionName;			// 몹 이름
	
	// 몹 이동용	
	private Vector3 _vecBase;
	/// <summary>
	/// Start and end points of the death flight. _vecBase is taken on every hit; _vecTarget is set
	/// only on the killing hit.
	/// </summary>
	private Vector3 _vecTarget;
	/// <summary>
	/// Set to 1 by the killing hit. From then on FixedUpdate runs only the flight lerp.
	/// </summary>
	private int _iDead=0;
	/// <summary>
	/// Lerp parameter for the flight, accumulated in FixedUpdate. Vector3.Lerp clamps it at 1.
	/// </summary>
	private float _fTime;
	/// <summary>
	/// Set by SetMinionInfo for nonzero multiples of 10, except step 10 outside stage 0. A kill
	/// then spawns the BossDead prefab.
	/// </summary>
	private int _iBossMinion=0;  // 보스포인트인지 체크용
	
	// Sound 관련
	[Header("sound")]
	public AudioSource _audioSource;
	/// <summary>
	/// Hit sounds. Indices 0 and 1 are chosen normally and 2 and 3 in fever mode, so at least four
	/// clips are needed.
	/// </summary>
	public AudioClip[] _clipArray;
	
	/// <summary>
	/// Coin paid on death. SetMinionInfo sets it, and the kill raises it by 30 percent while
	/// _playerItemEnable[5] is 1.
	/// </summary>
	private double minionCoin = 10;			// 몹 잡았을시 얻는 코인양
	/// <summary>
	/// Added to playerBout on the kill: 1 for a normal minion, 4 for a mid-boss, 10 for the
	/// step-100 boss, plus the stage number.
	/// </summary>
	private int _iLevel = 1;				// 몹 도전 능력
	private int _iMinionMedal=0;			// 몹이 주는 메달양
	
	private int[] _enemyVitalStartStage = {80,400,1400,3200,5500,15000,40000,80000,120000,180000,320000,550000,1000000};
	/// <summary>
	/// Upper bounds for the random coin bonus factor in SetMinionInfo, indexed by playerStep/10,
	/// which is 0 to 10 for steps up to 100.
	/// </summary>
	private float[] _enemyVitalStartStep = {1, 1.2f, 1.4f, 1.4f, 1.5f, 4, 1.8f, 2, 2.5f, 3, 10};
	/// <summary>
	/// Base coin per stage, 31 entries; stages above 30 use the last one. Both Start and
	/// SetMinionCoinArray fill it, so SetMinionInfo finds it filled even if it runs before Start.
	/// </summary>
	private int[] _enemyCoinArray = new int[31];
	private string[] _strEnemyName = {"Dr. 외계인", "뇌쪽쪽이", "눈사탕 외계인", "먹보 외계인", "박테리안", "미확인 비행물체", "빅 베어", "당근이고마",
	                         	"어디서본 유령", "마이키 NO9", "난독증 마녀", "히드라 헤드", "겁먹은 마왕", "해수킹왕짱", "늪지대 멀록", "전설의 오거",
	                         	"검사해골뼈", "쉐킷버거킹", "떵덩어리", "한입닭다리", "피자신발", "강해보이는 물고기", "슬램덩크 도넛", "어제 먹다남은 핫도그"};

	/// <summary>
	/// Also refreshes the UserInfo and OnePushMan references before filling the table with the same
	/// values as Start.
	/// </summary>
	void SetMinionCoinArray()
	{
		_userInfo = UserInfo.GetInstance();
		_OPM = _userInfo.GetComponent<OnePushMan>();

		// 기본 몹 배열 초기화
		_enemyCoinArray[0] = 80; 		// Dr.외계인
		_enemyCoinArray[1] = 140; 		// 뇌쪽쪽이
		_enemyCoinArray[2] = 200; 		// 눈사탕
		_enemyCoinArray[3] = 350; 		// 먹보외계인
		_enemyCoinArray[4] = 600; 		// 박테리안
		_enemyCoinArray[5] = 1000; 		// 비행물체
		_enemyCoinArray[6] = 3000; 		// 빅베어
		_enemyCoinArray[7] = 5500; 		// 당근
		_enemyCoinArray[8] = 7000;  	// 유령
		_enemyCoinArray[9] = 9500;		// 마이키
		_enemyCoinArray[10] = 12000;	// 난독증마녀
		_enemyCoinArray[11] = 15000;	// 히드라
		_enemyCoinArray[12] = 20000;	// 겁먹은마왕
		_enemyCoinArray[13] = 27000;	// 해수킹
		_enemyCoinArray[14] = 30000;	// 늪지대멀록
		_enemyCoinArray[15] = 40000;	// 전설의오거
		_enemyCoinArray[16] = 58500;	// 검사해골뼈
		_enemyCoinArray[17] = 82000;	// 쉐킷버거킹
		_enemyCoinArray[18] = 100000;	// 떵덩어리
		_enemyCoinArray[19] = 250000;	// 한입닭다리
		_enemyCoinArray[20] = 300000;	// 피자신발
		_enemyCoinArray[21] = 400000;	// 강해보이는 물고기
		_enemyCoinArray[22] = 550000;	// 슬램덩크도넛
		_enemyCoinArray[23] = 600000;	// 어제 먹다남은 핫도그
		_enemyCoinArray[24] = 700000;	// 100Mini
		_enemyCoinArray[25] = 732000;	// 100Cobolt
		_enemyCoinArray[26] = 750000;	// 100Eyeflower
		_enemyCoinArray[27] = 780000;	// 100Greenspaceman
		_enemyCoinArray[28] = 800000;	// 100Invasion
		_enemyCoinArray[29] = 900000;	// 100UFO
		_enemyCoinArray[30] = 1012000;	// 101infinite
	}

	/// <summary>
	/// Sets the same references and coin table as SetMinionCoinArray.
	/// </summary>
	void Start () {
		_userInfo = UserInfo.GetInstance();
		_OPM = _userInfo.GetComponent<OnePushMan>();
	
		// 기본 몹 배열 초기화
		_enemyCoinArray[0] = 80;			// Dr.외계인	
		_enemyCoinArray[1] = 140;			// 뇌쪽쪽이	
		_enemyCoinArray[2] = 200;			// 눈사탕	
		_enemyCoinArray[3] = 350;			// 먹보외계인	
		_enemyCoinArray[4] = 600;			// 박테리안	
		_enemyCoinArray[5] = 1000;		// 비행물체	
		_enemyCoinArray[6] = 3000;		// 빅베어
		_enemyCoinArray[7] = 5500;		// 당근	
		_enemyCoinArray[8] = 7000;		// 유령	
		_enemyCoinArray[9] = 9500;		// 마이키	
		_enemyCoinArray[10] = 12000;		// 난독증마녀
		_enemyCoinArray[11] = 15000;		// 히드라	
		_enemyCoinArray[12] = 20000;		// 겁먹은마왕
		_enemyCoinArray[13] = 27000;		// 해수킹	
		_enemyCoinArray[14] = 30000;		// 늪지대멀록
		_enemyCoinArray[15] = 40000;		// 전설의오거
		_enemyCoinArray[16] = 58500;		// 검사해골뼈
		_enemyCoinArray[17] = 82000;		// 쉐킷버거킹
		_enemyCoinArray[18] = 100000;	// 떵덩어리	
		_enemyCoinArray[19] = 250000;	// 한입닭다리
		_enemyCoinArray[20] = 300000;	// 피자신발	
		_enemyCoinArray[21] = 400000;	// 강해보이는 물고기	
		_enemyCoinArray[22] = 550000;	// 슬램덩크도넛
		_enemyCoinArray[23] = 600000;	// 어제 먹다남은 핫도그
		_enemyCoinArray[24] = 700000;	// 100Mini
		_enemyCoinArray[25] = 732000;	// 100Cobolt
		_enemyCoinArray[26] = 750000;	// 100Eyeflower
		_enemyCoinArray[27] = 780000;	// 100Greenspaceman
		_enemyCoinArray[28] = 800000;	// 100Invasion
		_enemyCoinArray[29] = 900000;	// 100UFO
		_enemyCoinArray[30] = 1012000;	// 101infinite	
	}

	public void SetSound()		// 소리켜져있는지 체크해서 적용
	{
		_userInfo = UserInfo.GetInstance();
		// Mutes unless the global sound flag is exactly 1.
		if(_userInfo._iSoundEnable == 1)	_audioSource.mute = false;
		else								_audioSource.mute = true;
	}

	/// <summary>
	/// Awake runs before Start, so the mute state is applied as soon as the object exists.
	/// </summary>
	void Awake()
	{
		SetSound();
	}

	public void SetMinionCoin(ulong iCoin)	// 몹의 코인양 setter
	{
		// Narrowed to long, then stored as a double.
		minionCoin = (long)iCoin;
	}

	public double GetMinionCoin()	// 몹의 코인양 getter
	{
		return minionCoin;
	}

	IEnumerator startDamageAudio()
	{
		// The sound waits 0.2 s, the same delay RedrawMinion uses for the sprite.
		yield return new WaitForSeconds(0.2f);

		// Integer Random.Range excludes its upper bound, so this is 0 or 1; fever shifts it to 2
		// or 3.
		int iAudioIndex = Random.Range(0, 2);
		if(_userInfo._iFeaverEnable == 1)
		{
			iAudioIndex+=2;
		}
		_audioSource.PlayOneShot(_clipArray[iAudioIndex]);
	}

	/// <summary>
	/// Applies one hit: rolls a critical, subtracts the damage from health, spawns a floating
	/// number and swaps to the hit frame. On the killing hit it also runs all death bookkeeping.
	/// Hits on a minion already at zero health return at once.
	/// </summary>
	public void SetMinionDamage(double ai_fDamage,int iSkill=0) 		// 주인공공격
	{	
		if(fVital <= 0) return;				// 죽은몹이면 return

		ulong fDamage = (ulong)ai_fDamage;	// damage = 모험가의 공격력 Sender
		if(null == _userInfo)	_userInfo = UserInfo.GetInstance();
		if(null == _OPM)	_OPM = _userInfo.GetComponent<OnePushMan>();

		// Saved on every hit. The value from the killing hit is where the death flight starts.
		_vecBase = transform.localPosition; // 처음 위치값 저장
		StartCoroutine("startDamageAudio");

		// 크리티컬 체크
		double iRandId = Random.Range(0, 100);
		double iCri = 0;
		// The roll is an integer from 0 to 99, so a critical percentage of 30 passes for 30 of the
		// 100 values. A critical adds CriticalDamage percent of the base: 200 damage at 150 gives
		// 200 + 300 = 500.
		if (iRandId < _userInfo.GetCriticalPercentage())
		{
			double iCriticalDamage = _userInfo.GetCriticalDamage();
			double fChangeCri = (fDamage * (iCriticalDamage / 100));
			fDamage += (ulong)fChangeCri;
			iCri = 1;
		}

		// Capped so the later cast to long for the damage text stays in range.
		if (fDamage > long.MaxValue)
		{
			fDamage = long.MaxValue;
		}

		// Vital
		if (fDamage > fVital)
		{
			// Unsigned subtraction would wrap around, so overkill sets health to zero directly.
			fVital = 0;
		}
		else
		{
			fVital = (fVital - fDamage);
		}

		if(fVital < 0) 		fVital = 0;				// LessThan 0면 자름
		
		// Clones the damage-text template held by UserInfo and hands it the game-view object.
		GameObject goDamageText = (GameObject)Instantiate(_userInfo._goDamageText);
		goDamageText.SetActive(true);
		goDamageText.GetComponent<FloatingText>()._go = _userInfo._goGameViewRef;
		// Type 1 marks criticals and skill hits; DrawCoinReward uses type 2 for coin.
		int iDamageType = 0;
		if(iCri == 1)
		{
			iDamageType = 1;
		}
		else if(iSkill == 1)
		{
			iDamageType = 1;
		}
		goDamageText.GetComponent<FloatingText>().SetDisplayDamage((long)fDamage,iDamageType);

		if( iSkill==1 || iCri == 1)			
		{
			// Only sets the shared flag; nothing in this class resets it to 0.
			_userInfo._iCri = 1;	// 크리트면 1로
		}

		if(fVital <= 0)
		{
			// The coin text appears after 0.2 s, so it shows minionCoin after the item bonus
			// applied further down in this same call.
			StartCoroutine("DrawCoinReward");

			if(_iMinionMedal > 0)
				StartCoroutine("DrawMedalReward");
		}

		// 스프라이트 #2로 그려줘
		spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"2",typeof(Sprite));
		// Puts back frame "1" after 0.2 s.
		StartCoroutine("RedrawMinion");			// 0.2초 뒤에 다시 그려

		// 도착위치 지정, 사라지는지 체크
		if(fVital<=0)
		{
			// Random.Range(3,8) gives 3 to 7, so the end height is 30 to 70, with the end x 30 to
			// the right of the current position.
			int iRandY = Random.Range(3,8);	// 화면의 가운데
			_vecTarget = new Vector3(transform.localPosition.x+30, 
			                         iRandY*10, 
			                         transform.localPosition.z);	// 도착위치
			_iDead = 1;
			// The object is destroyed 0.5 s later. At the normal rate of 0.5 per second the lerp
			// gets about a quarter of the way, or half in fever.
			StartCoroutine("FlyAway", 0.5f);
			// Uses the _iLevel that SetMinionInfo set when this minion spawned.
			_userInfo.playerBout = _userInfo.playerBout + _iLevel;			// 총 지난 스텝 수치 증가
			if(_userInfo._playerItemEnable[5] ==1)	// 아이템사용중이면 코인우닷
			{
				minionCoin = minionCoin + (minionCoin *0.3);
			}

			// The tutorial step-10 kill pays one medal and advances the medal story. SetMinionInfo
			// already set the same value, so the medal effect above was also started.
			if(_userInfo.playerStep==10 && _userInfo.playerStage==0)
			{
				_iMinionMedal = 1;
				_userInfo.procMedalStory();	// 메달호감도 1
			}

			// Both calls run on every kill; the medal amount may be 0.
			_OPM.addHeroCoin(minionCoin);				// NGUI코인 증가
			_OPM.addHeroMedal(_iMinionMedal);			// 메달 증가

			// 레이팅체크 50 스텝
			if (_userInfo.playerStep == 50)
			{
				// Two of the three outcomes open a popup: the rating popup first, otherwise
				// _goFBPopup if its state is still 0.
				int iRandRating = Random.Range(0, 3);
				if (iRandRating != 0)
				{
					if (_userInfo._iRatingState == 0)
						_userInfo._goRatingPopup.SetActive(true);
					else if (_userInfo._iFBState == 0)
						_userInfo._goFBPopup.SetActive(true);
				}
			}

			// 구글 게임 리더보드 점수 보고
			if( _iLevel > 1 && UserInfo.GetInstance()._goGoogle.GetComponent<googlePlayManager>().GetAuthentication())
			{
				// Reports stage+1 as the score only when signed in and _iLevel is above 1, which
				// holds for bosses and for any minion past stage 0.
				_userInfo._goGoogle.GetComponent<googlePlayManager>().ReportScore( (_userInfo.playerStage+1),"YOUR_LEADERBOARD_ID");
			}
		
			// 보스몹 체크
			if(_iBossMinion == 1)
			{
				GameObject goBossDead = (GameObject) Instantiate(Resources.Load("Prefebs/BossDead"));
				goBossDead.GetComponent<BossDeadScript>().SetRun();
			}

			// 스토리 마지막 체크
			if(_userInfo.playerStep == 100 && _userInfo.playerStage == 0)
			{
				// Marks the story as defeated at the end of stage 0.
				_userInfo._iDefeatStory = 1;
				
				// google 리더보드 보고
				if(UserInfo.GetInstance()._goGoogle.GetComponent<googlePlayManager>().GetAuthentication())
				{
					_userInfo._goGoogle.GetComponent<googlePlayManager>().ReportProgress("YOUR_ACHIEVEMENT_ID");
				}
			}
			
			// 보스몹 10 20 30 ~ 90 단위 체크
			// 보너스 체력 체크
			if(_userInfo.playerStep % 10 == 0 && _userInfo.playerStep != 0 )
			{
				// playerStep still holds the step just beaten, so this runs for the bosses at 10,
				// 20 ... 100. The step-100 kill also requests a background change.
				if(_userInfo.playerStep == 100)
					_OPM._iNeedChangeBG = 1;

				_userInfo.SetReDash();				// 보너스 대쉬
				_userInfo.SetTimeSlow();				// 보너스 슬로우
			}

			// Steps run 1 to 100. Beating step 100 resets the step to 1 and moves to the next
			// stage; this code never sets the step back to 0.
			if(_userInfo.playerStep < 100)
			{
				_userInfo.playerStep++;						// 단계 증가
			}
			else
			{

				_userInfo.playerStep = 1; 					// 단계 초기화
				_userInfo.playerStage++;					// 스테이지 증가

			}

		}
	}

	IEnumerator RedrawMinion()			// 0.2초 뒤에 #1로 그려주는 함수
	{
		yield return new WaitForSeconds(0.2f);
		spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
	}

	void FixedUpdate () {
		// Global pause: nothing moves, including the death flight.
		if(_userInfo._stopUpdate == 1)			// 스탑된 상태면 리턴
			return;

		// 죽었을 때 날아가는 함수
		if(_iDead==1)
		{
			// During the death flight _fTime grows by 0.5 per second, or 1 in fever.
			float timeControll = 0.5f;
			if(_userInfo._iFeaverEnable==1)
				timeControll = 1;
			_fTime+=Time.deltaTime*timeControll;
			gameObject.transform.localPosition = Vector3.Lerp(_vecBase,_vecTarget,_fTime);

			return;
		}
		
		if(_userInfo._iStoryShow == 1)	// 스토리챕터 보여지고있는 중이면 리턴
			return;
		
		// Walks left 10 units per second, or 40 in fever. It stops at x 5.4 and while OnePushMan
		// reports contact with the enemy.
		float fMinionRunSpeed = 10f;		// 몹 기본 이동 속도
		if(_userInfo._iFeaverEnable == 1) 	fMinionRunSpeed = 40;

		if(_OPM.isTriggerEnemy == false)	// 트리거 충돌시 멈춤
		{
			if(transform.localPosition.x > 5.4f)
				transform.localPosition = new Vector3(transform.localPosition.x - (fMinionRunSpeed * Time.deltaTime ) ,
			                                          transform.localPosition.y ,
			                                          transform.localPosition.z);
		}

		// Percent of max health from 0 to 100, computed in double so large ulong values keep their
		// ratio.
		if(sliderVital)				// 체력바 UI 있으면 체력치 실시간 출력
			sliderVital.value = (float)(((double)fVital / fVitalMax)*100);

		// Despawns a minion that falls 70 units behind the hero's sprite.
		if(transform.localPosition.x < _OPM._playerSprite.transform.localPosition.x-70)	// 캐릭터보다 -70 뒤(왼쪽)으로 가면 destory
		{
			DestroyObject(gameObject);
		}
	}

	IEnumerator FlyAway(float fTime)			// 누우면 가버려~
	{
		yield return new WaitForSeconds(fTime);
		Debug.Log("Destroy minion!");
		DestroyObject(gameObject);				// 죽으면 부숴버려
	}

	void initMinion()	// 배열 초기화
	{
		// Makes sure the references exist before the coin table is filled.
		if(null == _userInfo)	_userInfo = UserInfo.GetInstance();
		if(null == _OPM)	_OPM = _userInfo.GetComponent<OnePushMan>();

		SetMinionCoinArray();
	}
	
	/// <summary>
	/// Configures a freshly spawned minion from the current playerStage and playerStep. It must run
	/// before any hit, since it sets the sprite path, health, max health, coin and medal.
	/// </summary>
	public void SetMinionInfo()		// 몹 이름, 체력, 코인 gogo
	{
		initMinion();

		// Gives 0 to 23, one per case below; the same index picks name string 215 to 238.
		int iRandEnemy = Random.Range(0,24);
		switch(iRandEnemy)		// 랜덤함수로 몹 이름 변경
		{
		case 0:	// 외계인
			_strMinionName = "img/2.enemy/Alien/sprite_enemy_AlienMini0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 1:
			_strMinionName = "img/2.enemy/Alien/sprite_enemy_cobolt0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 2:
			_strMinionName = "img/2.enemy/Alien/sprite_enemy_eyeflower0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 3:
			_strMinionName = "img/2.enemy/Alien/sprite_enemy_Greenspaceman0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 4:
			_strMinionName = "img/2.enemy/Alien/sprite_enemy_invasion0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 5:
			_strMinionName = "img/2.enemy/Alien/sprite_enemy_UFO0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 6:
			_strMinionName = "img/2.enemy/Animal/sprite_enemy_DogFighter0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 7:
			_strMinionName = "img/2.enemy/Animal/sprite_enemy_horse0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 8:
			_strMinionName = "img/2.enemy/Devil(monster)/sprite_enemy_casper0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 9:
			_strMinionName = "img/2.enemy/Devil(monster)/sprite_enemy_frankenstein0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 10:
			_strMinionName = "img/2.enemy/Devil(monster)/sprite_enemy_witch0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 11:
			_strMinionName = "img/2.enemy/Fantasy(RPG)/sprite_enemy_beholder0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 12:
			_strMinionName = "img/2.enemy/Fantasy(RPG)/sprite_enemy_DarkKnight0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 13:
			_strMinionName = "img/2.enemy/Fantasy(RPG)/sprite_enemy_lizzardman0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 14:
			_strMinionName = "img/2.enemy/Fantasy(RPG)/sprite_enemy_murlok0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 15:
			_strMinionName = "img/2.enemy/Fantasy(RPG)/sprite_enemy_ogre0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 16:
			_strMinionName = "img/2.enemy/Fantasy(RPG)/sprite_enemy_skeleton0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 17:
			_strMinionName = "img/2.enemy/Food/sprite_enemy_burgerman0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 18:
			_strMinionName = "img/2.enemy/Food/sprite_enemy_ddung0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 19:
			_strMinionName = "img/2.enemy/Food/sprite_enemy_chicken0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 20:
			_strMinionName = "img/2.enemy/Food/sprite_enemy_pizza0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 21:
			_strMinionName = "img/2.enemy/Animal/sprite_enemy_BoxerShark0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 22:
			_strMinionName = "img/2.enemy/Food/sprite_enemy_donut0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		case 23:
			_strMinionName = "img/2.enemy/Food/sprite_enemy_hotdog0";
			spriteBody.sprite = (Sprite)Resources.Load(_strMinionName+"1",typeof(Sprite));
			break;
		default:
			break;
		}
		_OPM._labelEnemyName.text = UserInfo.GetInstance().GetStringWithID(215 + iRandEnemy);
		

		int iStage = _userInfo.playerStage;
		_iLevel=1;
		int iMinionCoinRand=1;
		// Vital 체력 설정
		int iNowStep = _userInfo.playerStep/10;
		// The health level rises by 1 every 10 steps and by 8 per stage, starting at 1. For stage
		// 0, step 25: 2 + 0 + 1 = 3.
		iNowStep += _userInfo.playerStage*8 + 1;
		// Health is 10.5 times 1.132134 to the level (capped at 130), plus 1.06 to the part of the
		// level above 130. Level 3 gives 10.5 * 1.451 + 1, about 16.2, truncated to 16.
		fVital = (ulong)(10.5f * Mathf.Pow(1.132134f, Mathf.Min(iNowStep, 130)) + Mathf.Pow(1.06f,Mathf.Max(iNowStep-130,0)));
		
		if(_userInfo.playerStep==0)	// 처음
		{

		}
		else if(_userInfo.playerStep == 100)	// 보스몹
		{
			// Step-100 boss: 8x health, level 10 and a coin multiplier of 5 or 6.
			fVital = fVital * 8;
			_iLevel=10;
			iMinionCoinRand = Random.Range(5,7);
		}
		else if(_userInfo.playerStep % 10 == 0)			// 중간보스
		{
			// Mid-boss at other multiples of 10: 5x health and level 4. The integer
			// Random.Range(2,3) always yields 2.
			fVital = fVital * 5;
			_iLevel=4;
			iMinionCoinRand = Random.Range(2,3);
		}

		_iLevel += _userInfo.playerStage;							// 스테이지 갈수록 도전 레벨 증가
		
		// Keeps health within long range; fVitalMax is set from fVital again below.
		if(fVital > long.MaxValue)
		{
			fVitalMax = fVital = long.MaxValue;
		}

		// Stages 0 to 30 index the table directly; higher stages reuse entry 30.
		if(iStage > 30)					// 31단계 이상일 시
		{
			minionCoin = _enemyCoinArray[30];	// 101infinite
		}
		else							// 31단계 미만일 시
		{
			minionCoin = _enemyCoinArray[iStage];
		}

		// Vital 최대 체력 저장
		fVitalMax = fVital;

		// 몹 보상금 계산
		minionCoin +=  (long)((float)minionCoin * _userInfo.playerStep * 0.01f) * Random.Range(1f, _enemyVitalStartStep[_userInfo.playerStep/10]);

		// The bonus line above adds playerStep percent of the base, truncated, times a random
		// factor from 1 up to _enemyVitalStartStep[step/10]. Stage 0, step 25: 80 + 20 * (1 to
		// 1.4) = 100 to 108. Above stage 100 the boss multiplier is skipped.
		if(_userInfo.playerStage > 100)			// 100스테이지 이상이면 
		{
		}
		else
		{
			minionCoin = minionCoin * iMinionCoinRand;
		}

		// 메달
		if(_userInfo.playerStep == 10 && _userInfo.playerStage != 0)				// 10단계에서 메달 2~5개
		{
			// Step 10 outside the tutorial stage pays 2 to 5 medals but is not flagged as a boss.
			_iMinionMedal = Random.Range(2,6);
		}
		else if(_userInfo.playerStep == 10 && _userInfo.playerStage == 0)		// 튜토리얼
		{
			_iMinionMedal = 1;
			_iBossMinion = 1;
		}
		// 중간보스
		else if(_userInfo.playerStep != 0 && _userInfo.playerStep % 10 == 0)	// 보너스 체력 10단위일 때
		{
			// Other nonzero multiples of 10, including step 100, pay one medal and spawn the boss
			// effect on death.
			_iMinionMedal = 1;
			_iBossMinion = 1;
		}
	}

	IEnumerator DrawMedalReward()			// 메달보상
	{
		yield return new WaitForSeconds(0.4f);
		
		// Spawns 0.4 s after the kill at the minion's x and y, with z set to -3.
		GameObject goMedal = (GameObject) (Instantiate(Resources.Load("Prefebs/MedalEffect")));
		goMedal.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,
		                                              gameObject.transform.localPosition.y,
		                                              -3);
	}

	/// <summary>
	/// Shows the coin amount as text type 2, cloned from the same template as the damage numbers.
	/// </summary>
	IEnumerator DrawCoinReward()
	{
		yield return new WaitForSeconds(0.2f);

		GameObject goTxt = (GameObject) Instantiate(_userInfo._goDamageText);
		goTxt.SetActive(true);
		goTxt.GetComponent<FloatingText>()._go = _userInfo._goGameViewRef;
		
		// 코인보상 획득
		goTxt.GetComponent<FloatingText>().SetDisplayDamage((long)minionCoin,2);
	}
}
