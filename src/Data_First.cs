using UnityEngine;

/// <summary>
/// Writes default save data on the first launch only. The "firstrun" value moves 0 → 1 → 2 so that
/// each block runs only once per install.
/// </summary>
public class Data_First : MonoBehaviour {

//스킨 획득 여뷰
	public bool[] SKIN_HAVE;
//스킨 강화
	public int[] SKIN_LV;
//Point is skin
//==================================================================
//무기 획득 여뷰
	public bool[] WEAPON_HAVE;
//무기 강화
	public int[] WEAPON_LV;
//End of weapon
//==================================================================
//스테이지 오픈
	public bool[] STAGE_CLEAR;


//Stage data
//==================================================================
// Use this for initialization
	void Start () {
		// On a fresh install GetInt returns 0, so this block seeds the arrays with their Inspector
		// values. Their lengths fix the saved array sizes that the shop screens index.
		if(PlayerPrefs.GetInt("firstrun") == 0)
		{
			PlayerPrefsPro.SetBoolArray("skin_have" , SKIN_HAVE);
			PlayerPrefsPro.SetBoolArray("weapon_have" , WEAPON_HAVE);
			PlayerPrefsPro.SetIntArray("skin_lv" , SKIN_LV);
			PlayerPrefsPro.SetIntArray("weapon_lv" , WEAPON_LV);

			EncryptedPlayerPrefs.SetInt("gold" , 0);
			EncryptedPlayerPrefs.SetInt("gem" , 0);

			PlayerPrefs.SetInt("gun" , 0);
			PlayerPrefs.SetFloat("AT_speed" , 0.5f);
			PlayerPrefs.SetInt("AT_dam" , 10);
			PlayerPrefs.SetInt("HP" , 100);
			PlayerPrefs.SetInt("skin" , 0);

			// This must be set before the check below, or a fresh install would skip seeding the
			// stage data.
			PlayerPrefs.SetInt("firstrun" , 1);
		}

		// This is kept separate from the block above so that saves already at 1 still receive
		// STAGE_CLEAR.
		if (PlayerPrefs.GetInt("firstrun") == 1)
		{
			PlayerPrefsPro.SetBoolArray("STAGE_CLEAR" , STAGE_CLEAR);
			PlayerPrefs.SetInt("firstrun" , 2);
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
