/*
 * Sets up ads when the scene starts and shows a bottom banner unless the "ad" preference is
 * nonzero.
 */
using UnityEngine;

public class Admob_Main : MonoBehaviour {
	
	void Start () {
		AdMobAndroid.init("ca-app-pub-0000000000000000/0000000000");
		if(PlayerPrefs.GetInt("ad")==0){
		AdMobAndroid.createBanner(AdMobAndroidAd.phone320x50,AdMobAdPlacement.BottomCenter);
		}
	}
}
