/*
 * Fills UILabel slots with localized text fetched by numeric ID from the UserInfo singleton.
 * SetBaseLabels writes every slot from 0 to 58 using a hard-coded slot-to-ID mapping. SetSound
 * then rewrites only slot 36 with one of two strings, so calling SetBaseLabels after
 * SetSound(false) puts the ID 105 text back there.
 */
using UnityEngine;
public class LocalizeBase : MonoBehaviour {

	/// <summary>
	/// Assigned in the inspector; it needs at least 59 entries, all non-null, or SetBaseLabels
	/// throws at the first missing slot.
	/// </summary>
	public UILabel[] _levels; 

	/// <summary>
	/// Slot numbers and IDs do not line up, and some IDs fill more than one slot, so keep each slot
	/// paired with its ID when labels are added or reordered in the scene.
	/// </summary>
	public void SetBaseLabels(){

		_levels[ 0].text = UserInfo.GetInstance().GetStringWithID(13); 
		_levels[ 1].text = UserInfo.GetInstance().GetStringWithID(14); 
		_levels[ 2].text = UserInfo.GetInstance().GetStringWithID(15); 
		_levels[ 17].text = UserInfo.GetInstance().GetStringWithID(2); 
		_levels[ 3].text = UserInfo.GetInstance().GetStringWithID(16); 
		_levels[ 4].text = UserInfo.GetInstance().GetStringWithID(17); 
		_levels[ 5].text = UserInfo.GetInstance().GetStringWithID(18); 
		_levels[ 6].text = UserInfo.GetInstance().GetStringWithID(19); 
		_levels[ 7].text = UserInfo.GetInstance().GetStringWithID(20); 
		_levels[ 8].text = UserInfo.GetInstance().GetStringWithID(21); 
		_levels[ 9].text = UserInfo.GetInstance().GetStringWithID(22); 
		_levels[ 10].text = UserInfo.GetInstance().GetStringWithID(23); 
		_levels[ 11].text = UserInfo.GetInstance().GetStringWithID(24); 
		_levels[ 12].text = UserInfo.GetInstance().GetStringWithID(25); 
		_levels[ 13].text = UserInfo.GetInstance().GetStringWithID(26); 

		// Slots 14 to 16 reuse the IDs of slots 11, 9 and 10, and slots 18 and 19 reuse those of
		// slots 3 and 4.
		_levels[ 14].text = UserInfo.GetInstance().GetStringWithID(24); 
		_levels[ 15].text = UserInfo.GetInstance().GetStringWithID(22); 
		_levels[ 16].text = UserInfo.GetInstance().GetStringWithID(23); 
		//18 
		_levels[ 18].text = UserInfo.GetInstance().GetStringWithID(16); 
		_levels[ 19].text = UserInfo.GetInstance().GetStringWithID(17); 
		//20
		_levels[ 20].text = UserInfo.GetInstance().GetStringWithID(5);
		// From here a running index fills consecutive slots: 21 to 27 get IDs 6 to 12, and 28 to
		// 30 get 96 to 98, leaving i at 31.
		int i = 21;
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(6); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(7); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(8); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(9); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(10); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(11); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(12); 

		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(96); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(97); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(98); 

		// The counter already stands at 31, and each reset pins its block to a fixed first slot;
		// ID 106 is skipped, so slot 36 gets 105 and slots 37 and 38 get 107 and 108.
		i = 31; 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(100); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(101); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(102); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(103); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(104); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(105); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(107); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(108); 
		
		i = 39;
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(202); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(203); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(204); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(205); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(206); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(207); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(208); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(209); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(210); 
		// Slot 48 takes ID 213, and 211 and 212 go to slots 49 and 50.
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(213); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(211); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(212); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(214); 

		i = 52;
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(293); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(294); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(295); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(296); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(297); 
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(298);
		_levels[ i++].text = UserInfo.GetInstance().GetStringWithID(299);
		 
	}

	/// <summary>
	/// Only slot 36 changes: true shows ID 105, the same text SetBaseLabels puts there, and false
	/// shows ID 106.
	/// </summary>
	public void SetSound(bool isOn)
	{
		if( isOn)
		{
			_levels[ 36].text = UserInfo.GetInstance().GetStringWithID(105); 
		}
		else
		{
			_levels[ 36].text = UserInfo.GetInstance().GetStringWithID(106); 
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
