/*
 * Requests an interstitial at start and may show it once it loads.
 */
using UnityEngine;
using System.Collections;

public class TestAD : MonoBehaviour {
	public int persent;
	void Start () {
		int a =Random.Range(0,100);
		AdMobAndroid.requestInterstital("ca-app-pub-0000000000000000/1111111111");
// a runs from 0 to 99, so a persent of 30 shows the ad for 31 of 100 values, and only while "ad"
// is 0.
if(persent>=a&&PlayerPrefs.GetInt("ad")==0)
			StartCoroutine("ReceiveAD");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator ReceiveAD()
	{
		while (!AdMobAndroid.isInterstitalReady())
			yield return null;
		
		AdMobAndroid.displayInterstital();	
		
	}
}
