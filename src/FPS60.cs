using UnityEngine;

public class FPS60 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Requests 60 fps, but Game.Start later raises the cap to 300.
		Application.targetFrameRate = 60;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
