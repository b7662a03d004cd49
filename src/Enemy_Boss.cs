/*
 * Boss behaviour runs on phase. In phase 0 it slides left until it is within stop_x_pos of the
 * player's x. In phase 1 it fires BIM_OB on a timer and bobs between two heights while drifting
 * along x. Damaged, reached through SendMessage from bullets, sets the global game state to 8 when
 * HP runs out.
 */
using UnityEngine;

public class Enemy_Boss : MonoBehaviour {
	public int phase;
	public int HP;
	public float MOVE_SPEED;
	public float MOVE_SPEED_UPDOWN;
	public float ATTACK_INTERVAL;
	float attack_interval;
	public float stop_x_pos;
	public float stop_y_pos_up;
	public float stop_y_pos_down;
	int phase_updown;
	public GameObject BIM_OB;
	public GameObject BIM_POS;
	public GameObject playerob;
	public Animator animation_this;
	public GameObject dieob;
	// Use this for initialization
	void Start () {
		phase=0;
		phase_updown=0;
		attack_interval=0;
		playerob=GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {
		STATE_ENEMY();
	}
	void STATE_ENEMY(){
		switch(phase){
		case 0:
			// The stop point is relative to the player, so stop_x_pos 10 with the player at x 50
			// ends the approach at x 60. MOVE_SPEED is applied per frame, not per second.
			if(transform.position.x>=stop_x_pos+playerob.transform.position.x){
				transform.Translate(-MOVE_SPEED,0,0);
			}
			else{
			phase=1;
			}			
					break;
		case 1:
			Attack();
			MOVE_UPDOWN();
					break;
		case 2:

					break;
		case 3:

					break;
		case 4:

					break;
		case 9:

					break;
		}
	}
		void Attack(){
		// The timer counts seconds, so with ATTACK_INTERVAL 2 a shot fires every 2 seconds and the
		// timer resets.
		attack_interval+=Time.deltaTime;
		if(attack_interval>=ATTACK_INTERVAL){
	Instantiate(BIM_OB,BIM_POS.transform.position,transform.rotation);
			attack_interval=0;
		}
	}

	void MOVE_UPDOWN(){
		switch(phase_updown){
		case 0:
			// x advances at Player_Script.speed per second while y climbs MOVE_SPEED_UPDOWN per
			// frame until it reaches stop_y_pos_up; case 1 then descends to stop_y_pos_down and
			// the cycle repeats.
			transform.Translate(Player_Script.speed*Time.deltaTime,MOVE_SPEED_UPDOWN,0);
			if(transform.position.y>=stop_y_pos_up){
				phase_updown=1;
			}
			break;
		case 1:
			transform.Translate(Player_Script.speed*Time.deltaTime,-MOVE_SPEED_UPDOWN,0);
			if(transform.position.y<=stop_y_pos_down){
				phase_updown=0;
			}
			break;
		}
	}
		void Damaged(int damage){
		HP-=damage;
		if(HP<=0){
			Instantiate(dieob,transform.position,transform.rotation);
			// State 8 makes Game run its stage-clear branch.
			Game.game_state=8;
			phase=9;
			Destroy(gameObject);

		}
	}
}
