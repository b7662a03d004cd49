/*
 * Stage picker: Start loads the STAGE_CLEAR flags, colours each stage sprite green if open or grey
 * if not, and reopens the page saved in STAGE_MODE_SELECT. Arrow handlers page through UI_STAGE
 * within its bounds. stage_go launches only an open stage below maxstage.
 */
using UnityEngine;

public class StageMode_Script : MonoBehaviour {

//스테이지 범위
public UISprite[] STAGE_SPRITER;
bool[] STAGE_BOOL;
// Use this for initialization
public AudioClip CLICK;
public AudioClip CLICK_ERROR;

public GameObject[] UI_STAGE;
int nownum;
public int maxstage;

	void Start () {
	
		PlayerPrefs.SetInt("bgm" , 0);

			STAGE_BOOL = PlayerPrefsPro.GetBoolArray("STAGE_CLEAR");
			SET_STAGE();
			nownum = PlayerPrefs.GetInt("STAGE_MODE_SELECT") ;
			Set_Stage_UI();
	}
	void tomode()
	{
		Application.LoadLevel("runmode");
	}
	void stage_go(int stagenum)
	{
//오픈 되었으면
		if(STAGE_BOOL[stagenum] == true && stagenum < maxstage)
		{
			audio.PlayOneShot(CLICK);
			// Saves the chosen stage, Mode 1 and the current page before loading, so a return to
			// this screen reopens the same page.
			PlayerPrefs.SetInt("Stage" , stagenum);
			PlayerPrefs.SetInt("Mode" , 1);
			PlayerPrefs.SetInt("STAGE_MODE_SELECT" , nownum);
			Application.LoadLevel("loading_tostagegame");
		}
//안되있으면
		else
		{
		audio.PlayOneShot(CLICK_ERROR);

		}

	}
	void SET_STAGE()
	{
		// STAGE_BOOL must have an entry for every sprite in STAGE_SPRITER.
		for(int a = 0; a < STAGE_SPRITER.Length; a++)
		{
			if(STAGE_BOOL[a] == true)
			{
				STAGE_SPRITER[a].color = Color.green;
			}
			else
			{
				STAGE_SPRITER[a].color = Color.gray;
			}
		}
	}

	void rightbtn()
	{
		if(UI_STAGE.Length - 1 > nownum)
		{
			audio.PlayOneShot(CLICK);
			nownum ++;
			Set_Stage_UI();
		}
		else
		{
			audio.PlayOneShot(CLICK_ERROR);
		}
	}
	void leftbtn()
	{
		if(0 < nownum)
		{
			audio.PlayOneShot(CLICK);
			nownum --;
			Set_Stage_UI();
		}
		else
		{
			audio.PlayOneShot(CLICK_ERROR);
		}

	}
	void Set_Stage_UI()
	{
		for(int a = 0; a < UI_STAGE.Length; a++)
		{
			UI_STAGE[a].SetActive(false);
		}
		UI_STAGE[nownum].SetActive(true);
	}
}
