/*
 * Pushes a bullet along +x with a single force and destroys it after destime. On trigger contact
 * it damages enemies with the shared Game.damage through SendMessage, and its pass count and
 * guntype decide when it disappears.
 */
using UnityEngine;

public class Bullet: MonoBehaviour {
	public float speed;
	public GameObject EF_BLOOD;
	public int pass;
	public float destime;
	public int guntype;
	public GameObject EF_OBSTACLE;
	// Use this for initialization
	void Start () {
		Destroy(gameObject,destime);
		rigidbody.AddForce(speed,0,0);
	}
	void Update () {

	}
	
	void OnTriggerEnter(Collider other) {
		// Enemies are hit while pass is positive, or at any pass for gun types other than 0 and 7.
		// Only types 0 and 7 are removed when pass reaches zero. For example, guntype 0 with pass
		// 1 hits once, pass drops to 0, and the bullet is destroyed.
		if(other.tag=="Enemy" && (pass>0 || guntype!=0 && guntype!=7)){
			Instantiate(EF_BLOOD,transform.position,transform.rotation);
			other.gameObject.SendMessage("Damaged",Game.damage);
			pass--;
			if(pass<=0){
			if(guntype==0){
					Destroy(gameObject);
			}
			else if(guntype==7){
						Instantiate(EF_BLOOD,transform.position,transform.rotation);
					Destroy(gameObject);
				}
			}
		}
		if(other.tag=="Obstacle"){
			if(guntype==7){
				Instantiate(EF_BLOOD,transform.position,transform.rotation);
					Destroy(gameObject);
			}
			else{
			Instantiate(EF_OBSTACLE,transform.position,transform.rotation);
					Destroy(gameObject);
			}
		}
	}
}
