/*
 * In Awake, reads the saved stage, instantiates that stage's prefab, and sets the static mapnumber
 * that Map_Move reads in Start: stages 0 to 9 give map 0, 10 to 19 give map 1, and 20 to 29 give
 * map 2.
 */
using UnityEngine;

public class Stage_Manager : MonoBehaviour {
	public static int mapnumber;
	public GameObject[] Stage_ob;
	int stage_num;
	// Use this for initialization
	void Awake(){
	stage_num=PlayerPrefs.GetInt("Stage");
		MapManager_Fun();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void MapManager_Fun(){
		Instantiate(Stage_ob[stage_num]);
		// Stage 30 or above leaves mapnumber at its previous value.
		if(stage_num<10){
			mapnumber=0;
		}
		else if(stage_num>=10&&stage_num<20){
			mapnumber=1;
		}
			else if(stage_num>=20&&stage_num<30){
			mapnumber=2;
		}
	}
}
