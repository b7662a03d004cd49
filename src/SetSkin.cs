using UnityEngine;

/// <summary>
/// Applies the equipped skin's material to the 6 body parts in other scenes.
/// </summary>
public class SetSkin : MonoBehaviour {

//머테리얼
		public Material[] MAT_skin;
//몸체
		public GameObject[] playerob;

	// Use this for initialization
	void Start () {
		setskin();
	}
	void setskin()
	{
		//머테리얼 셋!
		//색상 매핑된 머테리얼
		for(int a = 0; a < 6; a++)
		{
			playerob[a].renderer.material = MAT_skin[PlayerPrefs.GetInt("skin")];
		}
	}
}
