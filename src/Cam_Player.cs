using UnityEngine;

public class Cam_Player : MonoBehaviour {
	public Transform playerob;
	float height_gap;
	Vector3 thisvec3;
	// Use this for initialization
	void Start () {
	height_gap=playerob.position.y-transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		// Pins y to a fixed height every frame and leaves x and z untouched.
		thisvec3=new Vector3(transform.position.x,2.672876f,transform.position.z);
		transform.position=thisvec3;
	}
}
