using UnityEngine;

public class CamFollow : MonoBehaviour {
	public GameObject playerob;
	public int xpos;
	private Vector3 pos;
	// Use this for initialization
	void Start () {
		pos=Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void FixedUpdate () {
		// Follows the player's x only, offset by xpos, while y and z stay zero.
		pos.x=playerob.transform.position.x+xpos;
		transform.position=pos;
	}
}
