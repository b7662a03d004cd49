using UnityEngine;

public class Cam_Follow : MonoBehaviour {
	public GameObject TargetPos;
	Vector3 Newpos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Newpos=TargetPos.transform.position;
		Newpos.y=gameObject.transform.position.y;
		// Moves half the remaining gap each frame and keeps its own height.
		transform.position=Vector3.Lerp(transform.position,Newpos,0.5f);
	}
}
