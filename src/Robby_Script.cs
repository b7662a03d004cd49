using UnityEngine;

/// <summary>
/// The lobby. Escape opens the exit panel, and the button handlers are called by name from the UI.
/// </summary>
public class Robby_Script : MonoBehaviour {

// UI
//상태에 따른 UI
	public GameObject UI_NORMAL;
	public GameObject UI_EXIT;
// 상태 ob
	public GameObject OB_PLAYER;
//로비 상태
	int state;

// Use this for initialization
	void Start () {
		state = 0;

		PlayerPrefs.SetInt("bgm" , 0);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			state = 1;
		}
	// The state is reapplied every frame, so the panels always match it.
	RobbyState();
	}
	void RobbyState()
	{
		switch (state) {
		//일반
		case 0 : 
			UI_EXIT.SetActive(false);
			UI_NORMAL.SetActive(true);
			OB_PLAYER.SetActive(true);
		break;
		//종료 선택
		case 1 : 
			UI_EXIT.SetActive(true);
			UI_NORMAL.SetActive(false);
			OB_PLAYER.SetActive(false);
		break;
		

		}
	}


//게임으로 !
	void togame()
	{
		Application.LoadLevel("runmode");
	}

//상점 으로 !
	void toshop()
	{
		Application.LoadLevel("shop");
	}
//무기 선택으로 !
	void toweapon()
	{
		Application.LoadLevel("weapon");
	}
//스킨 선택으로 !
	void toskin()
	{
		Application.LoadLevel("loading_toskin");
	}
	
	void toexit()
	{
		Application.Quit();
	}
	/// <summary>
	/// Closes the exit panel. Update shows the normal UI again on the next frame.
	/// </summary>
	void toresume()
	{
		state = 0;
	}

}
