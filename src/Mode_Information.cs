/*
 * Shows one of three panels chosen by State_Mode, which the toxbtn, toinformation and toachi
 * handlers set to 0, 1 or 2. Update enforces the choice every frame and, for panels 1 and 2,
 * refreshes four stat labels from PlayerPrefs.
 */
using UnityEngine;

public class Mode_Information : MonoBehaviour {

	public UILabel R1;
	public UILabel R2;
	public UILabel R3;
	public UILabel R4;
	int State_Mode;
	public GameObject UI_NORMAL;
	public GameObject UI_INFORMATION;
	public GameObject UI_ACHI;
// Use this for initialization
	void Start () {
		State_Mode = 0;
	}
	
	// Update is called once per frame
	void Update () {

		switch (State_Mode) {
		case 0 : 
			UI_NORMAL.SetActive(true);
		UI_INFORMATION.SetActive(false);
		UI_ACHI.SetActive(false);
		break;
		case 1 : 
			UI_NORMAL.SetActive(false);
		UI_INFORMATION.SetActive(true);
		UI_ACHI.SetActive(false);
		UI_Label_Text();
		break;
		case 2 : 
			UI_NORMAL.SetActive(false);
		UI_INFORMATION.SetActive(false);
		UI_ACHI.SetActive(true);
		UI_Label_Text();
		break;
		}
	}
	void UI_Label_Text()
	{
		// Concatenating with string.Empty turns the stored int into text; a missing key shows 0.
		R1.text = string.Empty + PlayerPrefs.GetInt("Data_MonsterKill");
		R2.text = string.Empty + PlayerPrefs.GetInt("Data_Rundistance");
		R3.text = string.Empty + PlayerPrefs.GetInt("Data_Runtime");
		R4.text = string.Empty + PlayerPrefs.GetInt("Data_Maxgold");
	}
	void toxbtn()
	{
		State_Mode = 0;
	}
	void toinformation()
	{
		State_Mode = 1;
	}
	void toachi()
	{
		State_Mode = 2;
	}
}
