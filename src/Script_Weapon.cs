/*
 * Drives the weapon selection screen. gunnum picks which of the gunob models is shown. Every
 * frame, Update recomputes that gun's damage, fire rate, penetration and prices from its stored
 * level, refreshes the sliders and labels, and shows or hides the buy and upgrade buttons by
 * ownership. The handler methods move gunnum, spend gold or gems from EncryptedPlayerPrefs, and
 * write the "weapon_have" and "weapon_lv" arrays. torobby saves the chosen gun and its stats
 * before loading the next scene.
 */
using UnityEngine;

public class Script_Weapon : MonoBehaviour {
	public GameObject[] gunob;
	public int maxgun;
	private int gunnum;
	public UILabel gunname;
	public UISlider DAM,RATE,PEN;
	public UILabel gunlv;
	private int dam;
	private float rate;
	private int pen;
	public GameObject BTN_BUY,BTN_UPGRADE,Lockob;
	private bool gunhave;
	private int price_buy;
	private int price_upgrade;
	public UILabel label_price_upgrade,label_price_buy,label_plus;
	public GameObject img_gold,img_gem;
	public AudioClip click,click_buy,click_error;
	// Use this for initialization
	void Start () {
		// Begins on the saved gun. Setting gunhave here only matters until the first Update,
		// because CheckWeapon rewrites it every frame.
		gunnum=PlayerPrefs.GetInt("gun");
		setgun();
		gunhave=true;
		price_upgrade=0;
		price_buy=0;
	}
	
	// Update is called once per frame
	void Update () {
		setguninformation();
		UISET();
		CheckWeapon();
	}
	void CheckWeapon(){
		// Both stored arrays are indexed by gunnum, so each must hold at least maxgun entries.
		if(PlayerPrefsPro.GetBoolArray("weapon_have")[gunnum]==true){
			BTN_BUY.SetActive(false);
			// Level 10 is the cap, so the upgrade button disappears once a gun reaches it.
			if(PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum]<10)
				BTN_UPGRADE.SetActive(true);
			else
				BTN_UPGRADE.SetActive(false);

				Lockob.SetActive(false);
			gunhave=true;
		}
		else{
			BTN_BUY.SetActive(true);
			BTN_UPGRADE.SetActive(false);
			Lockob.SetActive(true);
			gunhave=false;
		}
	}
	void UISET(){
		// Each slider is scaled to 0..1. Fire rate is an interval, so it is inverted: the Hand Gun
		// at 0.5 gives 0.2 and the Machine Gun at 0.15 gives about 0.67.
		DAM.value=dam/60f;
		RATE.value=0.1f/rate;		
		PEN.value=pen/6f;
		gunlv.text="(+"+PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum]+")";		
		label_price_upgrade.text=""+price_upgrade;
		label_price_buy.text=""+price_buy;
		label_plus.text="( +"+PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum]+")";	
		// Gun 6 is bought with gems, so the gem icon replaces the gold one.
		if(gunnum==6){
			img_gold.SetActive(false);
			img_gem.SetActive(true);
		}
		else{
			img_gold.SetActive(true);
			img_gem.SetActive(false);
		}
	}
	void setguninformation(){
		switch(gunnum){
		case 0:
			gunname.text="Hand Gun";
			// Stats grow from level 1. For example, the Hand Gun at level 3 has 10 + 2 = 12 damage
			// and costs 200 * 3 = 600 gold to upgrade.
			dam=10+(PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum]-1)*1;
			rate=0.5f;
			pen=1;
			price_buy=0;
			price_upgrade=200*PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum];
			break;
			
		case 1:
			gunname.text="Black Gun";
			dam=10+(PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum]-1)*1;
			rate=0.2f;
			pen=1;
			price_buy=1500;
			
				
			price_upgrade=240*PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum];
			break;
			
		case 2:
			gunname.text="Machine Gun";			
			dam=11+(PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum]-1)*1;
			rate=0.15f;	
			pen=2;
			price_buy=3000;		
			price_upgrade=400*PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum];
			break;
			
			
		case 3:
			gunname.text="Shot Gun";
			dam=14+(PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum]-1)*1;
			rate=0.45f;
			pen=1;
			price_buy=5000;
			price_upgrade=400*PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum];
			break;
		case 4:
			gunname.text="Rifle Gun";
			// The Rifle gains 2 damage per level, giving 20 + 9 * 2 = 38 at level 10.
			dam=20+(PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum]-1)*2;
			rate=0.5f;
			pen=4;
			price_buy=7000;
			price_upgrade=500*PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum];
			break;
			
			
		case 5:
			gunname.text="Electric hand";
			dam=24+(PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum]-1)*3;
			rate=0.4f;
			pen=1;
			price_buy=10000;
			price_upgrade=500*PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum];
			break;
			
		case 6:
			gunname.text="Bazooka";
			// The Bazooka gains 3 per level, so at level 10 it reaches 30 + 27 = 57, just under
			// the damage slider's scale of 60.
			dam=30+(PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum]-1)*3;
			rate=0.7f;
			pen=4;
			// This price is in gems, not gold, and tobuy checks it against gems.
			price_buy=50;
			price_upgrade=1000*PlayerPrefsPro.GetIntArray("weapon_lv")[gunnum];
			break;
		}
	}
	void btnright(){
		// Selection does not wrap: at either end the error sound plays and gunnum stays the same.
		if(gunnum<maxgun-1){
			gunnum+=1;
			setgun();
			audio.PlayOneShot(click);
		}	
		else 
			audio.PlayOneShot(click_error);
		
	}
	void btnleft(){
		if(gunnum>0){
			gunnum-=1;
			setgun();
			audio.PlayOneShot(click);
		}	
		else 
			audio.PlayOneShot(click_error);
	}
	/// <summary>
	/// Hides all maxgun models and then shows one, so gunob needs maxgun entries and gunnum must be
	/// within them.
	/// </summary>
	void setgun(){
		for(int i=0;i<maxgun;i++)
			gunob[i].SetActive(false);
		gunob[gunnum].SetActive(true);
	}
	void torobby(){
		// gunhave comes from the latest CheckWeapon call.
		if(gunhave){
			audio.PlayOneShot(click);
		// Saves the chosen index with its fire interval and damage so that later scenes can read
		// them from PlayerPrefs.
		PlayerPrefs.SetInt("gun",gunnum);
		PlayerPrefs.SetFloat("AT_speed",rate);
		PlayerPrefs.SetInt("AT_dam",dam);

		Application.LoadLevel("loading_torobby");
		}
		else{
			// An unowned gun cannot be taken, so the view falls back to the last saved gun.
			gunnum=PlayerPrefs.GetInt("gun");
			setgun();
			audio.PlayOneShot(click_error);
		}
	}
	void tobuy(){
		// Only the Bazooka is paid for in gems; every other gun is paid for in gold.
		if(gunnum==6){
			if(EncryptedPlayerPrefs.GetInt("gem")>=price_buy){				
				bool[]  have=PlayerPrefsPro.GetBoolArray("weapon_have");
				have[gunnum]=true;
				PlayerPrefsPro.SetBoolArray("weapon_have",have);
				audio.PlayOneShot(click_buy);
				EncryptedPlayerPrefs.SetInt("gem",EncryptedPlayerPrefs.GetInt("gem")-price_buy);
			}
			else {audio.PlayOneShot(click_error);}
		}else if(EncryptedPlayerPrefs.GetInt("gold")>=price_buy){	
			audio.PlayOneShot(click_buy);
			bool[]  have=PlayerPrefsPro.GetBoolArray("weapon_have");
			have[gunnum]=true;
			PlayerPrefsPro.SetBoolArray("weapon_have",have);

			EncryptedPlayerPrefs.SetInt("gold",EncryptedPlayerPrefs.GetInt("gold")-price_buy);
		}
		else {audio.PlayOneShot(click_error);}
	}	
	/// <summary>
	/// Upgrades always cost gold, including the Bazooka's. The price comes from the last
	/// setguninformation pass.
	/// </summary>
	void toupgrade(){
		if(EncryptedPlayerPrefs.GetInt("gold")>=price_upgrade){			
				int[]  lv=PlayerPrefsPro.GetIntArray("weapon_lv");
			// The whole level array is read, one entry is incremented, and the array is written
			// back.
			lv[gunnum]++;
				PlayerPrefsPro.SetIntArray("weapon_lv",lv);
				audio.PlayOneShot(click_buy);
		EncryptedPlayerPrefs.SetInt("gold",EncryptedPlayerPrefs.GetInt("gold")-price_upgrade);
		}
		else {audio.PlayOneShot(click_error);}
	}
}
