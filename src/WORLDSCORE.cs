/*
 * Starts game services. worldscore shows the leaderboards when the player is signed in and
 * otherwise starts sign-in.
 */
using UnityEngine;

public class WORLDSCORE : MonoBehaviour {
	void Start () {
		
		PlayGameServices.init("YOUR_CLIENT_ID.apps.googleusercontent.com", true, true, true);
	}
	
	void worldscore(){
		if( PlayGameServices.isSignedIn() ) {
			PlayGameServices.showLeaderboards();
		}
		else{
			PlayGameServices.authenticate();
		}
	}

	
}
