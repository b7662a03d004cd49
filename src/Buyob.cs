using UnityEngine;

public class Buyob : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The billing service reports a bought pack by its id, which ends in its gem count ("...50gem").
		GoogleIAB.purchaseSucceededEvent=sku=>{
			// "...50gem" gives 50; an id with no number there makes int.Parse throw.
			plusgem(int.Parse(sku.Substring(sku.LastIndexOf('.')+1).Replace("gem","")));
			PlayerPrefs.SetString("BUY",SystemInfo.deviceUniqueIdentifier);
		};
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void plusgem(int i){
		EncryptedPlayerPrefs.SetInt("gem",EncryptedPlayerPrefs.GetInt("gem")+i);
		// With event_buy at 2 the pack is credited twice, so 50 gems become 100.
		if(PlayerPrefs.GetInt("event_buy")==2)			
			EncryptedPlayerPrefs.SetInt("gem",EncryptedPlayerPrefs.GetInt("gem")+i);
	}
}
