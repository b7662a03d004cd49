using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh install: an empty scene, no saved values, services signed out.
public abstract class Base
{
	protected Base()
	{
		PlayerPrefs.DeleteAll();
		Host.NewScene();
		PlayGameServices.signedIn = PlayGameServices.leaderboardsShown = GoogleIAB.paying = false;
		PlayGameServices.scores.Clear();
		AdMobAndroid.bannerCreated = AdMobAndroid.bannerHidden = AdMobAndroid.interstitialShown = false;
	}

	protected static void Frames(int count, float seconds = 0.02f) { Host.Step(seconds, count); }

	protected static void Send(Component script, string handler, object value = null) { script.gameObject.SendMessage(handler, value); }

	protected static int Wallet(string key) { return EncryptedPlayerPrefs.GetInt(key); }

	protected static string LastSound(Component script) { return script.gameObject.GetComponent<AudioSource>().played.Last().name; }

	protected static bool Exists(string name) { return GameObject.Find(name) != null; }

	protected static int Count(string name) { return Host.Scene.Count(g => g.name == name); }

	// Data_First's seeding, as the first launch leaves the save.
	protected static void Seed()
	{
		Scenes.FirstRun();
		Frames(1);
	}
}
