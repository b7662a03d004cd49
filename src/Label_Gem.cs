using UnityEngine;

public class Label_Gem : MonoBehaviour {
	public UILabel label_this;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Reads the stored gem count every frame, so outside changes show without a refresh call.
		label_this.text = string.Empty+EncryptedPlayerPrefs.GetInt("gem");
	}
}
