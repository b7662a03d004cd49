// Stand-ins for the save helpers EncryptedPlayerPrefs and PlayerPrefsPro: small working
// replacements that keep their values in PlayerPrefs.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

// An int kept masked, with a check: a value changed by hand reads back as 0.
public static class EncryptedPlayerPrefs
{
	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetString(key, Seal(key, value));
	}

	public static int GetInt(string key)
	{
		string stored = PlayerPrefs.GetString(key);
		byte[] bytes = new byte[4];
		if (!Convert.TryFromBase64String(stored.Split(':')[0], bytes, out int length) || length != 4)
			return 0;
		int value = BitConverter.ToInt32(bytes) ^ Mask(key);
		return Seal(key, value) == stored ? value : 0;
	}

	static string Seal(string key, int value)
	{
		return Convert.ToBase64String(BitConverter.GetBytes(value ^ Mask(key))) + ":" + Convert.ToHexString(Hash(key + ":" + value), 0, 8);
	}

	static int Mask(string key)
	{
		return BitConverter.ToInt32(Hash(key));
	}

	static byte[] Hash(string text)
	{
		return SHA256.HashData(Encoding.UTF8.GetBytes("wallet/" + text));
	}
}

// Arrays kept as comma-separated text; an unset key gives an empty array.
public static class PlayerPrefsPro
{
	public static void SetIntArray(string key, int[] value)
	{
		PlayerPrefs.SetString(key, string.Join(",", value));
	}

	public static int[] GetIntArray(string key)
	{
		string stored = PlayerPrefs.GetString(key);
		return stored == "" ? new int[0] : stored.Split(',').Select(int.Parse).ToArray();
	}

	public static void SetBoolArray(string key, bool[] value)
	{
		SetIntArray(key, value.Select(b => b ? 1 : 0).ToArray());
	}

	public static bool[] GetBoolArray(string key)
	{
		return GetIntArray(key).Select(i => i != 0).ToArray();
	}
}
