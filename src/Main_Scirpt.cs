using UnityEngine;
using System.Collections;

/// <summary>
/// The splash scene. It signs in to Play Games and, after nexttime seconds, goes either to the
/// lobby or to the error panel.
/// </summary>
public class Main_Scirpt : MonoBehaviour {

// 넥스트 씬으로 가는 시간
	public float nexttime;
// UI
	public GameObject UI_LOADING;
	public GameObject UI_ERROR;

// Use this for initialization
	void Start () {
	//bgm설정
		PlayerPrefs.SetInt("bgm" , 0);
		// The coroutine is started before authenticate(), so the scene timer runs even while
		// sign-in is pending.
		StartCoroutine("NextScene");
		if (!PlayGameServices.isSignedIn())
		{
			PlayGameServices.authenticate();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

 IEnumerator NextScene() {
     yield return new WaitForSeconds(nexttime);
	print(EncryptedPlayerPrefs.GetInt("gold"));
	print(EncryptedPlayerPrefs.GetInt("gem"));
	// A gem balance above zero needs "BUY" to match this device's identifier. Otherwise the player
	// stays on the error panel and never loads the lobby.
	if (EncryptedPlayerPrefs.GetInt("gem") >0 && PlayerPrefs.GetString("BUY") != SystemInfo.deviceUniqueIdentifier)
	{
		UI_LOADING.SetActive(false);
		UI_ERROR.SetActive(true);

	}
	else
	{
		Application.LoadLevel("robby");
	}

	
 }
}
