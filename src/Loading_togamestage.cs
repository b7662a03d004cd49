using UnityEngine;
using System.Collections;

public class Loading_togamestage : MonoBehaviour {
	
	public float nexttime;
	// Use this for initialization
	void Start () {
		StartCoroutine("NextScene");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator NextScene(){
		// WaitForSeconds uses scaled time, so a zero timeScale would stall this.
		yield return new WaitForSeconds(nexttime);
		Application.LoadLevel("game_stage");
	}
}
