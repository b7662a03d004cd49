using UnityEngine;
using System.Collections;

public class Loading_Script : MonoBehaviour {
    public float nexttime;
	// Use this for initialization
	void Start () {
        PlayerPrefs.SetInt("bgm", 1);
        // Started by name, so renaming NextScene breaks this call silently at runtime.
        StartCoroutine("NextScene");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    IEnumerator NextScene()
    {
        // Fixed three-second wait; nexttime is never read here.
        yield return new WaitForSeconds(3);
        Application.LoadLevel("game");
    }
}
