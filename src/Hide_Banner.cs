/*
 * Hides the ad banner as soon as this object starts.
 */
using UnityEngine;

public class Hide_Banner : MonoBehaviour {
	void Start () {
		
		AdMobAndroid.hideBanner(true);
	}

}
