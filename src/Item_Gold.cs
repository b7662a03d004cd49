using UnityEngine;

/// <summary>
/// An empty marker component that carries no behaviour.
/// </summary>
public class Item_Gold : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
