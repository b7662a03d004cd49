using UnityEngine;

public class ToShop : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// NGUI sends OnClick on tap, and the "shop" scene loads directly.
	/// </summary>
	void OnClick(){
		Application.LoadLevel("shop");
	}
}
