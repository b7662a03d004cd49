/*
 * Shows one of two shop banners from the saved event_buy: 1 shows the gold one, 2 shows the gem
 * one, and any other value hides both.
 */
using UnityEngine;

public class Event_Shop : MonoBehaviour {
	public GameObject Event_Gold;
	public GameObject Event_Gem;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("event_buy")==1){
			Event_Gold.SetActive(true);
			Event_Gem.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("event_buy")==2){
			Event_Gold.SetActive(false);
			Event_Gem.SetActive(true);
		}
		else{
			Event_Gold.SetActive(false);
			Event_Gem.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Logs the saved value every frame.
		print(PlayerPrefs.GetInt("event_buy"));
	}
}
