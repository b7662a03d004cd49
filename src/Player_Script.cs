/*
 * Drives the runner. Update sets Game.score from the x position and pulls ypos down while
 * airborne; when Game.game_state is 0 it also moves forward at speed and counts the shot cooldown,
 * while states 8 and 9 keep only vertical motion. Attack and Jump act only in state 0. Trigger
 * contacts add gold or health, or take 30 hp and start a timed invincibility that blocks further
 * damage.
 */
using UnityEngine;
using System.Collections;

public class Player_Script : MonoBehaviour {

// Use this for initialization

//캐릭터 컨트롤러
	public CharacterController playercontroll;
// 달리는 스피드 딜레이
	public static float speed;
// 점프파워 딜레이
	private float jump;
// 공격제한 딜레이
	private float gunspeed;
//점프 제한용
	private bool jumpbool;
//더블점프 제한용
	private bool doublejump;
// 총알 오브젝트
	public GameObject[] bullet;
//총구 좌표 오브젝트
	public GameObject firepos;
//Y좌표 중력
	public float gravity;
//Y좌표 
	public float ypos;
//점프력
	public float jumppower;
//총 이펙트
	public GameObject[] ef_gunfire;
//C 이펙트
	public GameObject ef_gold;
//H 이펙트
	public GameObject ef_heart;
//피격 이펙트
	public GameObject ef_hit;
//캐릭터 애니
	public Animator playerani;

//사운드 모음
//총소리들
	public AudioClip[] SFX_GUN;
//코인 먹는 소리
	public AudioClip SFX_COIN;
//하트 먹는 소리
	public AudioClip SFX_HEART;
//점프 소리
	public AudioClip SFX_JUMP;
//데미지 소리
	public AudioClip SFX_DAMAGED;

//자신의 오브젝트
	GameObject thisob;
	public ParticleSystem EF_DUST;

//카메라 애니
	public Animator camani;

//빨간 이펙트
	public GameObject redimg;
//무적 모드
	bool Invincibility;
	public GameObject[] playerob;

	void Start () {
		// speed is static, so this value is shared by every Player_Script and reset to 13 whenever
		// one starts.
		speed = 13;
		gunspeed = 0;
		thisob = gameObject;
		jump = 0;
		jumpbool = false;
		doublejump = false;
		ypos = 0;
		SetChar();
		// Runs SetPosRot at once and then every 3 seconds, holding z at 0 and clearing rotation.
		InvokeRepeating("SetPosRot" , 0 , 3);
		Invincibility = false;
	}

	void getgold(int amount)
	{
		Game.gold = Game.gold + amount;
		
		Instantiate(ef_gold , transform.position , transform.rotation);
		audio.PlayOneShot(SFX_COIN);
	}
	void SetChar()
	{
		switch (PlayerPrefs.GetInt("skin")) {
		case 0 :  break;
		case 1 :  break;
		case 2 :  break;
		case 3 :  break;
		case 4 :  break;
		case 5 :  break;
		case 6 :  break;
		case 7 :  break;
		case 8 :  break;
		case 9 :  break;
		}
	}
	// Update is called once per frame
	void Update () {
		// Score is the x position truncated toward zero; x = 123.7 gives 123.
		Game.score = (int)thisob.transform.position.x;

		if(!playercontroll.isGrounded)
		{
			// ypos is passed to Move as this frame's vertical displacement. Jump sets it to
			// jumppower and gravity lowers it only while airborne; it is not reset on landing.
			ypos -= gravity * Time.deltaTime;
		}
		if(playercontroll.isGrounded && Game.game_state == 0)
		{
			EF_DUST.enableEmission = true;
		}
		else
		{
			EF_DUST.enableEmission = false;
		}

		// States 9 and 8 stop forward motion but still let the player fall; state 8 is set by the
		// Clearbox trigger.
		if(Game.game_state == 9)
		{
			playercontroll.Move(new Vector3(0 , ypos , 0));
		}
		if(Game.game_state == 8)
		{
			playercontroll.Move(new Vector3(0 , ypos , 0));
		}
		if(Game.game_state == 0)
		{

			// gunspeed counts seconds since the last shot and grows only in state 0; Attack
			// compares it against Game.firespeed.
			gunspeed = gunspeed + Time.deltaTime;
			playercontroll.Move(new Vector3(speed * Time.deltaTime , ypos , 0));

			if(jumpbool)
			{
				if(jump > 0)
				{
					jump -= Time.deltaTime / 2;
				}
				else
				{
					jumpbool = false;
				}
			}
			if (playercontroll.isGrounded)
			{
				doublejump = false;
			}
		}
	}
	void SetPosRot()
	{
		transform.position = new Vector3(transform.position.x , transform.position.y , 0);
		transform.rotation = Quaternion.identity;
	}
	void Attack()
	{
		if(Game.game_state == 0)
		{
			// With firespeed 0.5, a shot fires only once half a second has built up, after which
			// the counter returns to 0.
			if(gunspeed >= Game.firespeed)
			{
				StartCoroutine("Attack_ani");
				// The saved gun index selects the sound, muzzle effect and bullet prefab from
				// three parallel arrays, so each array needs an entry at that index.
				audio.PlayOneShot(SFX_GUN[PlayerPrefs.GetInt("gun")]);
				Instantiate(ef_gunfire[PlayerPrefs.GetInt("gun")] , firepos.transform.position , transform.rotation);
				Instantiate(bullet[PlayerPrefs.GetInt("gun")] , firepos.transform.position , transform.rotation);
				gunspeed = 0;
			}
		}
	}
	
	 IEnumerator Attack_ani() {
		 playerani.SetBool("gun" , true);
     yield return new WaitForSeconds(0.01f);
		 playerani.SetBool("gun" , false);
	 }

	void Jump()
	{
		if(Game.game_state == 0)
		{
			if(playercontroll.isGrounded)
			{
				audio.PlayOneShot(SFX_JUMP);
				jumpbool = true;
				ypos = jumppower;
				StartCoroutine("Jumping");
			}
		}
	}
	IEnumerator Jumping() {
		 playerani.SetTrigger("jump");
     yield return new WaitForSeconds(0.5f);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Gold")
		{	
			audio.PlayOneShot(SFX_COIN);
			Game.gold = Game.gold + 1;
			// Skin 8 adds a second gold per coin, 2 in all.
			if(PlayerPrefs.GetInt("skin") == 8)
			{
				Game.gold ++;
			}
			Instantiate(ef_gold , transform.position , transform.rotation);
			Destroy(other.gameObject);
			

			
		}

		if(other.tag == "Heart")
		{	
			audio.PlayOneShot(SFX_HEART);
			Game.hp = Game.hp + 25;
			// A heart heals 25, or 37 with skin 6.
			if(PlayerPrefs.GetInt("skin") == 6)
			{
				Game.hp = Game.hp + 12;
			}
			Instantiate(ef_heart , transform.position , transform.rotation);
			Destroy(other.gameObject);
			

			
		}
		if(other.tag == "Obstacle")
		{
			// Hit is sent even while invincible, so the obstacle's colliders switch off and it
			// cannot trigger again.
			other.gameObject.SendMessage("Hit");
			if(!Invincibility)
			{
				audio.PlayOneShot(SFX_DAMAGED);
				Instantiate(ef_hit , transform.position + new Vector3(2,0,0) , transform.rotation);
				StartCoroutine("REDIMG");
				camani.SetTrigger("shake");
				Game.hp = Game.hp - 30;
				// Invincibil sets the flag at once, so hazards entered during the flash deal no
				// damage.
				StartCoroutine("Invincibil");
			}
		}
		if(other.tag == "Enemy")
		{
			if(!Invincibility)
			{
				audio.PlayOneShot(SFX_DAMAGED);
				Instantiate(ef_hit , transform.position + new Vector3(2,0,0) , transform.rotation);
				camani.SetTrigger("shake");
				StartCoroutine("REDIMG");
				Game.hp = Game.hp - 30;
				StartCoroutine("Invincibil");
			}
		}
		if(other.tag == "Enemy_Bim")
		{
			if(!Invincibility)
			{
				audio.PlayOneShot(SFX_DAMAGED);
				Instantiate(ef_hit , transform.position + new Vector3(2,0,0) , transform.rotation);
				camani.SetTrigger("shake");
				StartCoroutine("REDIMG");
				Game.hp = Game.hp - 30;
				StartCoroutine("Invincibil");
			}
		}
		
		if(other.tag == "Clearbox")
			{
					Game.game_state = 8;
			}

	}

	/// <summary>
	/// Flashes the first six playerob renderers red and white three times in 0.2 second steps, then
	/// waits 0.5 more, so invincibility lasts 6 x 0.2 + 0.5 = 1.7 seconds. playerob needs at least
	/// six entries.
	/// </summary>
	IEnumerator Invincibil() {
		 Invincibility = true;
		 for(int i = 0; i < 6; i++)
		 {
			 playerob[i].renderer.material.color = Color.red;
		 }
     yield return new WaitForSeconds(0.2f);
		  for(int i = 0; i < 6; i++)
		 {
			 playerob[i].renderer.material.color = Color.white;
		 }
	 yield return new WaitForSeconds(0.2f);
		  for(int i = 0; i < 6; i++)
		 {
			 playerob[i].renderer.material.color = Color.red;
		 }
	 yield return new WaitForSeconds(0.2f);
		  for(int i = 0; i < 6; i++)
		 {
			 playerob[i].renderer.material.color = Color.white;
		 }
		 yield return new WaitForSeconds(0.2f);
		  for(int i = 0; i < 6; i++)
		 {
			 playerob[i].renderer.material.color = Color.red;
		 }
	 yield return new WaitForSeconds(0.2f);
		  for(int i = 0; i < 6; i++)
		 {
			 playerob[i].renderer.material.color = Color.white;
		 }
	 yield return new WaitForSeconds(0.2f);
		 yield return new WaitForSeconds(0.5f);
		 Invincibility = false;
	 }

	  IEnumerator REDIMG() {
		 // Shows the red overlay for 0.1 seconds per hit.
		 redimg.SetActive(true);
         yield return new WaitForSeconds(0.1f);
		 redimg.SetActive(false);
	 }
}
