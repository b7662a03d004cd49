/*
 * Recycles a map segment. When the player is 80 units past it, the segment jumps ahead to x = 200
 * + 40 × MapManager.mapnum and increments that shared counter. In mode 0 each jump also picks a
 * zone from the counter, shows the matching background and spawns a random obstacle set from
 * ObManager. In mode 1 the background is set once at start from Stage_Manager.mapnumber.
 */
using UnityEngine;
using System.Collections;

public class Map_Move : MonoBehaviour {
	GameObject playerob;
	public int map;
	public GameObject[] Mapob;
	int mode;
	// Use this for initialization
	void Start () {
		playerob=GameObject.Find("Player");
		mode=PlayerPrefs.GetInt("Mode");

		if(mode==1){
			// This depends on Stage_Manager having set mapnumber in its Awake, which Unity runs
			// before any Start.
			changemap(Stage_Manager.mapnumber);
		}
	}
	
	// Update is called once per frame
	void Update () {
	if(playerob.transform.position.x>=gameObject.transform.position.x+80){
			// For example, with mapnum 3 the segment moves to x 320. MapCheck sees the value
			// before it is incremented below.
			transform.position=new Vector3(200+40*MapManager.mapnum,0,0);
			if(mode==0){
				MapCheck();
				NextMap();
			}

			MapManager.mapnum++;
		}
	}
	void NextMap(){

		StartCoroutine("Map_Instan");
		
	}
	IEnumerator Map_Instan(){
		switch(map){
		case 0:
			// Integer Random.Range excludes the upper bound, so any index in the set can be
			// chosen.
			Instantiate(ObManager.instance.obset1[Random.Range(0,ObManager.instance.obset1.Length)],transform.position,transform.rotation);
			break;
		case 1:
			Instantiate(ObManager.instance.obset2[Random.Range(0,ObManager.instance.obset2.Length)],transform.position,transform.rotation);
			break;
		case 2:
			Instantiate(ObManager.instance.obset3[Random.Range(0,ObManager.instance.obset3.Length)],transform.position,transform.rotation);
			break;
		}
		return null;
	}

//Map Check
	void MapCheck(){
		// Zones by counter: below 13 uses 0, 13 to 39 uses 1, and 40 or more uses 2. For example,
		// mapnum 50 gives zone 2.
		if(MapManager.mapnum<13){
			map=0;
		}
		else if(MapManager.mapnum>=13&&MapManager.mapnum<40){
			map=1;
		}
		else if(MapManager.mapnum>=40&&MapManager.mapnum<90){
			map=2;
		}
		else{
				map=2;
		}

//Background Check
		switch(map){
		case 0:
			for(int i=0;i<Mapob.Length;i++){
				Mapob[i].SetActive(false);
			}
			Mapob[0].SetActive(true);
			break;
		case 1:
			for(int i=0;i<Mapob.Length;i++){
				Mapob[i].SetActive(false);
			}
			Mapob[1].SetActive(true);
			break;
		case 2:
			for(int i=0;i<Mapob.Length;i++){
				Mapob[i].SetActive(false);
			}
			Mapob[2].SetActive(true);
			break;
		case 3:

			break;
		}
	}
	/// <summary>
	/// Shows only the background at mapnum_change. Values outside 0 to 2 leave the backgrounds as
	/// they are.
	/// </summary>
	void changemap(int mapnum_change){
		switch(mapnum_change){
		case 0:
			for(int i=0;i<Mapob.Length;i++){
				Mapob[i].SetActive(false);
			}
			Mapob[0].SetActive(true);
			break;
		case 1:
			for(int i=0;i<Mapob.Length;i++){
				Mapob[i].SetActive(false);
			}
			Mapob[1].SetActive(true);
			break;
		case 2:
			for(int i=0;i<Mapob.Length;i++){
				Mapob[i].SetActive(false);
			}
			Mapob[2].SetActive(true);
			break;
		}
	}
}
