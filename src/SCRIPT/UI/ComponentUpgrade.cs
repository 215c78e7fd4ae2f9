/*
 * Drives one row of the upgrade screens. Depending on iType, the row shows and sells a player
 * stat, a coin-producing vehicle, a costume, a shop or buff item, a skill or an accessory, all
 * read from and written to the UserInfo singleton. ReloadScrollView and the Set methods fill the
 * row's labels and compute iUpgradePrise. The Draw methods, run from Update and FixedUpdate,
 * compare that price with the player's coins or medals and enable or grey out the button. The
 * OnPush handlers charge the price, raise the level in UserInfo and refresh the row. Most
 * refreshes and every purchase check UserInfo._iScrollTabIndex first. Vehicle rows also fill up
 * with coins over time in FixedUpdate and pay them out through GetCoinProc or a tap.
 */
using UnityEngine;
using System.Collections;

// Script for Controll Component Attribute

public class ComponentUpgrade : MonoBehaviour {
	// Player Attribute Index is 0 ~ 9
	// Vehicle Attribute Index is 10 ~ 19
	// Costum Index is 20 ~ 29
	// end 


	public GameObject btnIcon;
	public GameObject btnBG;
	public UILabel labelEffect;
	public UILabel labelEffectPlus;
	public UILabel labelLevel;
	public UILabel labelDesc;
	public UILabel labelCost;
	public UILabel labelTime;
	public UILabel labelTitle;
	public GameObject goMedal;

	/// <summary>
	/// Level caps for stats. Each is shown as the denominator of the level label and compared
	/// against the current level. _maxLevelSpeed caps stat 1, _maxLevelCritical caps stat 3, and
	/// _maxLevelDamage caps both stat 2 and stat 4. _maxLevelDamage is a double, so the int level
	/// is widened for that comparison.
	/// </summary>
	int _maxLevelSpeed = 50;
	int _maxLevelCritical = 50;
	double _maxLevelDamage = 100;
	int _maxLevelSkill = 100;
	int _iMaxVehicleLevel = 50;
	/// <summary>
	/// Medal cost of each timed buff item (types above 33). DrawItemView checks it to enable the
	/// button, and OnPushItemButton checks it again before charging.
	/// </summary>
	int _iBuffValidPrise = 30;
	string strBaseTxt = string.Empty;

	/// <summary>
	/// Selects which row this component drives. Stats are 0–9 and vehicles 10–19, as the comment
	/// above says; items use 30–39, skills 40–49 and accessories 50–60. Almost every lookup
	/// subtracts the range base (10, 20, 30, 40 or 50), so the value must land on an existing slot
	/// of the matching UserInfo array.
	/// </summary>
	public int iType;					// Attribute Type
	UserInfo _userInfo;					// UserInfo Instance
	/// <summary>
	/// Last price computed by ReloadScrollView, SetVehicleView, SetSkillComponent or
	/// SetAccesaryComponent. The Draw methods and purchase handlers compare coins or medals against
	/// it, so it has to be recomputed after each purchase; that is why the handlers refresh the row
	/// afterwards. Owned costumes set it to 0.
	/// </summary>
	double iUpgradePrise;				// Upgrade Price
	/// <summary>
	/// Set to 1 by ReloadScrollView when a capped stat reaches its cap, and DrawStatComponentEnable
	/// then disables the button. Nothing in this class sets it back to 0.
	/// </summary>
	int _iMaxLevel;						// is Max Level
	// for vehicle
	int[] _iVehicleProcTime = new int[] {20,30,40,45,45,50,55,58,65,70}; // one time making sec
	/// <summary>
	/// Captures in Awake whether the medal icon started active. The item branch of FixedUpdate only
	/// toggles goMedal for rows where this is true.
	/// </summary>
	bool bShowMedal;

	/// <summary>
	/// 1 while this vehicle's batch is full and waiting to be collected. GetCoinProc and
	/// OnPushUpgradeBG pay out only when it is 1, then reset it to 0; FixedUpdate sets it to 0 on
	/// every tick before checking whether the batch is full again.
	/// </summary>
	public int ReadyToGet;
	public GameObject _goSkillBtn;
	public GameObject _spriteBG;
	public UILabel _labelTouch;
	public UILabel _labelBuy;
	/// <summary>
	/// Time accumulator for the slower text reload in Update; it is reset whenever it passes 2.0.
	/// </summary>
	float fReload;


	/// <summary>
	/// Caches the UserInfo singleton and the OnePushMan component on the same object as UserInfo,
	/// which the skill and sound calls use later. ReloadScrollView is delayed by one second rather
	/// than called here.
	/// </summary>
	void Awake() {
		_userInfo = UserInfo.GetInstance();
		_OPM = _userInfo.GetComponent<OnePushMan> ();
		// Invoke looks the method up by its string name, so renaming ReloadScrollView without
		// updating this string stops the first fill silently.
		Invoke ("ReloadScrollView", 1.0f);
		strBaseTxt = labelDesc.text;
		if (goMedal != null) {
			bShowMedal = goMedal.activeSelf;
		}
	}

    /// <summary>
    /// Coroutine form of the delayed reload: it waits fTime seconds and then refills the row
    /// through ReloadScrollView.
    /// </summary>
    IEnumerator CallFuncReloadScrollView(float fTime) {
        yield return new WaitForSeconds(fTime);
        ReloadScrollView();
    }


	void SetStatView() {
	}

	void SetVehicleView() {
		// Recomputes the vehicle price and cost label without touching the other texts; Update
		// calls this on the vehicle tab. The Tongue accessory removes 1% per level: price - price
		// * (0.1 * L) / 10. With a price of 737 and L = 5, that is 737 - 36.85 ≈ 700.
		iUpgradePrise = GetPriseForUpgradeForVehicle(_userInfo._iVehicleLevel[iType - 10]);
		if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue] > 0) {
			iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue]) / 10f);
		}
		labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
	}

	/// <summary>
	/// Sets the title and effect labels of a shop item from fixed string IDs. Index 0 or 1 uses
	/// 188/195 plus the index; 2, 3 and 4 use 191–193 and 198–200; 7 uses 194/201; 9 uses 190/197.
	/// Indices 5, 6 and 8 match no branch, so their labels keep whatever text they already had.
	/// </summary>
	void SetItemView(int ai_iType) {
        if ( ai_iType < 2 )
        {
            this.labelLevel.text = UserInfo.GetInstance().GetStringWithID(188 + ai_iType);
            this.labelEffect.text = UserInfo.GetInstance().GetStringWithID(195 + ai_iType);
        }
        else if ( ai_iType == 7 )
        {
            this.labelLevel.text = UserInfo.GetInstance().GetStringWithID(194);
            this.labelEffect.text = UserInfo.GetInstance().GetStringWithID(201);
        }
        else if ( ai_iType == 9 )
        {
            this.labelLevel.text = UserInfo.GetInstance().GetStringWithID(190);
            this.labelEffect.text = UserInfo.GetInstance().GetStringWithID(197);
        }
        else if ( ai_iType == 2 )
        {
            this.labelLevel.text = UserInfo.GetInstance().GetStringWithID(191);
            this.labelEffect.text = UserInfo.GetInstance().GetStringWithID(198);
        }
        else if ( ai_iType == 3 )
        {
            this.labelLevel.text = UserInfo.GetInstance().GetStringWithID(192);
            this.labelEffect.text = UserInfo.GetInstance().GetStringWithID(199);
        }
        else if ( ai_iType == 4 )
        {
            this.labelLevel.text = UserInfo.GetInstance().GetStringWithID(193);
            this.labelEffect.text = UserInfo.GetInstance().GetStringWithID(200);
        }
	}
		

	// Reload Scroll View
	void ReloadScrollView() {
		// Rebuilds every text of the row for its current iType and, for stat, vehicle, costume,
		// skill and accessory rows, recomputes iUpgradePrise. Item, skill and accessory ranges are
		// delegated to SetItemView, SetSkillComponent and SetAccesaryComponent with the range base
		// subtracted. Stat types 5–9 and anything above 60 fall to default and leave the row
		// unchanged.
		switch (iType) {
		case 0:
			
			// Stat 0 has no level cap: it shows the current stat points plus the per-level gain,
			// and it never sets _iMaxLevel.
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._playerStatLevel[0];
			labelEffect.text = UserInfo.GetInstance().GetStringWithID(116 ) + _userInfo._playerCurStatPoint[0].ToString("N0");
			labelEffectPlus.text = " + " + _userInfo._playerStatPoint[0];

			labelDesc.text = UserInfo.GetInstance().GetStringWithID(30);
            // Stat prices come from GetPriseForUpgradeForStat, minus 1% per Shoes accessory level.
            // For example, stat 0 at level 1 costs about 455; with Shoes level 10 the discount is
            // 455 * (0.1 * 10) / 10 = 45.5, giving about 409.
            iUpgradePrise = GetPriseForUpgradeForStat(_userInfo._playerStatLevel[0]);
			if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes] > 0) {
				iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes]) / 10f);
			}
			labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			labelTitle.text = UserInfo.GetInstance().GetStringWithID(127);
			labelTime.text = UserInfo.GetInstance().GetStringWithID(300) + UserInfo.GetInstance().GetPlayerAttack().ToString("N1");

            break;
		case 3:
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._playerStatLevel[3] + "/" + _maxLevelCritical.ToString();
			labelEffect.text = UserInfo.GetInstance().GetStringWithID(39) + _userInfo._playerStatLevel[3] + "%";
			labelDesc.text = UserInfo.GetInstance().GetStringWithID(40);
			// At the cap, the plus label and the cost label switch to max-level strings and
			// _iMaxLevel is set to 1. DrawStatComponentEnable relies on that flag to lock the
			// button, because OnPushUpButton itself does not compare the level with the cap.
			if (_userInfo._playerStatLevel[3] == _maxLevelCritical) {
				labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(35);
				iUpgradePrise = GetPriseForUpgradeForStat(_userInfo._playerStatLevel[3]);
				if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes] > 0) {
					iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes]) / 10f);
				}
				labelCost.text = UserInfo.GetInstance().GetStringWithID(36);
				_iMaxLevel = 1;
			} else {
				labelEffectPlus.text = " + 1%";
				iUpgradePrise = GetPriseForUpgradeForStat(_userInfo._playerStatLevel[3]);
				if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes] > 0) {
					iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes]) / 10f);
				}
				labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			}
			labelTitle.text = UserInfo.GetInstance().GetStringWithID(128);
			labelTime.text = UserInfo.GetInstance().GetStringWithID(300) + UserInfo.GetInstance().GetCriticalPercentage().ToString("N1");
			break;
		case 4:
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._playerStatLevel[4] + "/" + _maxLevelDamage.ToString();
			// The critical-damage effect is shown as 3% per level, so level 7 reads 21%. This
			// matches the " + 3%" shown as the next step.
			labelEffect.text = UserInfo.GetInstance().GetStringWithID(41) + 3*_userInfo._playerStatLevel[4] + "%";
			labelDesc.text = UserInfo.GetInstance().GetStringWithID(42);
			if (_userInfo._playerStatLevel[4] == _maxLevelDamage) {
				labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(35);
				iUpgradePrise = GetPriseForUpgradeForStat(_userInfo._playerStatLevel[4]);
				if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes] > 0) {
					iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes]) / 10f);
				}
				labelCost.text = UserInfo.GetInstance().GetStringWithID(36);
				_iMaxLevel = 1;
			} else {
				labelEffectPlus.text = " + 3%";
				iUpgradePrise = GetPriseForUpgradeForStat(_userInfo._playerStatLevel[4]);
				if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes] > 0) {
					iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes]) / 10f);
				}
				labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			}
			labelTitle.text = UserInfo.GetInstance().GetStringWithID(129);
			labelTime.text = UserInfo.GetInstance().GetStringWithID(300) + UserInfo.GetInstance().GetCriticalDamage().ToString("N1");
			break;

		case 1:
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._playerStatLevel[1] + "/" + _maxLevelSpeed.ToString();;
			// Effect value = 2 + 0.2 * level points; level 5 shows 3p. The next step is always
			// shown as +0.2p.
			labelEffect.text = UserInfo.GetInstance().GetStringWithID(32) + (2 + (0.2 * _userInfo._playerStatLevel[1])) + "p";
			labelDesc.text = UserInfo.GetInstance().GetStringWithID(34);
			labelTime.text = UserInfo.GetInstance().GetStringWithID(300) + UserInfo.GetInstance().GetFeaverPoint().ToString("N1");
			if (_userInfo._playerStatLevel[1] == _maxLevelSpeed) {
				labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(35);
				iUpgradePrise = GetPriseForUpgradeForStat(_userInfo._playerStatLevel[1]);
				if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes] > 0) {
					iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes]) / 10f);
				}
				labelCost.text = UserInfo.GetInstance().GetStringWithID(36);
				_iMaxLevel = 1;
			} else {
				labelEffectPlus.text = " + 0.2p";
				iUpgradePrise = GetPriseForUpgradeForStat(_userInfo._playerStatLevel[1]);
				if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes] > 0) {
					iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes]) / 10f);
				}
				labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			}
			labelTitle.text = UserInfo.GetInstance().GetStringWithID(130);
			labelTime.text = UserInfo.GetInstance().GetStringWithID(300) + UserInfo.GetInstance().GetFeaverPoint().ToString("N1");
			break;
		case 2:
			// Stat 2 is capped by _maxLevelDamage (100), not by a cap of its own.
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._playerStatLevel[2] + "/" + _maxLevelDamage.ToString();;
			// Duration = 8 + level, so level 4 shows 12 followed by the literal unit suffix.
			labelEffect.text = UserInfo.GetInstance().GetStringWithID(37) + (8 + 1 * _userInfo._playerStatLevel[2]) + "초";
			labelDesc.text = UserInfo.GetInstance().GetStringWithID(38);
			if (_userInfo._playerStatLevel[2] == _maxLevelDamage) {
				labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(35);
				iUpgradePrise = GetPriseForUpgradeForStat(_userInfo._playerStatLevel[2]);
				if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes] > 0) {
					iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes]) / 10f);
				}
				labelCost.text = UserInfo.GetInstance().GetStringWithID(36);
				_iMaxLevel = 1;
			} else {
				labelEffectPlus.text = " +1 " + UserInfo.GetInstance().GetStringWithID(54);
				iUpgradePrise = GetPriseForUpgradeForStat(_userInfo._playerStatLevel[2]);
				if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes] > 0) {
					iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryShoes]) / 10f);
				}
				labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			}
			labelTitle.text = UserInfo.GetInstance().GetStringWithID(131);
			labelTime.text = UserInfo.GetInstance().GetStringWithID(300) + UserInfo.GetInstance().GetFeaverMaxTime().ToString("N0");

			break;
		case 10:
			// Vehicle cases 10–19 have the same body. Each reads slot iType - 10 of the vehicle
			// arrays, and its price comes from GetPriseForUpgradeForVehicle with the Tongue
			// discount.
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._iVehicleLevel[iType - 10];
			labelEffect.text = "" + _userInfo._strVehicle[iType - 10];
			// A vehicle at level 0 is not owned yet, so the progress text is blanked. FixedUpdate
			// also skips production for it, and the description switches to string 43 further
			// down.
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelTime.text = "";
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			} else {
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			}
            iUpgradePrise = GetPriseForUpgradeForVehicle(_userInfo._iVehicleLevel[iType - 10]);
			if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue] > 0) {
				iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue]) / 10f);
			}
			labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelDesc.text = UserInfo.GetInstance().GetStringWithID(43);
			} else {
				// For an owned vehicle, the description is the coin amount per batch from
				// GetVehicleMount formatted with thousands separators. FixedUpdate overwrites this
				// text on its next tick with the amount and time line.
				labelDesc.text = _userInfo.GetVehicleMount(iType - 10).ToString("N0") + UserInfo.GetInstance().GetStringWithID(44);
			}
			break;
		case 11:
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._iVehicleLevel[iType - 10];
			labelEffect.text = "" + _userInfo._strVehicle[iType - 10];
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelTime.text = "";
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			} else {
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			}
            iUpgradePrise = GetPriseForUpgradeForVehicle(_userInfo._iVehicleLevel[iType - 10]);
			if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue] > 0) {
				iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue]) / 10f);
			}
			labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelDesc.text = UserInfo.GetInstance().GetStringWithID(43);
			} else {
				labelDesc.text = _userInfo.GetVehicleMount(iType - 10).ToString("N0") + UserInfo.GetInstance().GetStringWithID(44);
			}
			break;
		case 12:
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._iVehicleLevel[iType - 10];
			labelEffect.text = "" + _userInfo._strVehicle[iType - 10];
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelTime.text = "";
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			} else {
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			}
            iUpgradePrise = GetPriseForUpgradeForVehicle(_userInfo._iVehicleLevel[iType - 10]);
			if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue] > 0) {
				iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue]) / 10f);
			}
			labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelDesc.text = UserInfo.GetInstance().GetStringWithID(43);
			} else {
				labelDesc.text = _userInfo.GetVehicleMount(iType - 10).ToString("N0") + UserInfo.GetInstance().GetStringWithID(44);
			}
			break;
		case 13:
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._iVehicleLevel[iType - 10];
			labelEffect.text = "" + _userInfo._strVehicle[iType - 10];
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelTime.text = "";
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			} else {
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			}
            iUpgradePrise = GetPriseForUpgradeForVehicle(_userInfo._iVehicleLevel[iType - 10]);
			if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue] > 0) {
				iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue]) / 10f);
			}
			labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelDesc.text = UserInfo.GetInstance().GetStringWithID(43);
			} else {
				labelDesc.text = _userInfo.GetVehicleMount(iType - 10).ToString("N0") + UserInfo.GetInstance().GetStringWithID(44);
			}
			break;
		case 14:
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._iVehicleLevel[iType - 10];
			labelEffect.text = "" + _userInfo._strVehicle[iType - 10];
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelTime.text = "";
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			} else {
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			}
            iUpgradePrise = GetPriseForUpgradeForVehicle(_userInfo._iVehicleLevel[iType - 10]);
			if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue] > 0) {
				iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue]) / 10f);
			}
			labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelDesc.text = UserInfo.GetInstance().GetStringWithID(43);
			} else {
				labelDesc.text = _userInfo.GetVehicleMount(iType - 10).ToString("N0") + UserInfo.GetInstance().GetStringWithID(44);
			}
			break;
		case 15:
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._iVehicleLevel[iType - 10];
			labelEffect.text = "" + _userInfo._strVehicle[iType - 10];
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
				labelTime.text = "";
			} else {
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			}
            iUpgradePrise = GetPriseForUpgradeForVehicle(_userInfo._iVehicleLevel[iType - 10]);
			if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue] > 0) {
				iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue]) / 10f);
			}
			labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelDesc.text = UserInfo.GetInstance().GetStringWithID(43);
			} else {
				labelDesc.text = _userInfo.GetVehicleMount(iType - 10).ToString("N0") + UserInfo.GetInstance().GetStringWithID(44);
			}
			break;
		case 16:
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._iVehicleLevel[iType - 10];
			labelEffect.text = "" + _userInfo._strVehicle[iType - 10];
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelTime.text = "";
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			} else {
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			}
            iUpgradePrise = GetPriseForUpgradeForVehicle(_userInfo._iVehicleLevel[iType - 10]);
			if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue] > 0) {
				iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue]) / 10f);
			}
			labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelDesc.text = UserInfo.GetInstance().GetStringWithID(43);
			} else {
				labelDesc.text = _userInfo.GetVehicleMount(iType - 10).ToString("N0") + UserInfo.GetInstance().GetStringWithID(44);
			}
			break;
		case 17:
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._iVehicleLevel[iType - 10];
			labelEffect.text = "" + _userInfo._strVehicle[iType - 10];
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelTime.text = "";
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			} else {
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			}
            iUpgradePrise = GetPriseForUpgradeForVehicle(_userInfo._iVehicleLevel[iType - 10]);
			if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue] > 0) {
				iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue]) / 10f);
			}
			labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelDesc.text = UserInfo.GetInstance().GetStringWithID(43);
			} else {
				labelDesc.text = _userInfo.GetVehicleMount(iType - 10).ToString("N0") + UserInfo.GetInstance().GetStringWithID(44);
			}
			break;
		case 18:
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._iVehicleLevel[iType - 10];
			labelEffect.text = "" + _userInfo._strVehicle[iType - 10];
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelTime.text = "";
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			} else {
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			}
            iUpgradePrise = GetPriseForUpgradeForVehicle(_userInfo._iVehicleLevel[iType - 10]);
			if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue] > 0) {
				iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue]) / 10f);
			}
			labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelDesc.text = UserInfo.GetInstance().GetStringWithID(43);
			} else {
				labelDesc.text = _userInfo.GetVehicleMount(iType - 10).ToString("N0") + UserInfo.GetInstance().GetStringWithID(44);
			}
			break;
		case 19:
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + _userInfo._iVehicleLevel[iType - 10];
			labelEffect.text = "" + _userInfo._strVehicle[iType - 10];
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
				labelTime.text = "";
			} else {
				labelEffectPlus.text = "+" + _userInfo.GetVehicleUpMount(iType-10);
			}
            iUpgradePrise = GetPriseForUpgradeForVehicle(_userInfo._iVehicleLevel[iType - 10]);
			if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue] > 0) {
				iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryTongue]) / 10f);
			}
			labelCost.text = UserInfo.GetInstance().GetStringWithID(31) + iUpgradePrise.ToString("N0");
			if (_userInfo._iVehicleLevel[iType - 10] == 0) {
				labelDesc.text = UserInfo.GetInstance().GetStringWithID(43);
			} else {
				labelDesc.text = _userInfo.GetVehicleMount(iType - 10).ToString("N0") + UserInfo.GetInstance().GetStringWithID(44);
			}
			break;
		case 20:
			// Costume cases 20–29 have the same body, indexed by iType - 20. Owned costumes hide
			// the medal icon and cost nothing; the equipped one (_playerCostumSet) gets text 45
			// and an empty buy label, and the others get text 46 and buy label 47. Unowned
			// costumes show the medal icon and use their _iCostumePrise entry as the medal price.
			if (_userInfo._playerCostumEnable [iType - 20] > 0) {
				goMedal.SetActive (false);
				if (_userInfo._playerCostumSet == iType - 20) {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(45);
					iUpgradePrise = 0;
					_labelBuy.text = string.Empty;
				} else {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(46);
					iUpgradePrise = 0;
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(47);
				}
			} else {
				goMedal.SetActive (true);
				labelDesc.text = "x" + _iCostumePrise [iType - 20];
				iUpgradePrise = _iCostumePrise [iType - 20];
			}
            {
                // Title, effect and bonus strings are consecutive IDs offset by the costume index,
                // for example costume 3 reads 145, 112 and 152.
                int costumeIndex = (iType - 20);
            	labelLevel.text = UserInfo.GetInstance().GetStringWithID(142 + costumeIndex);
            	labelEffect.text = UserInfo.GetInstance().GetStringWithID(109 + costumeIndex);
            	labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(149 + costumeIndex);
            }
			break;
		case 21:
			if (_userInfo._playerCostumEnable [iType - 20] > 0) {
				
				goMedal.SetActive (false);
				if (_userInfo._playerCostumSet == iType - 20) {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(45);
					iUpgradePrise = 0;
					_labelBuy.text = string.Empty;
				} else {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(46);
					iUpgradePrise = 0;
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(47);
				}
			} else {
				goMedal.SetActive (true);
				labelDesc.text = "x" + _iCostumePrise [iType - 20];
				iUpgradePrise = _iCostumePrise [iType - 20];
			}
            {
                int costumeIndex = (iType - 20);
            	labelLevel.text = UserInfo.GetInstance().GetStringWithID(142 + costumeIndex);
            	labelEffect.text = UserInfo.GetInstance().GetStringWithID(109 + costumeIndex);
            	labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(149 + costumeIndex);
            }
			break;
		case 22:
			if (_userInfo._playerCostumEnable [iType - 20] > 0) {
				
				goMedal.SetActive (false);
				if (_userInfo._playerCostumSet == iType - 20) {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(45);
					iUpgradePrise = 0;
					_labelBuy.text = string.Empty;
				} else {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(46);
					iUpgradePrise = 0;
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(47);
				}
			} else {
				goMedal.SetActive (true);
				labelDesc.text = "x" + _iCostumePrise [iType - 20];
				iUpgradePrise = _iCostumePrise [iType - 20];
			}
            {
                int costumeIndex = (iType - 20);
            	labelLevel.text = UserInfo.GetInstance().GetStringWithID(142 + costumeIndex);
            	labelEffect.text = UserInfo.GetInstance().GetStringWithID(109 + costumeIndex);
            	labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(149 + costumeIndex);
            }
			break;
		case 23:
			if (_userInfo._playerCostumEnable [iType - 20] > 0) {
				
				goMedal.SetActive (false);
				if (_userInfo._playerCostumSet == iType - 20) {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(45);
					iUpgradePrise = 0;
					_labelBuy.text = string.Empty;
				} else {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(46);
					iUpgradePrise = 0;
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(47);
				}
			} else {
				goMedal.SetActive (true);
				labelDesc.text = "x" + _iCostumePrise [iType - 20];
				iUpgradePrise = _iCostumePrise [iType - 20];
			}
            {
                int costumeIndex = (iType - 20);
            	labelLevel.text = UserInfo.GetInstance().GetStringWithID(142 + costumeIndex);
            	labelEffect.text = UserInfo.GetInstance().GetStringWithID(109 + costumeIndex);
            	labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(149 + costumeIndex);
            }
			break;
		case 24:
			if (_userInfo._playerCostumEnable [iType - 20] > 0) {
				
				goMedal.SetActive (false);
				if (_userInfo._playerCostumSet == iType - 20) {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(45);
					iUpgradePrise = 0;
					_labelBuy.text = string.Empty;
				} else {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(46);
					iUpgradePrise = 0;
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(47);
				}
			} else {
				goMedal.SetActive (true);
				labelDesc.text = "x" + _iCostumePrise [iType - 20];
				iUpgradePrise = _iCostumePrise [iType - 20];
			}
            {
                int costumeIndex = (iType - 20);
            	labelLevel.text = UserInfo.GetInstance().GetStringWithID(142 + costumeIndex);
            	labelEffect.text = UserInfo.GetInstance().GetStringWithID(109 + costumeIndex);
            	labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(149 + costumeIndex);
            }
			break;
		case 25:
			if (_userInfo._playerCostumEnable [iType - 20] > 0) {
				
				goMedal.SetActive (false);
				if (_userInfo._playerCostumSet == iType - 20) {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(45);
					iUpgradePrise = 0;
					_labelBuy.text = string.Empty;
				} else {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(46);
					iUpgradePrise = 0;
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(47);
				}
			} else {
				goMedal.SetActive (true);
				labelDesc.text = "x" + _iCostumePrise [iType - 20];
				iUpgradePrise = _iCostumePrise [iType - 20];
			}
            {
                int costumeIndex = (iType - 20);
            	labelLevel.text = UserInfo.GetInstance().GetStringWithID(142 + costumeIndex);
            	labelEffect.text = UserInfo.GetInstance().GetStringWithID(109 + costumeIndex);
            	labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(149 + costumeIndex);
            }
			break;
		case 26:
			if (_userInfo._playerCostumEnable [iType - 20] > 0) {
				
				goMedal.SetActive (false);
				if (_userInfo._playerCostumSet == iType - 20) {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(45);
					iUpgradePrise = 0;
					_labelBuy.text = string.Empty;
				} else {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(46);
					iUpgradePrise = 0;
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(47);
				}
			} else {
				goMedal.SetActive (true);
				labelDesc.text = "x" + _iCostumePrise [iType - 20];
				iUpgradePrise = _iCostumePrise [iType - 20];
			}
            {
                int costumeIndex = (iType - 20);
            	labelLevel.text = UserInfo.GetInstance().GetStringWithID(142 + costumeIndex);
            	labelEffect.text = UserInfo.GetInstance().GetStringWithID(109 + costumeIndex);
            	labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(149 + costumeIndex);
            }
			break;
		case 27:
			if (_userInfo._playerCostumEnable [iType - 20] > 0) {
				
				goMedal.SetActive (false);
				if (_userInfo._playerCostumSet == iType - 20) {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(45);
					iUpgradePrise = 0;
					_labelBuy.text = string.Empty;
				} else {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(46);
					iUpgradePrise = 0;
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(47);
				}
			} else {
				goMedal.SetActive (true);
				labelDesc.text = "x" + _iCostumePrise [iType - 20];
				iUpgradePrise = _iCostumePrise [iType - 20];
			}
            {
                int costumeIndex = (iType - 20);
            	labelLevel.text = UserInfo.GetInstance().GetStringWithID(142 + costumeIndex);
            	labelEffect.text = UserInfo.GetInstance().GetStringWithID(109 + costumeIndex);
            	labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(149 + costumeIndex);
            }
			break;
		case 28:
			if (_userInfo._playerCostumEnable [iType - 20] > 0) {
				
				goMedal.SetActive (false);
				if (_userInfo._playerCostumSet == iType - 20) {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(45);
					iUpgradePrise = 0;
					_labelBuy.text = string.Empty;
				} else {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(46);
					iUpgradePrise = 0;
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(47);
				}
			} else {
				goMedal.SetActive (true);
				labelDesc.text = "x" + _iCostumePrise [iType - 20];
				iUpgradePrise = _iCostumePrise [iType - 20];
			}
            {
                int costumeIndex = (iType - 20);
            	labelLevel.text = UserInfo.GetInstance().GetStringWithID(142 + costumeIndex);
            	labelEffect.text = UserInfo.GetInstance().GetStringWithID(109 + costumeIndex);
            	labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(149 + costumeIndex);
            }
			break;
		case 29:
			if (_userInfo._playerCostumEnable [iType - 20] > 0) {
				
				goMedal.SetActive (false);
				if (_userInfo._playerCostumSet == iType - 20) {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(45);
					iUpgradePrise = 0;
					_labelBuy.text = string.Empty;
				} else {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(46);
					iUpgradePrise = 0;
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(47);
				}
			} else {
				goMedal.SetActive (true);
				labelDesc.text = "x" + _iCostumePrise [iType - 20];
				iUpgradePrise = _iCostumePrise [iType - 20];
			}
            {
                int costumeIndex = (iType - 20);
            	labelLevel.text = UserInfo.GetInstance().GetStringWithID(142 + costumeIndex);
            	labelEffect.text = UserInfo.GetInstance().GetStringWithID(109 + costumeIndex);
            	labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(149 + costumeIndex);
            }
			break;

		case 30:
			// Item rows pass 0–9 to SetItemView; prices and button state for items are handled by
			// DrawItemView and OnPushItemButton, not here.
			SetItemView (iType - 30);
			break;
		case 31:
			SetItemView (iType - 30);
			break;
		case 32:
			SetItemView (iType - 30);
			break;
		case 33:
			SetItemView (iType - 30);
			break;
		case 34:
			SetItemView (iType - 30);
			break;
		case 35:
			SetItemView (iType - 30);
			break;
		case 36:
			SetItemView (iType - 30);
			break;
		case 37:
			SetItemView (iType - 30);
			break;
		case 38:
			SetItemView (iType - 30);
			break;
		case 39:
			SetItemView (iType - 30);
			break;
		case 40:
			// Skill rows pass 0–9 to SetSkillComponent, which computes both the texts and the
			// price.
			SetSkillComponent (iType - 40);
			break;
		case 41:
			SetSkillComponent (iType - 40);
			break;
		case 42:
			SetSkillComponent (iType - 40);
			break;
		case 43:
			SetSkillComponent (iType - 40);
			break;
		case 44:
			SetSkillComponent (iType - 40);
			break;
		case 45:
			SetSkillComponent (iType - 40);
			break;
		case 46:
			SetSkillComponent (iType - 40);
			break;
		case 47:
			SetSkillComponent (iType - 40);
			break;
		case 48:
			SetSkillComponent (iType - 40);
			break;
		case 49:
			SetSkillComponent (iType - 40);
			break;
		case 50:
			// Accessory rows pass 0–10 to SetAccesaryComponent; 60 is the last handled type, so
			// index 10 is the final accessory slot.
			SetAccesaryComponent (iType - 50);
			break;
		case 51:
			SetAccesaryComponent (iType - 50);
			break;
		case 52:
			SetAccesaryComponent (iType - 50);
			break;
		case 53:
			SetAccesaryComponent (iType - 50);
			break;
		case 54:
			SetAccesaryComponent (iType - 50);
			break;
		case 55:
			SetAccesaryComponent (iType - 50);
			break;
		case 56:
			SetAccesaryComponent (iType - 50);
			break;
		case 57:
			SetAccesaryComponent (iType - 50);
			break;
		case 58:
			SetAccesaryComponent (iType - 50);
			break;
		case 59:
			SetAccesaryComponent (iType - 50);
			break;
		case 60:
			SetAccesaryComponent (iType - 50);
			break;
		default:
			break;
		}
	}

	// Push Skill Upgrade!!!!
	public void OnPushSkillUPBtn() {
		// Works only while the skill tab (index 1) is active, so hidden skill rows ignore the
		// press. The click sound plays even when the purchase then fails.
		if (_userInfo._iScrollTabIndex != 1) {
			return;
		}

		UserInfo.GetInstance().GetComponent<OnePushMan>().PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);

		// Requires enough coins and a level below iSkillMaxLevel (30). It does not re-check that
		// the previous skill reached level 7; that gate exists only as the disabled collider set
		// by DrawSkillComponet.
		if (_userInfo.PlayerCoinMount >= iUpgradePrise && _userInfo._iSkillLevel[iType - 40] < iSkillMaxLevel)
        {
			_userInfo.PlayerCoinMount -= iUpgradePrise;
			_userInfo.ShowUpgradeEffect();

			// The last skill slot (type 49) reports an achievement before the level is raised, and
			// only when the Google Play manager reports the player as authenticated.
			if (iType == 49 && _userInfo._iSkillLevel [iType - 40] >= 0) {
				if (UserInfo.GetInstance ()._goGoogle.GetComponent<googlePlayManager> ().GetAuthentication ()) {
					UserInfo.GetInstance ()._goGoogle.GetComponent<googlePlayManager> ().ReportProgress ("ACHIEVEMENT_ID_002");
				}
			}

			// The level is raised before SetSkillComponent, so the label and iUpgradePrise refresh
			// to the next level's price. Without this refresh a second tap would be charged the
			// old price.
			_userInfo._iSkillLevel[iType - 40]++;
			SetSkillComponent (iType - 40);
		}
	}

	// Vehicle Component Drawing
	void DrawVehicleView() {
		// Runs every Update tick whatever tab is shown. Vehicle 10 is gated by coins alone: when
		// the player has fewer coins than iUpgradePrise, the collider is disabled, the sprites are
		// greyed and buy label 48 is shown.
		if (iType == 10) {
			if (_userInfo.PlayerCoinMount < iUpgradePrise) {
				btnIcon.GetComponent<BoxCollider>().enabled = false;
				btnBG.GetComponent<UISprite>().alpha = 0.5f;
				btnBG.GetComponent<UISprite>().color = Color.gray;
				btnIcon.GetComponent<UISprite>().color = Color.grey;
				_spriteBG.GetComponent<UISprite>().color = new Color32(190, 190, 190, 255);

				_labelBuy.text = UserInfo.GetInstance().GetStringWithID(48);
			} else {
				btnIcon.GetComponent<BoxCollider>().enabled = true;
				btnBG.GetComponent<UISprite>().alpha = 1f;
				btnBG.GetComponent<UISprite>().color = Color.white;
				btnIcon.GetComponent<UISprite>().color = Color.white;
				_spriteBG.GetComponent<UISprite>().color = Color.white;
				_labelBuy.text = string.Empty;
			}
		} else {
			// Every vehicle after the first stays locked until the previous one (index iType - 11)
			// reaches level 7. It then shows the unlock requirement in labelDesc and label 49, and
			// returns before the coin check.
			if (_userInfo._iVehicleLevel[iType - 11] < 7) {
				btnIcon.GetComponent<BoxCollider>().enabled = false;
				btnBG.GetComponent<UISprite>().alpha = 0.5f;
				btnBG.GetComponent<UISprite>().color = Color.gray;
				labelDesc.text = _userInfo._strVehicleTitle[iType-11] + " " + UserInfo.GetInstance().GetStringWithID(1) + "7 " + UserInfo.GetInstance().GetStringWithID(117);
				_spriteBG.GetComponent<UISprite>().color = new Color32(190, 190, 190, 255);
				btnIcon.GetComponent<UISprite>().color = Color.grey;

				_labelBuy.text = UserInfo.GetInstance().GetStringWithID(49);
				return;
			}

			if (_userInfo.PlayerCoinMount < iUpgradePrise) {
				btnIcon.GetComponent<BoxCollider>().enabled = false;
				btnBG.GetComponent<UISprite>().alpha = 0.5f;
				btnBG.GetComponent<UISprite>().color = Color.gray;
				btnIcon.GetComponent<UISprite>().color = Color.grey;
				_spriteBG.GetComponent<UISprite>().color = new Color32(190, 190, 190, 255);
				btnIcon.GetComponent<UISprite>().color = Color.grey;
				_labelBuy.text = UserInfo.GetInstance().GetStringWithID(48);
			} else {
				btnIcon.GetComponent<BoxCollider>().enabled = true;
				btnBG.GetComponent<UISprite>().alpha = 1f;
				btnBG.GetComponent<UISprite>().color = Color.white;
				btnIcon.GetComponent<UISprite>().color = Color.white;
				_spriteBG.GetComponent<UISprite>().color = Color.white;
				_labelBuy.text = string.Empty;
			}
		}
	}

    /// <summary>
    /// Cached in Awake; skill readiness, skill use and every sound in this class go through it.
    /// </summary>
    OnePushMan _OPM;
    /// <summary>
    /// 1 after the refresh sound has played for the current ready period, and reset to 0 when the
    /// skill becomes unavailable, so the sound plays once per period rather than on every tick.
    /// </summary>
    int _iFirstUP = 0;
	/// <summary>
	/// Reflects OnePushMan's ready flag for this skill on the skill button, whatever tab is shown,
	/// since FixedUpdate calls it before its tab check.
	/// </summary>
	void DrawSkillTouchIcon() {		// Button
		int iSkillIndex = iType - 40;

		if (_goSkillBtn != null) {
    		if (_OPM._iPlayerReadyToSkill [iSkillIndex] == 1) {
    			_goSkillBtn.GetComponent<BoxCollider> ().enabled = true;
    			_goSkillBtn.GetComponent<UISprite> ().color = Color.white;
    			_labelTouch.text = UserInfo.GetInstance().GetStringWithID(3);
                if ( _iFirstUP == 0 )
                {
                    _iFirstUP = 1;
                    _OPM.PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipSkillRefresh);
                }

                // From level 10 up, a ready skill is triggered automatically on every tick through
                // OnPushSkillUse, as though the button had been pressed.
                if ( _userInfo._iSkillLevel[iSkillIndex] >= 10 )
                {
                    _OPM.OnPushSkillUse(_goSkillBtn);
                }
			} else {
				_goSkillBtn.GetComponent<BoxCollider> ().enabled = false;
				_goSkillBtn.GetComponent<UISprite> ().color = Color.grey;
				_labelTouch.text = string.Empty;
                _iFirstUP = 0;
			}
		}
	}

	void DrawSkillComponet() {
		// Sets the upgrade button state for a skill row. The first skill (type 40) depends only on
		// coins; the others also need the previous skill at level 7 or higher.
		int currentLevel = _userInfo._iSkillLevel[iType - 40];

		if (iType == 40) {
			if (_userInfo.PlayerCoinMount >= iUpgradePrise) {
				btnIcon.GetComponent<BoxCollider> ().enabled = true;
				btnIcon.GetComponent<UISprite> ().color = Color.white;
				_spriteBG.GetComponent<UISprite>().color = Color.white;
				// At the cap the button stays enabled but shows label 50. OnPushSkillUPBtn refuses
				// the upgrade through its own level check.
				if (currentLevel >= iSkillMaxLevel) {
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(50);
				} else {
					_labelBuy.text = string.Empty;
				}
			} else {
				btnIcon.GetComponent<BoxCollider> ().enabled = false;
				btnIcon.GetComponent<UISprite> ().color = Color.grey;
				_spriteBG.GetComponent<UISprite>().color = new Color32(190, 190, 190, 255);
				_labelBuy.text = UserInfo.GetInstance().GetStringWithID(48);
			}
			return;
		} else {
			int prevLevel = _userInfo._iSkillLevel[iType - 41];
			if (prevLevel < 7) {
				btnIcon.GetComponent<BoxCollider> ().enabled = false;
				btnIcon.GetComponent<UISprite> ().color = Color.grey;
				_spriteBG.GetComponent<UISprite>().color = new Color32(190, 190, 190, 255);
				_labelBuy.text = UserInfo.GetInstance().GetStringWithID(49);
			} else {
				if(_userInfo.PlayerCoinMount >= iUpgradePrise) {
					btnIcon.GetComponent<BoxCollider>().enabled = true;
					btnIcon.GetComponent<UISprite>().color = Color.white;
					_spriteBG.GetComponent<UISprite>().color = Color.white;
					if(currentLevel >= iSkillMaxLevel ) {
						_labelBuy.text = UserInfo.GetInstance().GetStringWithID(50);
					} else {
						_labelBuy.text = string.Empty;
					}
				} else {
					btnIcon.GetComponent<BoxCollider>().enabled = false;
					btnIcon.GetComponent<UISprite>().color = Color.grey;
					_spriteBG.GetComponent<UISprite>().color = new Color32(190, 190, 190, 255);
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(48);;
				}
			}
		}
	}

	/// <summary>
	/// The parameter shadows the iType field and runs 0–10 (row types 50–60), so every array below
	/// is indexed by the slot, not by the row type. The method fills the level, price and effect
	/// labels and sets iUpgradePrise to the medal price.
	/// </summary>
	void SetAccesaryComponent(int iType) { // 50 ~ 60
		Debug.Log ("type = " + iType);
		int currentLevel = _userInfo._iAccesaryLevel[iType];
		// Slot 0 shows the revival count with a bonus of MedalBuff level * 5%. Slot 10 shows its
		// level * 5%. All other slots show level/max plus 1% per level.
		if (iType == 0) {
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(62 + iType) + " LV." + _userInfo._iRevivalCount + "   +(" + UserInfo.GetInstance().GetStringWithID(51) + _userInfo._iAccesaryLevel[(int)UserInfo.eAccesaryIndex._eAccesaryMedalBuff]*5 + "%)";
		} else if (iType == 10) {
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(62 + iType) + " LV." + currentLevel + " (" + _userInfo._iAccesaryLevel [iType]*5 + "%)";
		} else {
			labelLevel.text = UserInfo.GetInstance().GetStringWithID(62 + iType) + " LV." + currentLevel + "/" + _iAccesaryMax [iType] + " (+"+ _userInfo._iAccesaryLevel [iType] + "%)";
		}
		// The price compounds per owned level: ×1.2 for each of the first 10 levels, ×1.125 for
		// levels 11–20 and ×1.1 after that. Slot 4 (base 50) at level 11 costs 50 * 1.2^10 * 1.125
		// ≈ 348, shown as "x348". At level 0 the base price is used unchanged.
		float upgradePrise = _iAccesaryPrise [iType];
		float mul = 0.0f;
		for(int i = 0; i < _userInfo._iAccesaryLevel[iType]; i++) {
			if (i < 10) {
				mul = 1.2f;
			} else if (i < 20) {
				mul = 1.125f;
			} else {
				mul = 1.1f;
			}
			upgradePrise *= mul;
		}
		iUpgradePrise = upgradePrise;
		labelDesc.text =  "x" + iUpgradePrise.ToString("N0");

		labelEffect.text = UserInfo.GetInstance().GetStringWithID(156 + iType);
		labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(177 + iType);
	}


	/// <summary>
	/// Per-slot level caps and base medal prices for accessories 0–10. Caps of 0 for slots 0 and 10
	/// mean the generic purchase branch in OnPushAccesaryBtn never applies to them; they have their
	/// own branches.
	/// </summary>
	int[] _iAccesaryMax = new int[] { 0, 100, 50, 100, 40, 40, 40, 40, 40, 40, 0 };
	int[] _iAccesaryPrise = new int[] { 100, 30, 40, 30, 50, 100, 150, 60, 50, 70, 300 };

	/// <summary>
	/// Shared level cap for all skills. It is used for the label denominator, the max-level texts
	/// and the purchase check.
	/// </summary>
	int iSkillMaxLevel = 30;
    /// <summary>
    /// Parameter is the skill slot 0–9 and shadows the iType field. The method computes the skill
    /// price, applies the Kitchen discount, then either shows the locked texts or the live effect
    /// and the cost.
    /// </summary>
    void SetSkillComponent(int iType) {
		int currentLevel = _userInfo._iSkillLevel[iType];
		labelLevel.text = UserInfo.GetInstance().GetStringWithID(1) + currentLevel + "/" + iSkillMaxLevel;
		labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(118 ) + UserInfo.GetInstance().GetComponent<OnePushMan>()._fPlayerSkillUpgrade[iType] + "%";
        iUpgradePrise = GetPriseForUpgradeForSkill(_userInfo._iSkillLevel[iType]);

		labelTitle.text = UserInfo.GetInstance().GetStringWithID(132 + iType);
		labelDesc.text =  UserInfo.GetInstance().GetStringWithID(167 + iType);
		// Kitchen removes 1% of the skill price per level, with the same formula as the Shoes and
		// Tongue discounts.
		if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryKitchen] > 0) {
			iUpgradePrise = iUpgradePrise - (iUpgradePrise * (0.1 * _userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryKitchen]) / 10f);
		}
		// A skill whose predecessor is below level 7 shows the locked texts 52 and 119 and returns
		// before reading OnePushMan's percentage and wait time.
		if (iType != 0) {
			int prevLevel = _userInfo._iSkillLevel[iType - 1];
			if (prevLevel < 7) {
				labelEffect.text = UserInfo.GetInstance().GetStringWithID(52);
				labelCost.text = UserInfo.GetInstance().GetStringWithID(119);
                return;
			}
		}
		float skillPrc = _OPM.GetSkillPercentage(iType);
		float skillTime = _OPM.GetWaitTime(iType);
        labelEffect.text = UserInfo.GetInstance().GetStringWithID(120) + skillPrc + UserInfo.GetInstance().GetStringWithID(53) + skillTime.ToString("N1") + UserInfo.GetInstance().GetStringWithID(54);
		// Exact equality with the cap selects the max-level texts; below the cap the cost is shown
		// with a "G" suffix.
		if (currentLevel == iSkillMaxLevel) {
			labelEffectPlus.text = UserInfo.GetInstance().GetStringWithID(121);
			labelCost.text = UserInfo.GetInstance().GetStringWithID(121);
		} else {
			labelCost.text = UserInfo.GetInstance().GetStringWithID(122) + iUpgradePrise.ToString("N0") + "G";
		}
	}

	/// <summary>
	/// Sets the button state for stat rows; Update calls it only while the stat tab is active. The
	/// max-level flag is checked first so a capped stat stays locked even when the player has
	/// enough coins.
	/// </summary>
	void DrawStatComponentEnable() {
		if (_iMaxLevel == 1) {
			btnIcon.GetComponent<BoxCollider>().enabled = false;
			btnBG.GetComponent<UISprite>().alpha = 0.5f;
			btnBG.GetComponent<UISprite>().color = Color.gray;

			_labelBuy.text = UserInfo.GetInstance().GetStringWithID(50);
			return;
		}
		if (_userInfo.PlayerCoinMount < iUpgradePrise) {
			btnIcon.GetComponent<BoxCollider>().enabled = false;
			btnBG.GetComponent<UISprite>().alpha = 0.5f;
			btnBG.GetComponent<UISprite>().color = Color.gray;
			btnIcon.GetComponent<UISprite>().color = Color.grey;
			_labelBuy.text = UserInfo.GetInstance().GetStringWithID(48);
			_spriteBG.GetComponent<UISprite>().color = new Color32(190, 190, 190, 255);
		} else {
			btnIcon.GetComponent<BoxCollider>().enabled = true;
			btnBG.GetComponent<UISprite>().alpha = 1f;
			btnBG.GetComponent<UISprite>().color = Color.white;
			btnIcon.GetComponent<UISprite>().color = Color.white;
			_labelBuy.text = string.Empty;
			_spriteBG.GetComponent<UISprite>().color = Color.white;
		}
	}

	/// <summary>
	/// Sets the button state for item rows, and Update calls it only on the item tab. Type 39 is
	/// skipped. Types 32 and 33 are ad rewards tied to item slots 6 and 7. Types above 33 are medal
	/// buffs.
	/// </summary>
	void DrawItemView() {
		if (iType == 39) { //bulk
			return;
		}

		if (iType == 32 || iType == 33) { // $ 보상
			// A value of 0 in the slot flag means the reward can be claimed. While ads are not
			// ready the button is only greyed, but its collider stays enabled, so OnPushItemButton
			// can still be reached.
			if (_userInfo._playerItemEnable[iType - 32 + 6] == 0) {
				if (_userInfo._iAdsReady == 1) {
					btnIcon.GetComponent<BoxCollider> ().enabled = true;
					btnBG.GetComponent<UISprite> ().alpha = 1f;
					btnBG.GetComponent<UISprite> ().color = Color.white;
					btnIcon.GetComponent<UISprite> ().color = Color.white;
					_spriteBG.GetComponent<UISprite>().color = Color.white;
				} else {
					btnIcon.GetComponent<BoxCollider> ().enabled = true;
					btnBG.GetComponent<UISprite> ().alpha = 0.5f;
					btnBG.GetComponent<UISprite> ().color = Color.gray;
					btnIcon.GetComponent<UISprite> ().color = Color.grey;
					_spriteBG.GetComponent<UISprite>().color = new Color32(190, 190, 190, 255);
				}
				if (iType == 32) {
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(123);
				} else {
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(124);
				}
			} else {
				btnIcon.GetComponent<BoxCollider> ().enabled = false;
				btnBG.GetComponent<UISprite> ().alpha = 0.5f;
				btnBG.GetComponent<UISprite> ().color = Color.gray;
				btnIcon.GetComponent<UISprite> ().color = Color.grey;

				// While the reward is cooling down, the label counts down from 1800 seconds. For
				// example, 1000 seconds elapsed leaves 800, shown as "13:20".
				float remainTime = 1800 - _userInfo._playerItemCurTime[(iType - 32 + 6)];
				float min = Mathf.Floor (remainTime / 60);
				float sec = remainTime % 60;
				_labelBuy.text = min.ToString ("00") + ":" + sec.ToString ("00");
				_spriteBG.GetComponent<UISprite>().color = new Color32(190, 190, 190, 255);
			}
		}
		if (iType > 33) { // medal
			// A buff still running (time above 0 in slot iType - 34) disables the button with
			// label 56. Otherwise the button is enabled when the player holds at least
			// _iBuffValidPrise medals.
			if (_userInfo._playerItemCurTime [iType - 34] > 0) {
				btnIcon.GetComponent<BoxCollider> ().enabled = false;
				btnBG.GetComponent<UISprite> ().alpha = 1f;
				btnBG.GetComponent<UISprite> ().color = Color.white;
				btnIcon.GetComponent<UISprite> ().color = Color.white;
				_labelBuy.text = UserInfo.GetInstance().GetStringWithID(56);
				_spriteBG.GetComponent<UISprite>().color = Color.white;
			} else {
				if (_userInfo.PlayerMedalMount >= _iBuffValidPrise) {
					btnIcon.GetComponent<BoxCollider> ().enabled = true;
					btnBG.GetComponent<UISprite> ().alpha = 1f;
					btnBG.GetComponent<UISprite> ().color = Color.white;
					btnIcon.GetComponent<UISprite> ().color = Color.white;
					_labelBuy.text = string.Empty;
					_spriteBG.GetComponent<UISprite>().color = Color.white;
				} else {
					btnIcon.GetComponent<BoxCollider> ().enabled = false;
					btnBG.GetComponent<UISprite> ().alpha = 0.5f;
					btnBG.GetComponent<UISprite> ().color = Color.gray;
					btnIcon.GetComponent<UISprite> ().color = Color.grey;
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(57);
					_spriteBG.GetComponent<UISprite>().color = new Color32(190, 190, 190, 255);
				}
			}
		}
	}

	/// <summary>
	/// Owned costumes keep their button enabled so they can be equipped or removed. Unowned ones
	/// are enabled only when the medal balance covers iUpgradePrise.
	/// </summary>
	void DrawCostumeView() {
		if (_userInfo._playerCostumEnable[iType - 20] > 0) { // is Costum have
			btnIcon.GetComponent<BoxCollider>().enabled = true;
			btnBG.GetComponent<UISprite>().alpha = 1f;
			btnBG.GetComponent<UISprite>().color = Color.white;
			_spriteBG.GetComponent<UISprite>().color = Color.white;
		} else {
			if (_userInfo.PlayerMedalMount < iUpgradePrise) {
				btnIcon.GetComponent<BoxCollider>().enabled = false;
				btnBG.GetComponent<UISprite>().alpha = 0.5f;
				btnBG.GetComponent<UISprite>().color = Color.gray;
				btnIcon.GetComponent<UISprite>().color = Color.grey;
				_spriteBG.GetComponent<UISprite>().color = new Color32(190, 190, 190, 255);
				_labelBuy.text = UserInfo.GetInstance().GetStringWithID(57);
			} else {
				btnIcon.GetComponent<BoxCollider>().enabled = true;
				btnBG.GetComponent<UISprite>().alpha = 1f;
				btnBG.GetComponent<UISprite>().color = Color.white;
				btnIcon.GetComponent<UISprite>().color = Color.white;
				_spriteBG.GetComponent<UISprite>().color = Color.white;
				_labelBuy.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Lets Update do its work only when at least 0.1 seconds have gathered, so the button states
	/// refresh about ten times a second rather than on every frame.
	/// </summary>
	float updateTime = 0.0f;
	void Update() {
		updateTime += Time.deltaTime;
		if (updateTime < 0.1f) {
			return;
		}
		updateTime = 0.0f;

		// Picks the button-drawing method by iType range. Vehicles are redrawn on any tab; the
		// stat, costume, item and accessory rows only when their tab index (0, 3, 4 or 6) is
		// active. Skills are drawn in FixedUpdate instead.
		if (iType < 10) {
			if (_userInfo._iScrollTabIndex == 0) {
				DrawStatComponentEnable ();
			}
		} else if (iType < 20) { // vehicle
			DrawVehicleView ();
		} else if (iType < 30) { // costum
			if (_userInfo._iScrollTabIndex == 3) {
				DrawCostumeView ();
			}
		} else if (iType < 40) { // item
			if (_userInfo._iScrollTabIndex == 4) {
				DrawItemView ();
			}
        } else if ( iType >= 50 && iType < 61 )
        {
            if ( _userInfo._iScrollTabIndex == 6 )
            {
                DrawAccesaryView();
            }
        }

		// The slower pass refreshes the texts and prices of stat rows on tab 0, vehicle prices on
		// tab 2 and skill rows on tab 1, so price labels follow accessory changes made elsewhere.
		fReload += Time.deltaTime;
		if (fReload > 2.0f) {
			fReload = 0.0f;
			if (iType < 10) {
				if (_userInfo._iScrollTabIndex == 0) {
					ReloadScrollView ();
				}
			} else if (iType < 20) {
				if(_userInfo._iScrollTabIndex == 2) {
					SetVehicleView ();
				}
			} else if (iType >= 40 && iType < 50) { // skill
				if(_userInfo._iScrollTabIndex == 1) {
					SetSkillComponent(iType - 40);
				}
			}
		}
	}

	/// <summary>
	/// Sets the accessory button state. Type 50 (revival) unlocks at stage 10 and costs nothing
	/// here. Type 60 is gated only by medals. The others are first checked against their cap, then
	/// against the medal price.
	/// </summary>
	void DrawAccesaryView() {
		if (iType == 50) {
			if (_userInfo.playerStage >= 10) {
				btnIcon.GetComponent<BoxCollider> ().enabled = true;
				btnBG.GetComponent<UISprite> ().alpha = 1f;
				btnBG.GetComponent<UISprite> ().color = Color.white;
				btnIcon.GetComponent<UISprite> ().color = Color.white;
				_spriteBG.GetComponent<UISprite>().color = Color.white;
				_labelBuy.text = string.Empty;
			} else {
				btnIcon.GetComponent<BoxCollider> ().enabled = false;
				btnBG.GetComponent<UISprite> ().alpha = 0.5f;
				btnBG.GetComponent<UISprite> ().color = Color.gray;
				btnIcon.GetComponent<UISprite> ().color = Color.grey;
				_spriteBG.GetComponent<UISprite>().color = new Color32(190, 190, 190, 255);
				_labelBuy.text = UserInfo.GetInstance().GetStringWithID(58);
			}
		} else if (iType == 60) {
			if (_userInfo.PlayerMedalMount < iUpgradePrise) {
				btnIcon.GetComponent<BoxCollider>().enabled = false;
				btnBG.GetComponent<UISprite>().alpha = 0.5f;
				btnBG.GetComponent<UISprite>().color = Color.gray;
				btnIcon.GetComponent<UISprite>().color = Color.grey;
				_spriteBG.GetComponent<UISprite>().color = new Color32(190, 190, 190, 255);
				_labelBuy.text = UserInfo.GetInstance().GetStringWithID(57);
			} else {
				btnIcon.GetComponent<BoxCollider> ().enabled = true;
				btnBG.GetComponent<UISprite> ().alpha = 1f;
				btnBG.GetComponent<UISprite> ().color = Color.white;
				btnIcon.GetComponent<UISprite> ().color = Color.white;
				_spriteBG.GetComponent<UISprite>().color = Color.white;
				_labelBuy.text = string.Empty;
			}
		} else {
			// A capped accessory keeps full colours but loses its collider and shows the max-level
			// label 50.
			if (_userInfo._iAccesaryLevel [iType - 50] >= _iAccesaryMax [iType - 50]) {
				btnIcon.GetComponent<BoxCollider> ().enabled = false;
				btnBG.GetComponent<UISprite> ().alpha = 1f;
				btnBG.GetComponent<UISprite> ().color = Color.white;
				_spriteBG.GetComponent<UISprite>().color = Color.white;
				_labelBuy.text = UserInfo.GetInstance().GetStringWithID(50);
			} else {
				if (_userInfo.PlayerMedalMount < iUpgradePrise) {
					btnIcon.GetComponent<BoxCollider>().enabled = false;
					btnBG.GetComponent<UISprite>().alpha = 0.5f;
					btnBG.GetComponent<UISprite>().color = Color.gray;
					btnIcon.GetComponent<UISprite>().color = Color.grey;
					_spriteBG.GetComponent<UISprite>().color = new Color32(190, 190, 190, 255);
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(57);
				} else {
					btnIcon.GetComponent<BoxCollider> ().enabled = true;
					btnBG.GetComponent<UISprite> ().alpha = 1f;
					btnBG.GetComponent<UISprite> ().color = Color.white;
					btnIcon.GetComponent<UISprite> ().color = Color.white;
					_spriteBG.GetComponent<UISprite>().color = Color.white;
					_labelBuy.text = string.Empty;
				}
			}
		}
	}

	/// <summary>
	/// Stat price = a * (level + 1)^b * c with per-stat constants picked by iType. That is valid
	/// only for stat rows 0–4, the only callers. Level 0 returns c directly; for example stat 1 at
	/// level 0 costs 2000.
	/// </summary>
	double GetPriseForUpgradeForStat(int iLevel) {
		float[] a = { 0.7f, 0.7f, 0.7f, 0.7f, 0.6f};
		float[] b = { 1.7f, 1.7f, 1.8f, 1.7f, 1.7f};
		float[] c = { 200f, 2000f, 1500f, 800f, 800f};
		if (iLevel > 1000) {
			b [0] = 1.7f;
		}

		double upgradePrise = 0.0;

		float lv = iLevel + 1.0f;
		double x = Mathf.Pow (lv, b [iType]);

		if (iLevel == 0) {
			return c [iType];
		}

		// For stat 0 at level 1: 2^1.7 ≈ 3.249, times 0.7 ≈ 2.274, times 200 ≈ 455.
		upgradePrise = a [iType] * x;
		upgradePrise *= c [iType];

		return upgradePrise;
	}

	/// <summary>
	/// Vehicle price follows the same curve, with constants indexed by iType - 10. Vehicle 0 costs
	/// 500 at level 0; at level 1 it costs 0.5 * 2^1.56 * 500 ≈ 737.
	/// </summary>
	double GetPriseForUpgradeForVehicle(int iLevel) {
		int vehicleIndex = iType - 10;
		float[] a = { 0.5f, 0.5f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.52f, 0.53f };
		float[] b = { 1.56f, 1.651f, 1.71f, 1.56f, 1.56f, 1.61f, 1.6f , 1.58f, 1.51f, 1.52f };
		float[] c = { 500f, 1500f, 3000f, 5000f, 20000f, 50000f, 100000f, 200000f, 300000f, 500000f };
		double upgradePrise = 0.0;

		float lv = iLevel + 1.0f;
		double x = Mathf.Pow (lv, b [vehicleIndex]);

		if (iLevel == 0) {
			return c [vehicleIndex];
		}

		upgradePrise = a [vehicleIndex] * x;
		upgradePrise *= c [vehicleIndex];

		return upgradePrise;
	}

	/// <summary>
	/// Skill price follows the same curve, with constants indexed by iType - 40. Skill 0 costs 1000
	/// at level 0; at level 1 it costs 0.5 * 2^1.2 * 1000 ≈ 1149. SetSkillComponent then subtracts
	/// the Kitchen discount.
	/// </summary>
	double GetPriseForUpgradeForSkill(int iLevel) {
		int skillIndex = iType - 40;
		float[] a = { 0.5f, 0.5f, 0.5f, 0.6f, 0.6f, 0.6f, 0.6f, 0.62f, 0.62f, 0.62f };
		float[] b = { 1.2f, 1.44f, 1.4f, 1.5f, 1.54f, 1.52f, 1.55f, 1.51f, 1.55f, 1.55f };
		float[] c = { 1000f, 2000f, 3000f, 5000f, 8000f, 12000f, 20000f, 32000f, 50000f, 80000f };
		double upgradePrise = 0.0;

		float lv = iLevel + 1.0f;
		double x = Mathf.Pow (lv, b [skillIndex]);

		if (iLevel == 0) {
			return c [skillIndex];
		}

		upgradePrise = a [skillIndex] * x;
		upgradePrise *= c [skillIndex];

		return upgradePrise;
	}

	/// <summary>
	/// Vehicle upgrade, accepted only on tab 2. It charges iUpgradePrise in coins and lets
	/// UserInfo.UpgradePlayerLevel raise the level for this iType. The reload afterwards recomputes
	/// the price so the next tap is charged correctly. The unlock and coin checks in
	/// DrawVehicleView act through the button's collider.
	/// </summary>
	public void OnPushUpButtonVehicle() {
		if (_userInfo._iScrollTabIndex != 2) {
			return;
		}
		if (_userInfo.PlayerCoinMount >= iUpgradePrise) {
			_userInfo.PlayerCoinMount -= iUpgradePrise;
            _userInfo.UpgradePlayerLevel ( iType );
			_userInfo.ShowUpgradeEffect();
			ReloadScrollView();
		}
	}

	/// <summary>
	/// Stat upgrade, accepted only on tab 0. It follows the same charge, upgrade and reload steps
	/// as the vehicle handler. Caps are enforced only through the collider that
	/// DrawStatComponentEnable disables.
	/// </summary>
	public void OnPushUpButton() {
		if (_userInfo._iScrollTabIndex != 0) {
			return;
		}
		if (_userInfo.PlayerCoinMount >= iUpgradePrise) {
			_userInfo.PlayerCoinMount -= iUpgradePrise;
            _userInfo.UpgradePlayerLevel ( iType );
			_userInfo.ShowUpgradeEffect();
			ReloadScrollView();
		}
	}

	/// <summary>
	/// Costume press, accepted only on tab 3. Pressing the equipped costume unequips it by setting
	/// _playerCostumSet to -1 and _iOPMType to 0. Otherwise an unowned costume is bought with
	/// medals and added through AddSubHero, while an owned one goes straight to the delayed step.
	/// </summary>
	public void OnPushCostumButton() {
		if (_userInfo._iScrollTabIndex != 3) {
			return;
		}

		_OPM.PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipClick);

		if (_userInfo._playerCostumSet == iType - 20) {
			_userInfo.ShowCostumeEffect();
			_userInfo._playerCostumSet = -1;
			_userInfo._iOPMType = 0;
		} else {
			if (_userInfo._playerCostumEnable [iType - 20] == 0) {
				// A shortage of medals logs a message and returns before anything is charged or
				// changed.
				if (_userInfo.PlayerMedalMount < iUpgradePrise) {
					Debug.Log ("rack of medal");
					return;
				}
				if (UserInfo.GetInstance ()._goGoogle.GetComponent<googlePlayManager> ().GetAuthentication ()) {
					_userInfo._goGoogle.GetComponent<googlePlayManager> ().ReportProgress ("ACHIEVEMENT_ID_003");

				}
				_userInfo.PlayerMedalMount -= iUpgradePrise;
				_userInfo.ShowCostumeEffect();
				_userInfo.AddSubHero (iType - 20);
				// StartCoroutine by name: renaming showCostumeEffect silently stops the delayed
				// UpgradePlayerCostum call. The argument is the costume index, not the row type.
				StartCoroutine ("showCostumeEffect", iType - 20);
			} else {
				_userInfo.ShowCostumeEffect();
				StartCoroutine ("showCostumeEffect", iType - 20);
			}
		}
	}

	/// <summary>
	/// Waits 0.3 seconds after the effect starts, then hands the costume index to
	/// UpgradePlayerCostum and refreshes the row so the owned or equipped texts appear.
	/// </summary>
	IEnumerator showCostumeEffect(int iType) {
		yield return new WaitForSeconds(0.3f);
		_userInfo.UpgradePlayerCostum(iType);
		ReloadScrollView();
	}

	/// <summary>
	/// Item press, accepted only on tab 4. Types 30, 31 and 39 start product purchases 0, 1 and 2.
	/// Types 32 and 33 start ad rewards 0 and 1 when their slot is free. Higher types buy a timed
	/// buff for _iBuffValidPrise medals.
	/// </summary>
	public void OnPushItemButton() {
		if (_userInfo._iScrollTabIndex != 4) {
			return;
		}
		if (iType == 30) {
			_userInfo.BuyProduct (0);
			return;
		}
		if (iType == 31) {
			_userInfo.BuyProduct (1);
			return;
		}
		if (iType == 39) { // bulk
			_userInfo.BuyProduct (2);
			return;
		}
		if (iType == 32 || iType == 33) { // $ 보상
			if (_userInfo._playerItemEnable [iType - 32 + 6] == 0) {
				_userInfo.OnAdsProc(iType - 32);
			}
			return;
		}
		if (iType > 33) {
			// A buff whose slot flag (iType - 34) is already 1 is ignored, so an active buff
			// cannot be bought twice.
			if (_userInfo._playerItemEnable [iType - 34] == 1) {
				return;
			}
			if (_userInfo.PlayerMedalMount < _iBuffValidPrise) {
				return;
			}
			if (UserInfo.GetInstance ()._goGoogle.GetComponent<googlePlayManager> ().GetAuthentication ()) {
				_userInfo._goGoogle.GetComponent<googlePlayManager> ().ReportProgress ("ACHIEVEMENT_ID_004");
			}
			_userInfo.PlayerMedalMount -= _iBuffValidPrise;
			_userInfo.ShowUpgradeEffect();
			// UpgradePlayerItem receives iType - 30, so type 34 passes 4. Only this buff path
			// reaches the reload below; the other cases return earlier.
			_userInfo.UpgradePlayerItem (iType - 30);
		}
		ReloadScrollView ();
	}

	// Vehicle attribute
	float fixedUpdateTime = 0.0f;
	/// <summary>
	/// Seconds elapsed since the last production step; FixedUpdate adds each frame's delta and uses
	/// the sum as the fill interval.
	/// </summary>
	float vehicleTime = 0.0f;

	/// <summary>
	/// Medal prices for costumes, indexed by iType - 20. ReloadScrollView reads them only for
	/// costumes not yet owned.
	/// </summary>
	int[] _iCostumePrise = new int[]{ 300, 320, 350, 400, 350, 400, 370, 330};

	/// <summary>
	/// Started by FixedUpdate when the batch fills. After one second it pays out only if ReadyToGet
	/// is still 1: it adds the batch to the coins, clears the batch, shows the vehicle object,
	/// plays the coin sound and resets ReadyToGet. A tap through OnPushUpgradeBG in the meantime
	/// leaves it with nothing to do.
	/// </summary>
	IEnumerator GetCoinProc() {
		yield return new WaitForSeconds(1.0f);
		if (ReadyToGet == 1) {
			_userInfo.ProcCoinGether (_userInfo._fCurMakeMount [iType - 10]);
			_userInfo.PlayerCoinMount += _userInfo._fCurMakeMount [iType - 10];
			_userInfo._fCurMakeMount [iType - 10] = 0f;
			_userInfo._goVehicle [iType - 10].SetActive (true);
			ReadyToGet = 0;
			gameObject.GetComponent<VehicleMove> ().OnPushVehicleBallon ();
			_OPM.PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipConinGet);
		}
	}

	/// <summary>
	/// Interval of the FixedUpdate work. Vehicle rows lower it to 0.07 seconds on their first pass;
	/// other rows keep 0.2.
	/// </summary>
	float fixedUpdateTimeMax = 0.2f;
	void FixedUpdate() {		// Stat&Vehicle Update
		// While UserInfo.ReDrawAll is 1, every row refreshes its texts on every FixedUpdate call.
		// OnPushAccesaryBtn sets the flag, and nothing in this class clears it.
		if (_userInfo.ReDrawAll == 1) {
			ReloadScrollView ();
		}

		fixedUpdateTime += Time.deltaTime;
		vehicleTime += Time.deltaTime;
		if (fixedUpdateTime < fixedUpdateTimeMax) {
			return;
		}
		fixedUpdateTime = 0.0f;

		// Vehicle production: grows the stored batch by elapsed time * (amount / time) and updates
		// the slider and the amount label. Owning costume 7 raises the amount by 5%: 100 becomes
		// 105.
		if (iType >= 10 && iType < 20) { // vehicle
			float procMount = _userInfo.GetVehicleMount (iType - 10);
			fixedUpdateTimeMax = 0.07f;
			if (_userInfo._iVehicleLevel [iType - 10] == 0) {
				return;
			}
			if (_userInfo._playerCostumEnable [7] > 0) {
				procMount = procMount + (procMount * 0.5f / 10.0f);
			}
			float procTime = _iVehicleProcTime [iType - 10];
			// The Money accessory shortens the batch time by 1% per level: 20 seconds at level 10
			// becomes 20 - 2 = 18.
			if (_userInfo._iAccesaryLevel [(int)UserInfo.eAccesaryIndex._eAccesaryMoney] > 0) {
				procTime = procTime - (procTime * (0.1f*_userInfo._iAccesaryLevel[(int)UserInfo.eAccesaryIndex._eAccesaryMoney]) / 10f);
			}
			// Locale 0 builds the description from localized strings; other locales use a fixed
			// English line.
			if (_userInfo._iLocaleIdx == 0) {
				labelDesc.text = procTime + " " + UserInfo.GetInstance().GetStringWithID(125) + " " + procMount + UserInfo.GetInstance().GetStringWithID(126);
			} else {
				labelDesc.text = "Get " + procMount + "G / " + procTime + "sec";
			}
			// With amount 100, time 20 and a 0.07 second interval, each tick adds 0.35, so an
			// empty batch fills in about 20 seconds.
			float fMount = vehicleTime * (procMount / procTime);
			vehicleTime = 0.0f;
			_userInfo._fCurMakeMount [iType - 10] += fMount;
			ReadyToGet = 0;
			// Once the batch passes the amount, it is clamped and marked ready, and GetCoinProc is
			// started by name. While the batch stays full, each tick repeats this and starts
			// another GetCoinProc; only the first to find ReadyToGet still 1 pays out.
			if (_userInfo._fCurMakeMount [iType - 10] > procMount) {
				_userInfo._fCurMakeMount [iType - 10] = procMount;
				ReadyToGet = 1;
				gameObject.GetComponent<VehicleMove> ().ShowVehicle ();
				StartCoroutine ("GetCoinProc");
			}
			gameObject.GetComponent<UISlider> ().value = _userInfo._fCurMakeMount [iType - 10] / procMount;
			labelTime.text = "" + _userInfo._fCurMakeMount [iType - 10].ToString ("0") + " / " + procMount;
			// The vehicle object is disabled once more than 1.5 coins have gathered without the
			// batch being full, and ShowVehicle brings it back when the batch fills.
			if (ReadyToGet == 0 && _userInfo._fCurMakeMount [iType - 10] > 1.5f) {
				gameObject.GetComponent<VehicleMove> ().DisableVehicle ();
			}
		} else if (iType >= 20 && iType < 30) { // costum
			if (_userInfo._iScrollTabIndex != 3) {
				return;
			}
			// On the costume tab, owned costumes get their texts rewritten each tick, with buy
			// labels 59 and 60 in place of the ones ReloadScrollView sets.
			if (_userInfo._playerCostumEnable [iType - 20] > 0) {
				goMedal.SetActive (false);
				if (_userInfo._playerCostumSet == iType - 20) {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(45);
					iUpgradePrise = 0;
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(59);
				} else {
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(46);
					iUpgradePrise = 0;
					_labelBuy.text = UserInfo.GetInstance().GetStringWithID(60);
				}
			}
		} else if (iType >= 30 && iType < 39) { // item
			if (_userInfo._iScrollTabIndex != 4) {
				return;
			}
			// On the item tab, running buffs show a countdown from 300 seconds, with 120 elapsed
			// showing 180. The medal icon is toggled only for rows where bShowMedal was captured
			// as true.
			if (iType > 33) {
				if (_userInfo._playerItemEnable [iType - 34] == 1) {
					if (bShowMedal) {
						goMedal.SetActive (false);
					}
					float remainTime = 300.0f - _userInfo._playerItemCurTime [iType - 34];

					labelDesc.text = UserInfo.GetInstance().GetStringWithID(61) + remainTime.ToString ("00") + " Sec";
				} else {
					if (bShowMedal) {
						goMedal.SetActive (true);
					}
					labelDesc.text = UserInfo.GetInstance().GetStringWithID(299); 
				}
			}
		}

		// The skill touch button is updated on every tab, but the upgrade button state only while
		// the skill tab is active.
		if (iType >= 40 && iType < 50) {
			DrawSkillTouchIcon ();
			if (_userInfo._iScrollTabIndex != 1) {
				return;
			}
			DrawSkillComponet ();
		}
	}

	/// <summary>
	/// Tap on the row background: collects a full vehicle batch at once, with the same steps as
	/// GetCoinProc. Rows for unowned vehicles and non-vehicle rows do nothing.
	/// </summary>
	public void OnPushUpgradeBG() {
		if (iType >= 10 && iType < 20) { // vehicle
			if (_userInfo._iVehicleLevel [iType - 10] == 0) {
				return;
			}
			if (ReadyToGet == 1) {
				_userInfo.ProcCoinGether (_userInfo._fCurMakeMount [iType - 10]);
				_userInfo.PlayerCoinMount += _userInfo._fCurMakeMount [iType - 10];
				_userInfo._fCurMakeMount [iType - 10] = 0f;
				_userInfo._goVehicle [iType - 10].SetActive (true);
				ReadyToGet = 0;
				gameObject.GetComponent<VehicleMove> ().OnPushVehicleBallon ();
				_OPM.PlayCoinGetSound(UserInfo.eClipIndexForGameview._eClipConinGet);
			}
		}
	}

	/// <summary>
	/// Accessory press, accepted only on tab 6. Type 50 at stage 10 or higher opens the revival
	/// popup with a preview of the medal reward. Type 60 is bought with medals without a cap. Other
	/// types are bought while below their cap. Every purchase sets ReDrawAll so all rows pick up
	/// the new discounts.
	/// </summary>
	public void OnPushAccesaryBtn() {
		if (_userInfo._iScrollTabIndex != 6 ) {
			return;
		}
        if (iType == 50 && _userInfo.playerStage >= 10) {
            _userInfo._goRevivalPopup.SetActive(true);

            // Reward preview = 0.7 * (stage / 7.5)^1.7 * 100, plus 5% per MedalBuff level. Stage
            // 15 gives 0.7 * 2^1.7 * 100 ≈ 227; with MedalBuff level 2 it becomes about 250.
            float stage = _userInfo.playerStage / 7.5f;
            float a = 0.7f;
            float b = 1.7f;
            float c = 100;
            float fOriginalPrice = a * Mathf.Pow(stage, b) * c;
            stage = fOriginalPrice;
            if (_userInfo._iAccesaryLevel[(int)UserInfo.eAccesaryIndex._eAccesaryMedalBuff] > 0) {
                stage = stage + (stage * (0.5f * _userInfo._iAccesaryLevel[(int)UserInfo.eAccesaryIndex._eAccesaryMedalBuff]) / 10f);
            }
            _userInfo._lableMedalRivival.text = "+" + stage.ToString("N0") + "\n(-20% ~ +30%)";
        }
		// Type 60 has its own branch because its cap is 0. SetAccesaryComponent afterwards raises
		// iUpgradePrise for the next level.
		if ( (iType == 60) &&
			_userInfo.PlayerMedalMount >= iUpgradePrise)
		{
			_userInfo.PlayerMedalMount -= iUpgradePrise;
			_userInfo._iAccesaryLevel [iType - 50] += 1;
			_userInfo.ShowUpgradeEffect ();
			SetAccesaryComponent (iType - 50);
			_userInfo.ReDrawAll = 1;
		}

		// Generic purchase for slots 1–9. Slots 0 and 10 have a cap of 0, so this condition fails
		// for them and a type-60 press is never charged twice.
		if (_userInfo._iAccesaryLevel [iType - 50] < _iAccesaryMax [iType - 50] && 
			_userInfo.PlayerMedalMount >= iUpgradePrise) 
		{
			_userInfo.PlayerMedalMount -= iUpgradePrise;
			_userInfo._iAccesaryLevel [iType - 50] += 1;
			_userInfo.ShowUpgradeEffect ();
			SetAccesaryComponent (iType - 50);
			_userInfo.ReDrawAll = 1;
		}
	}
}
