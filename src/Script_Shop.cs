/*
 * Toggles between a gold panel and a gem panel by state, which is read from the saved "shop" key
 * at Start and changed by togold and togem. Update applies the choice each frame.
 */
using UnityEngine;

public class Script_Shop : MonoBehaviour {

	int state;
	public GameObject goldob;
	public GameObject gemobob;

	public UISprite sp_gold;
	public UISprite sp_gem;
// Use this for initialization
	void Start () {
		state = PlayerPrefs.GetInt("shop");
	}
	
	// Update is called once per frame
	void Update () {
		switch(state)
		{
			case 0 :
				gemobob.SetActive(false);
				goldob.SetActive(true);
				// Tab sprite names swap between the two states; any other state value leaves all
				// four objects unchanged.
				sp_gold.spriteName = "R2";
				sp_gem.spriteName = "R1";
			break;
			case 1 :
				gemobob.SetActive(true);
				goldob.SetActive(false);
				sp_gold.spriteName = "R1";
				sp_gem.spriteName = "R2";
			break;

		}
	}
	void torobby()
	{
		Application.LoadLevel("robby");
	}
	
	void togold()
	{
		state = 0;	
	}
	void togem()
	{
		state = 1;	
	}
	void tofreegems()
	{
		Application.LoadLevel("freegem");	
	}
}
