using UnityEngine;

public class Label_Gold : MonoBehaviour {
	public UILabel label_this;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Reads the stored gold every frame, so outside changes show without a refresh call.
		label_this.text = string.Empty+EncryptedPlayerPrefs.GetInt("gold");
	}
}
