using UnityEngine;

public class Out_Delete : MonoBehaviour {
	GameObject playerob;
	// Use this for initialization
	void Start () {
	playerob=GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// Removed once the player is more than 40 units past it.
		if(playerob.transform.position.x>transform.position.x+40){
			Destroy(gameObject);
		}
	}
}
