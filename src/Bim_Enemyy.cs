using UnityEngine;

public class Bim_Enemyy : MonoBehaviour {
	public float speed;
	public float destime;
	// Use this for initialization
	void Start () {
		Destroy(gameObject,destime);
		// Pushed once toward -x and removed after destime seconds.
		rigidbody.AddForce(-speed,0,0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
