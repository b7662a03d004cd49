/*
 * Reads the saved skin index and HP from PlayerPrefs at start, sizes two HP bar sprites in
 * proportion to HP, and shows only the Magob object that matches the skin.
 */
using UnityEngine;

public class Ability_Script : MonoBehaviour {
	public GameObject[] Magob;
	int skinnum;
	public UISprite HPBAR1;
	public UISprite HPBAR2;

	// Use this for initialization
	void Start () {
		skinnum=PlayerPrefs.GetInt("skin");
		SetAbility();
	}
	void SetAbility(){
		// For example, HP 100 gives widths of 250 and 240.
		HPBAR1.SetDimensions((int)(PlayerPrefs.GetInt("HP")*2.5f),52);
		HPBAR2.SetDimensions((int)(PlayerPrefs.GetInt("HP")*2.4f),40);
		// Magob must hold at least 10 entries, and skinnum must be a valid index into it.
		for(int i=0;i<10;i++){
			Magob[i].SetActive(false);
		}
		Magob[skinnum].SetActive(true);
		switch(skinnum){
		case 0:

			break;
		case 1:

			break;
		case 2:

			break;
		case 3:

			break;
		case 4:

			break;
		case 5:

			break;
		case 6:

			break;
		case 7:

			break;
		case 8:

			break;
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
