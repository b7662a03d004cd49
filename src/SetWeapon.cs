using UnityEngine;

/// <summary>
/// Shows only the equipped gun model. maxgun must not exceed gunob.Length.
/// </summary>
public class SetWeapon : MonoBehaviour {

//무기 오브젝트
	public GameObject[] gunob;
//무기 종류
	public int maxgun;
// Use this for initialization
	void Start () {
		for(int a = 0; a < maxgun; a++)
		{
			gunob[a].SetActive(false);
		}
		// All guns are hidden first, so exactly one stays active.
		gunob[PlayerPrefs.GetInt("gun")].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
