using UnityEngine;

public class Gem_Ob : MonoBehaviour {
	public int gold;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider other) {
		if(other.tag=="Player"){
			// The player needs a getgold receiver, because SendMessage errors without one.
			other.gameObject.SendMessage("getgold",gold);
			Destroy(gameObject);
		}
		
	}
}
