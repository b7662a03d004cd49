/*
 * Skin selection screen, where state is the skin being viewed, starting at the saved skin. Each
 * frame checkchar derives name, ability text, hp and prices from the stored skin_lv level, sethp
 * fills the health bar, and CheckSkin shows lock, buy or upgrade controls from skin_have. Arrow
 * buttons change state and retexture the model. btn_buy and btn_upgrade spend currency and rewrite
 * the stored arrays, and torobby saves HP and skin only for an owned skin.
 */
using UnityEngine;

public class Script_Skin : MonoBehaviour {

//상태값
	int state;
//맥스
	public int maxskin;
//체력
	int hp;

 

//머테리얼
	public Material[] MAT_skin;
//몸체
	public GameObject[] playerob;

//이름 라벨
	public UILabel label_ability;
	public UILabel charname;
//체력 슬라이더
	public UISlider BAR_HP;


//가격 저장
	int price_buy;
	int price_upgrade;

//가격표시 라벨
	public UILabel label_price_buy;
	public UILabel label_price_upgrade;
	public UILabel label_plus;

	public GameObject btn_buy_ob;
	public GameObject btn_upgrade_ob;
	public GameObject lock_ob;
	public GameObject sprite_gold;
	public GameObject sprite_gem;
//효과음
	public AudioClip Click;
	public AudioClip Click_buy;
	public AudioClip Click_error;
	

// Use this for initialization
	void Start () {
		state = PlayerPrefs.GetInt("skin");
		setskin();

	}
	
	// Update is called once per frame
	void Update () {
		checkchar();
		sethp();
		CheckSkin();



	}

	void CheckSkin()
	{
		// Both stored arrays are read whole every frame and indexed by state, so they must be at
		// least maxskin long.
		if(PlayerPrefsPro.GetBoolArray("skin_have")[state] == true)
		{
			//락을 빼고 바이를 없앰
			lock_ob.SetActive(false);
			btn_buy_ob.SetActive(false);
			// Levels stop at 30: the upgrade button hides once a skin reaches it.
			if(PlayerPrefsPro.GetIntArray("skin_lv")[state] < 30)
			{
				btn_upgrade_ob.SetActive(true);
			}
			else
			{
				btn_upgrade_ob.SetActive(false);
			}
		}
		else
		{
			//락을 넣고 바이를 넣음
			lock_ob.SetActive(true);
			btn_buy_ob.SetActive(true);
			btn_upgrade_ob.SetActive(false);

			//여기는 바이 아이콘을 돈 아이콘 젬아이콘으로 바꿔준다
			if(state >= 6)
			{
				// Skins 6 and up are bought with gems and the rest with gold, matching the split
				// in btn_buy.
				sprite_gold.SetActive(false);
				sprite_gem.SetActive(true);
			}
			else
			{
				sprite_gold.SetActive(true);
				sprite_gem.SetActive(false);
			}
		}
		//가격넣기
		label_price_buy.text = string.Empty + price_buy;
		label_price_upgrade.text = string.Empty + price_upgrade;

		label_plus.text = "(+" + PlayerPrefsPro.GetIntArray("skin_lv")[state] + ")";
	}
	void sethp()
	{
		// The bar is full at 300 hp; for example, 160 hp gives 0.53.
		BAR_HP.value = (float)hp / 300;
	}
//hp , 설명다루기
	void checkchar()
	{
		//blackjo
		switch(state)
		{
			case 0 : charname.text = "Black Jo";
						//능력
						label_ability.text = "None";
					//체력
						hp = 100 + PlayerPrefsPro.GetIntArray("skin_lv")[state] * 4;

						price_buy = 0;
						// Black Jo has hp of 100 + 4 per level and an upgrade cost of 100 + 100 x
						// (level - 1), so level 1 costs 100 and level 5 costs 500.
						price_upgrade = 100 + 100 * (PlayerPrefsPro.GetIntArray("skin_lv")[state] -1);
						break;
			case 1 : charname.text = "Hunter\nJane";
									//능력
						label_ability.text = "None";
					//체력
						hp = 100 + PlayerPrefsPro.GetIntArray("skin_lv")[state] * 5;

						price_buy = 1000;
						price_upgrade = 100 + 100 * (PlayerPrefsPro.GetIntArray("skin_lv")[state] -1);
						break;
			case 2 : charname.text = "Sally";
									//능력
						label_ability.text = "None";
					//체력
						hp = 100 + PlayerPrefsPro.GetIntArray("skin_lv")[state] * 5;

						price_buy = 1000;
						price_upgrade = 100 + 100 * (PlayerPrefsPro.GetIntArray("skin_lv")[state] -1);
						break;
			case 3 : charname.text = "Boomboom";
									//능력
						label_ability.text = "None";
					//체력
						hp = 110 + PlayerPrefsPro.GetIntArray("skin_lv")[state] * 5;

						price_buy = 1500;
						// Boomboom uses 110 per level step: level 3 costs 100 + 110 x 2 = 320.
						price_upgrade = 100 + 110 * (PlayerPrefsPro.GetIntArray("skin_lv")[state] -1);
						break;
			case 4 : charname.text = "Space Boom";
									//능력
						label_ability.text = "[0088FF]Additional health";
					//체력
						hp = 140 + PlayerPrefsPro.GetIntArray("skin_lv")[state] * 7;

						price_buy = 2000;
						// Space Boom has hp of 140 + 7 per level; at level 10 that is 210, or 0.7
						// of the bar.
						price_upgrade = 100 + 140 * (PlayerPrefsPro.GetIntArray("skin_lv")[state] -1);
						break;
			case 5 : charname.text = "Caite";
									//능력
						label_ability.text = "None";
					//체력
						hp = 100 + PlayerPrefsPro.GetIntArray("skin_lv")[state] * 5;

						price_buy = 1000;
						price_upgrade = 100 + 100 * (PlayerPrefsPro.GetIntArray("skin_lv")[state] -1);
						break;
			//Point is jem character start!
			case 6 : charname.text = "Susan";
									//능력
						label_ability.text = "[00FF00]Recovery 2X";
					//체력
						hp = 120 + PlayerPrefsPro.GetIntArray("skin_lv")[state] * 6;

						// From here on price_buy is counted in gems.
						price_buy = 30;
						// Gem skins upgrade at 100 + 200 x (level - 1), still paid in gold by
						// btn_upgrade; level 2 costs 300.
						price_upgrade = 100 + 200 * (PlayerPrefsPro.GetIntArray("skin_lv")[state] -1);

						break;
			case 7 : charname.text = "Barell";
									//능력
						label_ability.text = "[00FF00]High Health";
					//체력
						hp = 160 + PlayerPrefsPro.GetIntArray("skin_lv")[state] * 8;

						price_buy = 30;
						price_upgrade = 100 + 200 * (PlayerPrefsPro.GetIntArray("skin_lv")[state] -1);

						break;
			case 8 : charname.text = "Cashe";
									//능력
						label_ability.text = "[00FF00]Gold 2X";
					//체력
						hp = 120 + PlayerPrefsPro.GetIntArray("skin_lv")[state] * 6;

						price_buy = 50;
						price_upgrade = 100 + 200 * (PlayerPrefsPro.GetIntArray("skin_lv")[state] -1);
						break;
			case 9 : charname.text = "Flare";
									//능력
						label_ability.text = "[00FF00]Magnet";
					//체력
						hp = 120 + PlayerPrefsPro.GetIntArray("skin_lv")[state] * 6;

						price_buy = 50;
						price_upgrade = 100 + 200 * (PlayerPrefsPro.GetIntArray("skin_lv")[state] -1);
						break;

		}
	}
	void setskin()
	{
		//머테리얼 셋!
		//색상 매핑된 머테리얼
		for(int a = 0; a < 6; a++)
		{
			// Only the first six playerob parts are retextured, and MAT_skin needs a material for
			// every state index.
			playerob[a].renderer.material = MAT_skin[state];
		}
	}

	void torobby()
	{
		if(PlayerPrefsPro.GetBoolArray("skin_have")[state] == true)
		{
			audio.PlayOneShot(Click);
			//스텟 저장
			PlayerPrefs.SetInt("HP" , hp);
			PlayerPrefs.SetInt("skin" , state);

			Application.LoadLevel("loading_torobby");
		}
		else
		{
			//선택
			state = PlayerPrefs.GetInt("skin");
			// An unowned skin cannot be kept: the view falls back to the saved skin with an error
			// sound.
			setskin();

			audio.PlayOneShot(Click_error);
		}
	}
	void btn_right()
	{
		// state stays within 0 to maxskin - 1, and the arrows play an error sound at either end.
		if(state < maxskin - 1)
		{
			state ++;
			setskin();
			audio.PlayOneShot(Click);
		}
		else
		{
			audio.PlayOneShot(Click_error);
		}



	}
	void btn_left()
	{
		if(state > 0)
		{
			state --;
			setskin();
			audio.PlayOneShot(Click);
		}
		else
		{
			audio.PlayOneShot(Click_error);
		}
	
	}
	void btn_buy()
	{

		if(state >= 6)
		{
			if(EncryptedPlayerPrefs.GetInt("gem") >= price_buy)
			{
				// The stored array is read, changed at one index and written back whole.
				bool[] have = PlayerPrefsPro.GetBoolArray("skin_have");
				have[state] = true;
				PlayerPrefsPro.SetBoolArray("skin_have" , have);
				EncryptedPlayerPrefs.SetInt("gem" , EncryptedPlayerPrefs.GetInt("gem") - price_buy);
				//sound
				audio.PlayOneShot(Click_buy);
			}
			else
			{
				//boom
				audio.PlayOneShot(Click_error);
			}
		}
		else
		{
			if(EncryptedPlayerPrefs.GetInt("gold") >= price_buy)
			{
			bool[] have = PlayerPrefsPro.GetBoolArray("skin_have");
			have[state] = true;
			PlayerPrefsPro.SetBoolArray("skin_have" , have);
			EncryptedPlayerPrefs.SetInt("gold" , EncryptedPlayerPrefs.GetInt("gold") - price_buy);
			//sound
				audio.PlayOneShot(Click_buy);
			}
			else
			{
				//boom
				audio.PlayOneShot(Click_error);
			}
		}
	}
	void btn_upgrade()
	{
		// Upgrades cost gold for every skin, gem skins included.
		if(EncryptedPlayerPrefs.GetInt("gold") >= price_upgrade)
		{
			int[] lv = PlayerPrefsPro.GetIntArray("skin_lv");
			// Raising the level also raises price_upgrade and hp, because checkchar recomputes
			// both on the next frame.
			lv[state] = lv[state] + 1;
			PlayerPrefsPro.SetIntArray("skin_lv" , lv);
			EncryptedPlayerPrefs.SetInt("gold" , EncryptedPlayerPrefs.GetInt("gold") - price_upgrade);
			//sound
			audio.PlayOneShot(Click_buy);
		}
		else
		{
			//boom
			audio.PlayOneShot(Click_error);
		}

	}
}
