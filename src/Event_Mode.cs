using UnityEngine;

public class Event_Mode : MonoBehaviour {
	public GameObject Event_Gold2x;
	// Use this for initialization
	void Start () {
	Event_Gold2x.SetActive(false);
	// This is hidden by default and shown only while "event" equals 1.
	if(PlayerPrefs.GetInt("event")==1){
			Event_Gold2x.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
