// Plain stand-ins for the phone services: ads (AdMobAndroid), sign-in and leaderboards
// (PlayGameServices) and billing (GoogleIAB). No network, no real accounts and no payment: they
// keep what the game asked of them, so that its scripts run and can be checked.
using System;
using System.Collections.Generic;

public enum AdMobAndroidAd { phone320x50 }

public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid
{
	public static bool bannerCreated, bannerHidden, interstitialRequested, interstitialShown;

	public static void init(string publisherId) { }

	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		bannerCreated = true;
		bannerHidden = false;
	}

	public static void hideBanner(bool shouldHide)
	{
		bannerHidden = shouldHide;
	}

	public static void requestInterstital(string unitId)
	{
		interstitialRequested = true;
	}

	public static bool isInterstitalReady()
	{
		return interstitialRequested;
	}

	public static void displayInterstital()
	{
		interstitialShown = true;
		interstitialRequested = false;
	}
}

// authenticate signs the local player in; scores are kept per leaderboard id.
public static class PlayGameServices
{
	public static bool signedIn, leaderboardsShown;
	public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

	public static void init(string clientId, bool requestAppState, bool fetchMetadata, bool showPopups) { }

	public static void authenticate()
	{
		signedIn = true;
	}

	public static bool isSignedIn()
	{
		return signedIn;
	}

	public static void submitScore(string leaderboardId, long score)
	{
		scores[leaderboardId] = score;
	}

	public static void showLeaderboards()
	{
		leaderboardsShown = true;
	}
}

// Answers unpaid: no purchase goes through unless a test's own call sets paying, and then a
// product of the queried inventory is reported bought through purchaseSucceededEvent.
public static class GoogleIAB
{
	public static bool paying;
	public static Action<string> purchaseSucceededEvent;
	static readonly HashSet<string> inventory = new HashSet<string>();

	public static void init(string publicKey) { }

	public static void queryInventory(string[] skus)
	{
		inventory.UnionWith(skus);
	}

	public static void purchaseProduct(string sku)
	{
		if (paying && inventory.Contains(sku))
			purchaseSucceededEvent?.Invoke(sku);
	}
}
