/*
 * Sets up in-app billing with the public key and queries the four gem packs. trans_gem exchanges
 * gems for gold, and purchase_inapp starts buying a pack. Both take the same index from 0 to 3.
 * For each exchange, the balance is checked first, then gold is added and gems are subtracted, and
 * a success or error sound plays.
 */
using UnityEngine;

public class shop_script : MonoBehaviour {
	public AudioClip  click,click_error,click_buy;
	// Use this for initialization
	void Start () {
	
	string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";
		
		GoogleIAB.init( base64EncodedPublicKey );

		// Each product id ends in its gem count and is listed in the same order that
		// purchase_inapp uses.
		string[] skus = new string[] {"com.cymelix.pixelrng.10gem", "com.cymelix.pixelrng.50gem", "com.cymelix.pixelrng.100gem", "com.cymelix.pixelrng.200gem"};
		GoogleIAB.queryInventory(skus);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void trans_gem(int i){
		// Every tier pays 200 gold per gem, for example 10 gems for 2000 gold or 200 gems for
		// 40000 gold. An index outside 0..3 matches no case and plays no sound.
		switch(i){
		case 0:
			// Only the gem balance is checked. The gold is added before the gems are removed.
			if(EncryptedPlayerPrefs.GetInt("gem")>=10){	
				EncryptedPlayerPrefs.SetInt("gold",EncryptedPlayerPrefs.GetInt("gold")+2000);
				EncryptedPlayerPrefs.SetInt("gem",EncryptedPlayerPrefs.GetInt("gem")-10);
				audio.PlayOneShot(click_buy);
			}
			else {audio.PlayOneShot(click_error);}        
			break;
				
		case 1:
			if(EncryptedPlayerPrefs.GetInt("gem")>=50){
				EncryptedPlayerPrefs.SetInt("gold",EncryptedPlayerPrefs.GetInt("gold")+10000);
				// While "event_buy" is 1, the 50-gem tier pays twice, giving 20000 gold in total.
				// The other tiers are unaffected.
				if(PlayerPrefs.GetInt("event_buy")==1)
				EncryptedPlayerPrefs.SetInt("gold",EncryptedPlayerPrefs.GetInt("gold")+10000);
				EncryptedPlayerPrefs.SetInt("gem",EncryptedPlayerPrefs.GetInt("gem")-50);
				audio.PlayOneShot(click_buy);
			}
			else {audio.PlayOneShot(click_error);}		
			break;
			
		case 2:
			if(EncryptedPlayerPrefs.GetInt("gem")>=100){
				EncryptedPlayerPrefs.SetInt("gold",EncryptedPlayerPrefs.GetInt("gold")+20000);
				EncryptedPlayerPrefs.SetInt("gem",EncryptedPlayerPrefs.GetInt("gem")-100);
				audio.PlayOneShot(click_buy);
			}
			else {audio.PlayOneShot(click_error);}		
			break;
			
		case 3:
			if(EncryptedPlayerPrefs.GetInt("gem")>=200){
				EncryptedPlayerPrefs.SetInt("gold",EncryptedPlayerPrefs.GetInt("gold")+40000);
				EncryptedPlayerPrefs.SetInt("gem",EncryptedPlayerPrefs.GetInt("gem")-200);
				audio.PlayOneShot(click_buy);
			}
			else {audio.PlayOneShot(click_error);}		
			break;	
			
	}
	}
	void purchase_inapp(int i){
		// An index outside 0..3 starts no purchase.
		switch(i){
		case 0:	
			GoogleIAB.purchaseProduct("com.cymelix.pixelrng.10gem");		
			break;
		case 1:
			GoogleIAB.purchaseProduct("com.cymelix.pixelrng.50gem");		
			break;
		case 2:
			GoogleIAB.purchaseProduct("com.cymelix.pixelrng.100gem");		
			break;
		case 3:
			GoogleIAB.purchaseProduct("com.cymelix.pixelrng.200gem");		
			break;
			
				
	}
	}
}
