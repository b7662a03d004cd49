using UnityEngine;

public class Die_Force : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes its max, so x is 0-6, y is 0-4 and z is -5 to 4.
		rigidbody.AddForce(Random.Range(0,7),Random.Range(0,5),Random.Range(-5,5));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
