using UnityEngine;

public class Sound_Manager : MonoBehaviour {
	public static Sound_Manager instance;
	public AudioClip SFX_ZOMDIE;
	// Use this for initialization
	void Start () {
		instance=this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SFX_MONDIE(){
		print("sdfsd");
			// This needs an AudioSource on this object, and PlayOneShot lets clips overlap.
			audio.PlayOneShot(SFX_ZOMDIE);
	}
}
