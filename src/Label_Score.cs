using UnityEngine;

public class Label_Score : MonoBehaviour {
	public UILabel label_this;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Shows the saved best score, not the current run's score.
		label_this.text = "Score\n"+PlayerPrefs.GetInt("score");
	}
}
