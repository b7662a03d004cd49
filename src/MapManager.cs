using UnityEngine;

public class MapManager : MonoBehaviour {
	/// <summary>
	/// Counts map segments passed and is reset per scene in Start.
	/// </summary>
	public static int mapnum;
	// Use this for initialization
	void Start () {
		mapnum=0;
	}

	
	// Update is called once per frame
	void Update () {

	}
}
