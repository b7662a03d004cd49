using UnityEngine;

public class bgm : MonoBehaviour {
	public AudioSource thisaudio;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
		// "bgm" 0 plays and 1 mutes; any other value leaves mute unchanged.
		switch(PlayerPrefs.GetInt("bgm")){
		case 0:
			thisaudio.mute=false;
			break;
		case 1:
			thisaudio.mute=true;
			break;
		}
	}
}
