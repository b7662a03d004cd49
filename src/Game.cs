/*
 * Runs the main loop of a play session through static fields that other scripts read and write:
 * hp, damage, gold, score, KillMon and game_state. Start loads stats from PlayerPrefs and sets
 * state 4, and gamestart switches to state 0 three seconds later. Each frame GAMESTATE reacts to
 * the current state, then UI_SET refreshes the bar and labels. States 8 and 9 save the run's
 * results once, guarded by gameoverbool.
 */
using UnityEngine;

public class Game : MonoBehaviour {

	//GUI
	public UISlider hpbar;
	public UILabel gold_text;
	public UILabel score_text;
	public UILabel gold_text_over;
	public UILabel score_text_over;

	/// <summary>
	/// These are static so bullets and enemies can read them without a reference; Start resets them
	/// for each run.
	/// </summary>
	public static float hp;
	public static int damage;
	public static float firespeed;

	//Game Data
	public static int score;
	public static int KillMon;
	public static float RunTime;
	float hp_max;
	public static int gold;
	//Game State
	//0 : 게임상태
	//1 : 일시정지 상태
	//4 : 시작상태
	//8 : 승리상태 
	//9 : 게임 오버 상태.
	public static int game_state;

	//OBJECT
	public GameObject UI_GAME;
	public GameObject UI_PAUSE;
	public GameObject UI_OVER;
	public GameObject UI_OVERSTART;
	public GameObject UI_CLEAR;
	public Animator playerani;
	public GameObject UI_NEWSCORE;
	bool gameoverbool;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("bgm",1);
		score=0;
		gameoverbool=false;
		gold=0;
		RunTime=0;
		KillMon=0;
		// hp drops by one per second in state 0, so the saved HP also acts as the run's time limit
		// in seconds. hp_max keeps the starting value for the bar ratio.
		hp=PlayerPrefs.GetInt("HP");
		hp_max=hp;
		firespeed=PlayerPrefs.GetFloat("AT_speed");
		damage=PlayerPrefs.GetInt("AT_dam");
		game_state=4;
		// Invoke runs on scaled time, so the three-second delay stretches if timeScale changes.
		Invoke("gamestart",3);
		Application.targetFrameRate=300;
	}
	void gamestart(){
		playerani.SetBool("run",true);
		game_state=0;
	}
	void GAMESTATE(){
		switch(game_state){
		case 0:
			UI_GAME.SetActive(true);
			UI_PAUSE.SetActive(false);
			UI_OVER.SetActive(false);
			RunTime+=Time.deltaTime;
			// Game over comes only once hp is below zero. With hp at 0.5, a frame can push it
			// negative, and the next frame then switches to state 9.
			if(hp>=0){
				hp-=Time.deltaTime;
			}
			else{

				game_state=9;
			}
					break;
		case 1:
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(true);
			UI_OVER.SetActive(false);
					break;
		case 2:

					break;
		case 4:

					break;
		case 8:
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_OVER.SetActive(false);
			UI_CLEAR.SetActive(true);
			if(!gameoverbool){
				playerani.SetTrigger("clear");
				// When the event flag is 1, the run's gold is added a second time, which doubles
				// it.
				EncryptedPlayerPrefs.SetInt("gold",EncryptedPlayerPrefs.GetInt("gold")+gold);
				if(PlayerPrefs.GetInt("event")==1){
					EncryptedPlayerPrefs.SetInt("gold",EncryptedPlayerPrefs.GetInt("gold")+gold);
				}
				PlayerPrefs.SetInt("Data_MonsterKill",PlayerPrefs.GetInt("Data_MonsterKill")+KillMon);
				PlayerPrefs.SetInt("Data_Rundistance",PlayerPrefs.GetInt("Data_Rundistance")+score);
				PlayerPrefs.SetInt("Data_Runtime",PlayerPrefs.GetInt("Data_Runtime")+(int)RunTime);
				PlayerPrefs.SetInt("Data_Maxgold",PlayerPrefs.GetInt("Data_Maxgold")+gold);


				bool[] stage=PlayerPrefsPro.GetBoolArray("STAGE_CLEAR");
				// Marks the entry after the current stage, so stage 3 writes index 4. The saved
				// array must be longer than Stage + 1.
				stage[PlayerPrefs.GetInt("Stage")+1]=true;
				PlayerPrefsPro.SetBoolArray("STAGE_CLEAR",stage);

				// 스테이지 리더보드에 업로드
				if(PlayGameServices.isSignedIn())
				{
					PlayGameServices.submitScore("LEADERBOARD_STAGE_ID",PlayerPrefs.GetInt("Stage")+1);
				}
				gameoverbool=true;
			}
					break;
		case 9:
			// The die trigger is set on every frame in state 9, while the clear trigger sits
			// inside the one-time guard.
			playerani.SetTrigger("die");

			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_OVER.SetActive(true);
			if(!gameoverbool){
				Instantiate(UI_OVERSTART);
				// A new best counts only in mode 0. For example, score 120 against a saved 100
				// shows the banner and saves 120.
				if(score>PlayerPrefs.GetInt("score")&&PlayerPrefs.GetInt("Mode")==0){
					UI_NEWSCORE.SetActive(true);
					PlayerPrefs.SetInt("score",score);
				}
				// 점수 리더보드에 업로드
				if(PlayGameServices.isSignedIn()&&PlayerPrefs.GetInt("Mode")==0)
				{
					PlayGameServices.submitScore("LEADERBOARD_SCORE_ID",score);
				}
				EncryptedPlayerPrefs.SetInt("gold",EncryptedPlayerPrefs.GetInt("gold")+gold);
				if(PlayerPrefs.GetInt("event")==1){
					EncryptedPlayerPrefs.SetInt("gold",EncryptedPlayerPrefs.GetInt("gold")+gold);
				}
				PlayerPrefs.SetInt("Data_MonsterKill",PlayerPrefs.GetInt("Data_MonsterKill")+KillMon);
				PlayerPrefs.SetInt("Data_Rundistance",PlayerPrefs.GetInt("Data_Rundistance")+score);
				PlayerPrefs.SetInt("Data_Runtime",PlayerPrefs.GetInt("Data_Runtime")+(int)RunTime);
				PlayerPrefs.SetInt("Data_Maxgold",PlayerPrefs.GetInt("Data_Maxgold")+gold);
				gameoverbool=true;
			}
			break;
		}
	}
	// Update is called once per frame
	void Update () {
		GAMESTATE();
		UI_SET();
	}
	void UI_SET(){
		hpbar.value=hp/hp_max;
		gold_text.text=string.Empty+gold;
		score_text.text=string.Empty+score;
		gold_text_over.text=string.Empty+gold;
		score_text_over.text=string.Empty+score;
	}
	void btn_pause(){
		// Pause acts only during play, and resume always sets state 0 again.
		if(game_state==0){
			Time.timeScale=0;
			game_state=1;
		}
	}
	void btn_resume(){
		Time.timeScale=1;
		game_state=0;
	}
	void btn_restart(){
		// timeScale persists across scene loads, so it is restored to 1 before leaving.
		Time.timeScale=1;
		Application.LoadLevel("loading");
	}
	void btn_exit(){
		Time.timeScale=1;
		Application.LoadLevel("robby");
	}
	//스테이지 일때의 재시작 버튼...
	void btn_restart_stage(){
		Time.timeScale=1;
		Application.LoadLevel("loading_tostagegame");
	}
	//스테이지 일때의 나가기 버튼...
	void btn_exit_stage(){
		Time.timeScale=1;
		Application.LoadLevel("stagemode");
	}
}
