/*
 * Every frame, fills twenty labels with progress text of the form "(current/target)". The current
 * value comes from saved PlayerPrefs counters: score, run distance, monster kills and max gold,
 * with five rising targets each.
 */
using UnityEngine;

public class Achievement_Script : MonoBehaviour {

	public UILabel[] NUM_LABEL;
// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Called every frame, so the labels follow any change to the stored counters without a
		// separate refresh call.
		UI_LABEL_CHECK();
	}
	void UI_LABEL_CHECK()
	{
		// NUM_LABEL needs at least 20 entries, grouped in fives per counter. A key never saved
		// reads as 0, so a fresh install shows (0/500) here.
		NUM_LABEL[0].text = "(" + PlayerPrefs.GetInt("score") + "/" + "500)";
		NUM_LABEL[1].text = "(" + PlayerPrefs.GetInt("score") + "/" + "1000)";
		NUM_LABEL[2].text = "(" + PlayerPrefs.GetInt("score") + "/" + "2000)";
		NUM_LABEL[3].text = "(" + PlayerPrefs.GetInt("score") + "/" + "5000)";
		NUM_LABEL[4].text = "(" + PlayerPrefs.GetInt("score") + "/" + "10000)";

		NUM_LABEL[5].text = "(" + PlayerPrefs.GetInt("Data_Rundistance") + "/" + "5000)";
		NUM_LABEL[6].text = "(" + PlayerPrefs.GetInt("Data_Rundistance") + "/" + "10000)";
		NUM_LABEL[7].text = "(" + PlayerPrefs.GetInt("Data_Rundistance") + "/" + "20000)";
		NUM_LABEL[8].text = "(" + PlayerPrefs.GetInt("Data_Rundistance") + "/" + "100000)";
		NUM_LABEL[9].text = "(" + PlayerPrefs.GetInt("Data_Rundistance") + "/" + "500000)";

		// Indices 10 to 14 are kill targets. No value is clamped to its target, so 42 stored kills
		// shows (42/15) and (42/30).
		NUM_LABEL[10].text = "(" + PlayerPrefs.GetInt("Data_MonsterKill") + "/" + "15)";
		NUM_LABEL[11].text = "(" + PlayerPrefs.GetInt("Data_MonsterKill") + "/" + "30)";
		NUM_LABEL[12].text = "(" + PlayerPrefs.GetInt("Data_MonsterKill") + "/" + "100)";
		NUM_LABEL[13].text = "(" + PlayerPrefs.GetInt("Data_MonsterKill") + "/" + "200)";
		NUM_LABEL[14].text = "(" + PlayerPrefs.GetInt("Data_MonsterKill") + "/" + "500)";

		NUM_LABEL[15].text = "(" + PlayerPrefs.GetInt("Data_Maxgold") + "/" + "1000)";
		NUM_LABEL[16].text = "(" + PlayerPrefs.GetInt("Data_Maxgold") + "/" + "5000)";
		NUM_LABEL[17].text = "(" + PlayerPrefs.GetInt("Data_Maxgold") + "/" + "40000)";
		NUM_LABEL[18].text = "(" + PlayerPrefs.GetInt("Data_Maxgold") + "/" + "100000)";
		NUM_LABEL[19].text = "(" + PlayerPrefs.GetInt("Data_Maxgold") + "/" + "500000)";


	
	
	}
}
