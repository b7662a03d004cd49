using UnityEngine;

public class Google_Login : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayGameServices.init("YOUR_CLIENT_ID.apps.googleusercontent.com", true, true, true);

		// Sign-in starts only when the player is not already signed in.
		if( !PlayGameServices.isSignedIn() ) {
			PlayGameServices.authenticate();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
