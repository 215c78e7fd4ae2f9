/*
 * Drives the player character on every physics step: it advances skill cooldowns, spawns a touch
 * effect on a tap, and either runs the sprite toward x = 0 or attacks the current minion on a
 * timer, then mirrors the minion's vitality in the UI. Attacks and skills follow the same pattern:
 * play an animation, start staggered DrawDamageEffect coroutines, then apply the damage a little
 * later through AttackEnemy or SkillAttackEnemy so that the hit lands together with the effect.
 * Game state such as levels, fever, items and pause flags is read from the UserInfo singleton
 * fetched in Awake, so Awake must run before FixedUpdate or any button handler.
 */
using UnityEngine;
using System.Collections;

public class OnePushMan : MonoBehaviour {

    private UserInfo _userInfo;

    public GameObject _playerSprite;
    public GameObject _playerSpriteBG1;
    public GameObject _playerSpriteBG2;


    /// <summary>
    /// Animator on the player sprite; FixedUpdate toggles its IsRun flag, and OnProcAttack plays
    /// the two attack states on it directly.
    /// </summary>
    private Animator anim;
    public int iAttacking;

    public GameObject[] popupItems;

    /// <summary>
    /// When true, FixedUpdate stops moving the sprite and attacks each time the cooldown passes;
    /// when false, the sprite runs and no automatic attack happens.
    /// </summary>
    public bool isTriggerEnemy;

    /// <summary>
    /// Target of every attack and skill; when null, the enemy UI is hidden, skills are refused, and
    /// delayed damage coroutines do nothing.
    /// </summary>
    public MinionObject minion;

    /// <summary>
    /// Seconds since the last attack; FixedUpdate adds to it each step and OnProcAttack resets it
    /// to 0.
    /// </summary>
    public float fPlayerAttackCoolTime;

    public float fPlayerRunCoolTime;


    public GameObject sliderVital;
    public GameObject mionthumb;

    public UILabel _labelVital;
    public UILabel _labelEnemyName;

    public GameObject _goSkill;
    private Animator _animSkill;
    public SpriteRenderer _spriteDust;

    public GameObject _goConvManager;
    private ConvManager _convManager;

    public int _iNeedChangeBG;
    //스킬관련.
    public float[] _fPlayerSkillCurTime = new float[10];        //몬스터를 잡고  얼마나경과했는지...
    public float[] _fPlayerSkillCoolTime = new float[10];      //기술 쿨타임.

    public float[] _fPlayerSkillMult = new float[10];      //데미지 배율.
    public float[] _fPlayerSkillPower = new float[10];      //추가 데미지
    public float[] _fPlayerSkillUpgrade = new float[10];      //업그레이드 값.

    /// <summary>
    /// Holds 1 when skill i has waited its full cooldown and 0 otherwise; ProcPlayerSkillFunc
    /// rewrites it on every step.
    /// </summary>
    public int[] _iPlayerReadyToSkill = new int[10];

    /// <summary>
    /// Fills the fixed tables for skills 0 to 9: cooldown seconds, a multiplier, base power as a
    /// percentage of player attack, and the percentage added per skill level above 1. GetWaitTime
    /// and GetSkillPower combine these with UserInfo levels.
    /// </summary>
    private void SetPlayerBaseSkillTime()
    {
        _fPlayerSkillCoolTime[0] = 5.0f;
        _fPlayerSkillCoolTime[1] = 7.0f;
        _fPlayerSkillCoolTime[2] = 10.0f;
        _fPlayerSkillCoolTime[3] = 11.0f;
        _fPlayerSkillCoolTime[4] = 13.0f;
        _fPlayerSkillCoolTime[5] = 15.0f;
        _fPlayerSkillCoolTime[6] = 18.0f;
        _fPlayerSkillCoolTime[7] = 20.0f;
        _fPlayerSkillCoolTime[8] = 25.0f;
        _fPlayerSkillCoolTime[9] = 30.0f;


        _fPlayerSkillMult[0] = 0.2f;
        _fPlayerSkillMult[1] = 0.3f;
        _fPlayerSkillMult[2] = 0.5f;
        _fPlayerSkillMult[3] = 0.6f;
        _fPlayerSkillMult[4] = 0.6f;
        _fPlayerSkillMult[5] = 0.5f;
        _fPlayerSkillMult[6] = 0.7f;
        _fPlayerSkillMult[7] = 1.0f;
        _fPlayerSkillMult[8] = 1.0f;
        _fPlayerSkillMult[9] = 1.0f;


        _fPlayerSkillPower[0] = 10;
        _fPlayerSkillPower[1] = 30;
        _fPlayerSkillPower[2] = 50;
        _fPlayerSkillPower[3] = 80;
        _fPlayerSkillPower[4] = 100;
        _fPlayerSkillPower[5] = 200;
        _fPlayerSkillPower[6] = 250;
        _fPlayerSkillPower[7] = 300;
        _fPlayerSkillPower[8] = 500;
        _fPlayerSkillPower[9] = 700;

        _fPlayerSkillUpgrade[0] = 20;
        _fPlayerSkillUpgrade[1] = 30;
        _fPlayerSkillUpgrade[2] = 45;
        _fPlayerSkillUpgrade[3] = 70;
        _fPlayerSkillUpgrade[4] = 100;
        _fPlayerSkillUpgrade[5] = 120;
        _fPlayerSkillUpgrade[6] = 150;
        _fPlayerSkillUpgrade[7] = 220;
        _fPlayerSkillUpgrade[8] = 350;
        _fPlayerSkillUpgrade[9] = 500;

    }

    // Use this for initialization
    void Awake() {
        // Every later step relies on this singleton, so it must already exist when this Awake
        // runs.
        _userInfo = UserInfo.GetInstance();
        anim = _playerSprite.GetComponent<Animator>();
        _animSkill = _goSkill.GetComponent<Animator>();

        anim.Play("OPMRun");

        //대화 매니저 
        _convManager = _goConvManager.GetComponent<ConvManager>();


        //기본 스킬 정보 변경.
        SetPlayerBaseSkillTime();
    }

    /// <summary>
    /// Adds the elapsed time to each unlocked skill's timer and raises its ready flag once the
    /// timer passes the skill's wait time. For example, with a wait of 5, a timer at 4.99 plus 0.02
    /// becomes 5.01, which is clamped to 5 and marked ready. Because the next step pushes it past 5
    /// again, the flag stays 1 until OnPushSkillUse resets the timer. Skills at level 0 keep their
    /// timer unchanged and stay not ready.
    /// </summary>
    private void ProcPlayerSkillFunc(float fTime)
    {
        for (int i = 0; i < 10; i++)
        {
            if (_userInfo._iSkillLevel[i] > 0)
            {
                float fSkillWaitTime = GetWaitTime(i);
                _fPlayerSkillCurTime[i] += fTime;

                if (_fPlayerSkillCurTime[i] > fSkillWaitTime)
                {
                    _fPlayerSkillCurTime[i] = fSkillWaitTime;               //시간 쿨 타임 대기 시간으로 고정.
                    _iPlayerReadyToSkill[i] = 1;
                }
                else
                {
                    _iPlayerReadyToSkill[i] = 0;
                }
            }
            else
            {
                _iPlayerReadyToSkill[i] = 0;
            }
        }
    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so every timer and movement
    /// here advances by that step.
    /// </summary>
    void FixedUpdate()
    {
        // Setting raises this flag before a reset or a cloud load, which freezes input, combat, UI
        // updates and dialogs until the scene reloads.
        if(_userInfo._stopUpdate == 1)
        {
            return;
        }
        if(_userInfo._iStoryShow  == 1)
        {
            return;
        }



        //화면 터치 !

        if (_userInfo._iSettingClicked == 0 && Input.GetMouseButtonDown(0))
        {
            // The tap position is converted to world space; a z of -2 draws the effect in front of
            // the sprites.
            Vector3 tempWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            var mousePos2D = new Vector2(tempWorldPos.x, tempWorldPos.y)  ;

                GameObject go = (GameObject) Instantiate(_userInfo._goTouchEffect);
                go.transform.localPosition = new Vector3(mousePos2D.x, mousePos2D.y, -2.0f);
                go.transform.localRotation = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
                go.SetActive(true);
                go.GetComponent<BossDeadScript>().SetRun();
        }



        ProcPlayerSkillFunc(Time.deltaTime);
       


        fPlayerAttackCoolTime += Time.deltaTime;




        // This is the attack interval in seconds: the base is 1.0, item slot 0 lowers it to 0.7,
        // and fever replaces it with 0.08 regardless of items.
        float fTempAttackCoolTime = 1.0f;
 

        //달리는지?  보스와 싸우는 중인지?
        if (isTriggerEnemy == true)
        {
            anim.SetBool("IsRun", false);


            if (_userInfo._playerItemEnable[0] == 1)
                fTempAttackCoolTime -= 0.3f;

            if (_userInfo._iFeaverEnable == 1)
                fTempAttackCoolTime = 0.08f;

            // The interval check is strict, and OnProcAttack resets the timer, so at most one
            // automatic attack happens per interval.
            if (fPlayerAttackCoolTime > fTempAttackCoolTime)
            {
                OnProcAttack();
            }

            _spriteDust.enabled = false;
        }
        else
        {
            anim.SetBool("IsRun", true);

            float fTempSpeed = 18.0f;
            if (_userInfo._iFeaverEnable == 1)
            {
                fTempSpeed = 30.0f;
            }
            // Speed is the base plus the speed stat level, in units per second; with a base of 18
            // and level 2 at a 0.02 s step, the sprite moves 0.4 units.
            _playerSprite.transform.localPosition = new Vector3(_playerSprite.transform.localPosition.x + (fTempSpeed + _userInfo._playerStatLevel[(int)UserInfo.ePlayerStatLevel._ePlayerSpeedLevel]) * Time.deltaTime,
                _playerSprite.transform.localPosition.y, _playerSprite.transform.localPosition.z);

            // Clamps the sprite at x = 0, so it runs in from the left and then stays put until the
            // enemy trigger takes over.
            if(_playerSprite.transform.localPosition.x > 0)
            {
                _playerSprite.transform.localPosition = new Vector3(0, _playerSprite.transform.localPosition.y, _playerSprite.transform.localPosition.z);
            }
            // This counter only accumulates while running; this class never resets it.
            fPlayerRunCoolTime += Time.deltaTime;


            _spriteDust.enabled = true;
        }



        if (minion == null)
        {
            mionthumb.SetActive(false);
            sliderVital.SetActive(false);
            _labelVital.gameObject.SetActive(false);

            _labelEnemyName.gameObject.SetActive(false);
        }
        else
        {
            _labelEnemyName.gameObject.SetActive(true);
            mionthumb.SetActive(true);
            sliderVital.SetActive(true);
            _labelVital.gameObject.SetActive(true);

            // The slider shows remaining vitality as a fraction, for example 250 of 1000 gives
            // 0.25.
            sliderVital.GetComponent<UISlider>().value = (float)minion.GetComponent<MinionObject>().fVital / (float)minion.GetComponent<MinionObject>().fVitalMax;
            // N0 rounds to a whole number and adds group separators according to the current
            // culture.
            _labelVital.text = minion.GetComponent<MinionObject>().fVital.ToString("N0");
        }


        // The ConvManager is fetched again if it is missing, because UpdateConvDialog is called on
        // every unpaused step.
        if(_convManager == null)
        {
            _convManager = _goConvManager.GetComponent<ConvManager>();
        }
        _convManager.UpdateConvDialog();    
    }

    /// <summary>
    /// Applies the player's normal attack after the delay, with damage type 0 (skills pass 1). The
    /// minion is checked again because it may have died or been destroyed during the wait.
    /// </summary>
    IEnumerator  AttackEnemy(float fTime)
    {
        yield return new WaitForSeconds(fTime);

        if(minion)
        {
            minion.SetMinionDamage(_userInfo.GetPlayerAttack(),0);    //마니언에  데미지를 입힌다. 
        }

    }

    /// <summary>
    /// A manual tap attacks only while a minion with vitality above 0 exists, and each tap also
    /// counts toward fever. The minion is read from the OnePushMan on the UserInfo object rather
    /// than from this instance.
    /// </summary>
    public void OnPushAttackButton()
    {


        if (_userInfo.GetComponent<OnePushMan>().minion != null)
        {
            if(_userInfo.GetComponent<OnePushMan>().minion.fVital > 0)
            {
                // The cap stops the tap counter from overflowing.
                if(_userInfo._iFeaverTapCount < int.MaxValue)
                    _userInfo._iFeaverTapCount += 1;

                OnProcAttack();
            }
        }

        // Every tap also notifies all 10 upgrade entries, whether or not an attack happened, so
        // _goComponents needs at least 10 elements.
        for (int i = 0; i < 10; i++)
        {
            _goComponents[i].GetComponent<ComponentUpgrade>().OnPushUpgradeBG();

        }

    }


    /// <summary>
    /// The step counter is static, so it is shared by all instances and survives scene reloads;
    /// only its parity matters, alternating the two attack animations.
    /// </summary>
    private static int iSteps = 0;
    public void OnProcAttack()
    {
        iSteps++;

        if(iSteps %2 == 0)
        {
            anim.Play("OPMAttack1");
        }
        else
        {
            anim.Play("OPMAttack2");
        }


        // Random.Range with integer arguments excludes the upper bound, so this yields 0 or 1: 0
        // shows two damage effects and 1 shows one. Fever always uses one.
        int iDamageCount = Random.Range(0, 2);
        int iTimeDamageRealCount = 1;
        if(iDamageCount == 1)
        {
            iTimeDamageRealCount = 1;
        }
        else if(iDamageCount == 0)
        {
            iTimeDamageRealCount = 2;
        }

        if(_userInfo._iFeaverEnable == 1)
        {
            iTimeDamageRealCount = 1;
        }
        for (int i = 0; i < iTimeDamageRealCount; i++)
        {
            // Coroutines are started by name string, which carries one argument; renaming
            // DrawDamageEffect or AttackEnemy breaks these calls without a compile error. The
            // effects are spaced 0.04 s apart.
            StartCoroutine("DrawDamageEffect", (i * 0.04f));
        }
        //데미지 이펙트 보정...
        StartCoroutine("AttackEnemy" ,0.1f);
        

        //시간 리셋.
        fPlayerAttackCoolTime = 0;

        //피버타임.. 
        _userInfo.DoFeaverProc();


        //플레이어 사운드...... 
        int iAudioIndex = Random.Range(0, 3);
        // Normal clips use indices 0 to 2 and fever clips 3 to 5, so _clipArrayAttack needs at
        // least 6 entries.
        if (_userInfo._iFeaverEnable == 1)
        {
            iAudioIndex += 3;
        }
        _audioSource.PlayOneShot(_clipArrayAttack[iAudioIndex]);
    }
    

    /// <summary>
    /// Adds the amount by reading and then writing the UserInfo property, so any logic in its
    /// setter runs.
    /// </summary>
    public void addHeroCoin(double iCoin)
    {
        _userInfo.PlayerCoinMount = _userInfo.PlayerCoinMount + iCoin;
    }

    public void addHeroMedal(double iMedal)
    {
        _userInfo.PlayerMedalMount = _userInfo.PlayerMedalMount + iMedal;
    }

    public void showDamageEffect()
    {
        StartCoroutine("DrawDamageEffect",0.1f);
    }

    /// <summary>
    /// After the delay, clones the damage-effect template held by UserInfo and lets the clone
    /// configure itself.
    /// </summary>
    IEnumerator DrawDamageEffect(float fTime)
    {
        yield return new WaitForSeconds(fTime);

        GameObject goEffect = (GameObject)Instantiate(_userInfo._goDamageEffect);
        goEffect.SetActive(true);

        goEffect.GetComponent<DamageEffect>().SetEffectInfo();

        // With integer bounds 0 and 1 this index is always 0, so only the first _clipDamageEffect
        // entry plays.
        int iAudioIndex = Random.Range(0, 1);
        _audioSource.PlayOneShot(_clipDamageEffect[iAudioIndex]);

    }

    public void OnPushBalloon()
    {
        Debug.Log("push ballon");
    }


    //스킬 발동  ...
    public void OnPushSkillUse(GameObject go)
    {
        // Without a minion, the skill is not used and its timer is not reset.
        if (minion == null)
            return;

        // Maps the button names skillUse1 to skillUse10 to indices 0 to 9; any other name falls
        // back to skill 0.
        int iSkillIndex = 0;
        if (go.name == "skillUse1")
        {
            iSkillIndex = 0;
        }
        if (go.name == "skillUse2")
        {
            iSkillIndex = 1;
        }
        if (go.name == "skillUse3")
        {
            iSkillIndex = 2;
        }
        if (go.name == "skillUse4")
        {
            iSkillIndex = 3;
        }
        if (go.name == "skillUse5")
        {
            iSkillIndex = 4;
        }
        if (go.name == "skillUse6")
        {
            iSkillIndex = 5;
        }
        if (go.name == "skillUse7")
        {
            iSkillIndex = 6;
        }
        if (go.name == "skillUse8")
        {
            iSkillIndex = 7;
        }
        if (go.name == "skillUse9")
        {
            iSkillIndex = 8;
        }
        if (go.name == "skillUse10")
        {
            iSkillIndex = 9;
        }

        // The skill Animator needs triggers named Skill1 to Skill10.
        string strSkillTrigger = "Skill" + (iSkillIndex + 1);

        // Resetting the timer makes ProcPlayerSkillFunc clear the ready flag on the next step and
        // refills the SkillItemTimer slider.
        _fPlayerSkillCurTime[iSkillIndex] = 0;

        //스킬 모션 넣기.
        _animSkill.SetTrigger(strSkillTrigger);


        // The roll is 1 to 10: 1 to 3 give one effect, 4 to 5 give two, 6 to 7 give three, 8 to 9
        // give four, and 10 keeps the default of one.
        int iDamageCount = Random.Range(1, 11);
        int iTimeDamageRealCount = 1;
        if (iDamageCount >= 1 && iDamageCount <= 3)
        {
            iTimeDamageRealCount = 1;
        }
        else if (iDamageCount >= 4 && iDamageCount <= 5)
        {
            iTimeDamageRealCount = 2;
        }
        else if (iDamageCount >= 6 && iDamageCount <= 7)
        {
            iTimeDamageRealCount = 3;
        }
        else if (iDamageCount >= 8 && iDamageCount <= 9)
        {
            iTimeDamageRealCount = 4;
        }

   

        for (int i = 0; i < iTimeDamageRealCount; i++)
        {
            StartCoroutine("DrawDamageEffect", (i * 0.04f));
        }
        //데미지 이펙트 보정...
       StartCoroutine("SkillAttackEnemy", (iSkillIndex));



        //플레이어 사운드...... 
        int iAudioIndex = Random.Range(0, 4);
        // Indices 0 to 3 are normal and 4 to 7 are fever, so _clipArraySkill needs at least 8
        // entries.
        if (_userInfo._iFeaverEnable == 1)
        {
            iAudioIndex += 4;
        }
        _audioSource.PlayOneShot(_clipArraySkill[iAudioIndex]);
       
    }
  


    /// <summary>
    /// Applies GetSkillPower damage with type 1 after 0.1 s and plays one of the first three
    /// skill-hit clips, but only if the minion still exists.
    /// </summary>
    IEnumerator SkillAttackEnemy(int iIndex)
    {
        yield return new WaitForSeconds(0.1f);

        if (minion != null)
        {
            double fDamage = this.GetSkillPower(iIndex);
            minion.SetMinionDamage(fDamage, 1);    //마니언에  데미지를 입힌다. 

            int iAudioIndex = Random.Range(0, 3);
            _audioSource.PlayOneShot(_clipSkillEffect[iAudioIndex]);
        }
      }



    //데미지.
    public float GetSkillPercentage(int iSkillIndex)
    {
        // Returns the same percentage that GetSkillPower adds on top of attack; levels 0 and 1
        // both give the base. For example, skill 0 at level 4 gives 10 + 20 × 3 = 70.
        float fTempResult = 0;
        if (_userInfo._iSkillLevel[iSkillIndex] == 0)
        {
            fTempResult = _fPlayerSkillPower[iSkillIndex];
        }
        else
        {
            fTempResult = _fPlayerSkillPower[iSkillIndex] + (_fPlayerSkillUpgrade[iSkillIndex] * (_userInfo._iSkillLevel[iSkillIndex] -1));
        }        
        return fTempResult;
    }

    public double GetSkillPower(int iSkillIndex)
    {
        double iTempResult = 0;
        if (_userInfo._iSkillLevel[iSkillIndex] == 0)
        {
            iTempResult = _fPlayerSkillPower[iSkillIndex];
        }
        else
        {
            iTempResult = _fPlayerSkillPower[iSkillIndex] + (_fPlayerSkillUpgrade[iSkillIndex] * (_userInfo._iSkillLevel[iSkillIndex]-1));
        }

        // Attack is raised by the percentage, then costume slot 4 adds 15% and item slot 4 adds
        // 50%, each applied to the running total. For example, skill 2 at level 3 gives 50 + 45 ×
        // 2 = 140%, so an attack of 1000 becomes 2400, then 2760, then 4140.
        double iResultDamage = _userInfo.GetPlayerAttack() + (_userInfo.GetPlayerAttack() * iTempResult * 0.01);

        //의상에 의한 보정...다름 슬롯과 독립적으로 보정.
        if (_userInfo._playerCostumEnable[4] > 0)
            iResultDamage += (iResultDamage * 1.5f) / 10.0f;

        //악세서리에 의한 보정..
        if (_userInfo._playerItemEnable[4] > 0)
            iResultDamage += (iResultDamage * 5.0f) / 10.0f;

        return iResultDamage;
       
    }

    /// <summary>
    /// Each level of the book accessory cuts the cooldown by 1%: a 10 s cooldown at level 2 becomes
    /// 10 − 10 × 0.2 / 10 = 9.8 s.
    /// </summary>
    public float GetWaitTime(int iSkillIndex)
    {
        //악세서리로 보정..
        float fResultValue = _fPlayerSkillCoolTime[iSkillIndex];
        if (_userInfo._iAccesaryLevel[(int)UserInfo.eAccesaryIndex._eAccesaryBook] > 0)
            fResultValue -= (fResultValue * (0.1f * _userInfo._iAccesaryLevel[(int)UserInfo.eAccesaryIndex._eAccesaryBook])) / 10.0f;

        return fResultValue;
    }


    /// <summary>
    /// Upgrade entries notified on every attack tap; OnPushAttackButton indexes 0 to 9.
    /// </summary>
    public GameObject[] _goComponents;


    //Audio ============
    [Header("Audio")]
    public AudioSource _audioSource;


    public AudioClip[] _clipArrayAttack;
    public AudioClip[] _clipArraySkill;
    //손 피격 0
    public AudioClip[] _clipDamageEffect;
    public AudioClip[] _clipSkillEffect;

    public AudioClip[] _clipForGameView;

    //Audio Ended ======================


    public void PlayCoinGetSound(UserInfo.eClipIndexForGameview eIndex)
    {
        // The enum value is used directly as the index into _clipForGameView, so the array order
        // must follow the enum.
        _audioSource.PlayOneShot(_clipForGameView[(int)eIndex]);
    }
}
