using UnityEngine;

public class ObManager : MonoBehaviour {
	public GameObject[] obset1;
	public GameObject[] obset2;
	public GameObject[] obset3;
	public GameObject Heartob;
	public int maxnum;
	public int heart_term;
	public static ObManager instance;
	void Awake(){
	}

	// Use this for initialization
	void Start () {
		// Set in Start, so read it only from Update or later.
		instance=this;
		for(int i=0;i<maxnum;i++){
			// Hearts are placed every heart_term units, so a term of 20 gives x 20, 40 and 60.
			Vector3 pos=new Vector3(heart_term*(i+1),2,0);
			Instantiate(Heartob,pos,transform.rotation);
		}
	}
	
	// Update is called once per frame
	void Update () {

		
	}
}
