using UnityEngine;

public class Obstacle : MonoBehaviour {

//본체 콜리젼
	public MeshCollider coll;
//감지 콜리젼
	public SphereCollider coll2;

// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Called by name through SendMessage from the player. Both colliders are turned off so that
	/// one obstacle cannot hit twice.
	/// </summary>
	void Hit()
	{
		coll.enabled = false;
		coll2.enabled = false;
	}


}
