using UnityEngine;

public class Event_Game : MonoBehaviour {
	public GameObject Event_Gold;
	public UILabel Label_Gold;
	public UILabel Label_Gold2;
	public GameObject Event_Gold_CLEAR;
	int state_game;
	public UILabel Label_Gold_Clear;
	// Use this for initialization
	void Start () {
	Event_Gold.SetActive(false);
	// The gold banner shows only when "event" is exactly 1.
	if(PlayerPrefs.GetInt("event")==1){
		Event_Gold.SetActive(true);
		}
	state_game=PlayerPrefs.GetInt("Mode");
		// The clear-screen bonus also requires stage mode (Mode 1).
		if(PlayerPrefs.GetInt("event")==1&&state_game==1){
			Event_Gold_CLEAR.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// These labels are filled at game over and at a stage clear, showing this run's gold.
		if(Game.game_state==9||Game.game_state==8){
			Label_Gold.text="Event  +"+Game.gold;
			if(state_game==1){
				Label_Gold2.text="Event  +"+Game.gold;
				Label_Gold_Clear.text=string.Empty+Game.gold;
			}
		}
	}
}
