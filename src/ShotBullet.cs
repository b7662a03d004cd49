/*
 * Pushes a bullet once along its own right direction. Each enemy it touches takes Game.damage and
 * costs one pass, and the bullet is destroyed when pass reaches zero.
 */
using UnityEngine;

public class ShotBullet: MonoBehaviour {
	public float speed;
	public GameObject EF_BLOOD;
	public int pass;
	
	// Use this for initialization
	void Start () {
		rigidbody.AddForce(transform.right *speed);
	}
	void Update () {
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag=="Enemy" && pass>0){
			Instantiate(EF_BLOOD,transform.position,transform.rotation);
			other.gameObject.SendMessage("Damaged",Game.damage);
			pass--;
			if(pass<=0){
				Destroy(gameObject);
			}
		}
	}
}
