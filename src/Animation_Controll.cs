using UnityEngine;

/// <summary>
/// This holds the player Animator reference and has no behaviour of its own.
/// </summary>
public class Animation_Controll : MonoBehaviour {
	public Animator playerani;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
