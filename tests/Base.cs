using System;
using System.Linq;
using System.Reflection;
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

	// The script on a new object with an AudioSource, each of its unset public objects, widgets,
	// clips and materials filled as a scene's Inspector would, arrays of them with the given length.
	protected static T Scene<T>(int length = 10) where T : Component, new()
	{
		T script = Scenes.Add<T>();
		script.gameObject.AddComponent<AudioSource>();
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
		{
			Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
				continue;
			field.SetValue(script, field.FieldType.IsArray ? Many(type, field.Name, length) : Make(type, field.Name));
		}
		return script;
	}

	static Array Many(Type type, string name, int length)
	{
		Array values = Array.CreateInstance(type, length);
		for (int i = 0; i < length; i++)
			values.SetValue(Make(type, name + i), i);
		return values;
	}

	static object Make(Type type, string name)
	{
		if (type == typeof(AudioClip))
			return new AudioClip { name = name };
		if (type == typeof(Material))
			return new Material { name = name };
		GameObject holder = new GameObject(name);
		holder.AddComponent<Renderer>();
		return type == typeof(GameObject) ? holder : typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(holder, null);
	}
}
