using UnityEngine;

public class Buyob : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void plusgem(int i){
		EncryptedPlayerPrefs.SetInt("gem",EncryptedPlayerPrefs.GetInt("gem")+i);
		if(PlayerPrefs.GetInt("event_buy")==2)			
			EncryptedPlayerPrefs.SetInt("gem",EncryptedPlayerPrefs.GetInt("gem")+i);
	}
}
