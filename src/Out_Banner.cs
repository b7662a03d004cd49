/*
 * Calls hideBanner with false at start, which brings the ad banner back.
 */
using UnityEngine;

public class Out_Banner : MonoBehaviour {
	void Start () {

		AdMobAndroid.hideBanner(false);
	}

}
