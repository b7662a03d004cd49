/*
 * Pages through mode panels, showing only UI_MODE[modenum]. The arrow handlers keep modenum within
 * 0 to Length - 1, and other handlers load scenes, with tosurvival saving Mode 0 first.
 */
using UnityEngine;

public class Runmode_Script : MonoBehaviour {

	public GameObject[] UI_MODE;
	int modenum;
	// Use this for initialization
	void Start () {
		modenum = 0;
		SETUI();

		PlayerPrefs.SetInt("bgm" , 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void SETUI()
	{
		for(int a = 0; a < UI_MODE.Length; a++)
		{
			UI_MODE[a].SetActive(false);
		}
		// UI_MODE must be non-empty, since index 0 is shown at Start.
		UI_MODE[modenum].SetActive(true);
	}
	void rightbtn()
	{
		if(modenum < UI_MODE.Length - 1)
		{
			modenum ++;
			SETUI();
		}
	}
	void leftbtn()
	{
		if(modenum > 0)
		{
			modenum --;
			SETUI();
		}
	}

	void torobby()
	{
		Application.LoadLevel("robby");
	}
	void tostage()
	{
		Application.LoadLevel("stagemode");
	}
	
	void tosurvival()
	{
		PlayerPrefs.SetInt("Mode" , 0);
		Application.LoadLevel("Loading");
	}
}
