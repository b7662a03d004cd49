using UnityEngine;

public class ToGame : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// NGUI sends OnClick on tap, and the "game" scene loads directly.
	/// </summary>
	void OnClick(){
		Application.LoadLevel("game");
	}
}
