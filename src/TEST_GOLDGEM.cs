using UnityEngine;
public class TEST_GOLDGEM : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
		// Debug button: both currencies go to 999999, plus the "BUY" marker Buyob writes on
		// purchase.
		if(GUI.Button(new Rect(0,0,100,100),"addgold,gem")){
		EncryptedPlayerPrefs.SetInt("gold",999999);//골드값
		EncryptedPlayerPrefs.SetInt("gem",999999);//보석값
		PlayerPrefs.SetString("BUY",SystemInfo.deviceUniqueIdentifier);
		}
	}
}
