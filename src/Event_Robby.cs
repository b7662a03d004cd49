using UnityEngine;

public class Event_Robby : MonoBehaviour {
	public GameObject Event_Shop;
	public GameObject Event_Game;
	// Use this for initialization
	void Start () {
	Event_Shop.SetActive(false);
	Event_Game.SetActive(false);
		// This uses >0, so any positive value shows the banner.
		if(PlayerPrefs.GetInt("event_buy")>0){
			Event_Shop.SetActive(true);
		}
		if(PlayerPrefs.GetInt("event")>0){
			Event_Game.SetActive(true);
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
