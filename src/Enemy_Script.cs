/*
 * Damaged, sent by bullets, subtracts from hp. The first time hp reaches zero or below, it spawns
 * death and gold objects, counts the kill, plays a sound and destroys the enemy.
 */
using UnityEngine;

public class Enemy_Script : MonoBehaviour {
	public int hp;
	public GameObject dieob;
	bool die;
	public GameObject OB_GOLD;
	// Use this for initialization
	void Start () {
		die=false;
	}
	
	// Update is called once per frame
	void Update () {

	}
	void Damaged(int damage){
		hp-=damage;
		// die stops a second hit in the same frame from repeating the rewards, because Destroy
		// only takes effect at the end of the frame.
		if(hp<=0&&!die){
			Instantiate(dieob,transform.position,transform.rotation);
			Instantiate(OB_GOLD,transform.position,transform.rotation);
			Game.KillMon++;
			Sound_Manager.instance.SFX_MONDIE();
			die=true;
			Destroy(gameObject);
		}
	}
}
