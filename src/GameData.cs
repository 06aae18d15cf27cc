using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 游戏存档. Every value is kept in PlayerPrefs under its own key as a StringEncryption string;
/// a missing or unreadable value reads as 0, 0f, "" or the given default. Flush writes them out.
/// It also owns the four world progress strings ("d#d#…", one status digit a level: 0 locked,
/// 1 open, 2-4 cleared with 1-3 crystals) and mirrors them into Config.world_*_status,
/// Config.currentStone and Config.TotalLevel.
/// </summary>
public class GameData
{
	static GameDataKey[] worldKeys = { GameDataKey.First_World, GameDataKey.Second_World, GameDataKey.Third_World, GameDataKey.Fouth_World };
	static int[] worldSizes = { 15, 15, 15, 16 };
	// The stored (encrypted) world strings as last mirrored into Config, and the counts put there.
	static string[] mirrored = new string[4];
	static int stones;
	static int cleared;

	static GameData()
	{
		SyncWorlds();
	}

	public static int GetInt(string key)
	{
		return GetInt(key, 0);
	}

	public static int GetInt(string key, int defaultValue)
	{
		int value;
		if(int.TryParse(Read(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			return value;
		return defaultValue;
	}

	public static float GetFloat(string key)
	{
		return GetFloat(key, 0f);
	}

	public static float GetFloat(string key, float defaultValue)
	{
		float value;
		if(float.TryParse(Read(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			return value;
		return defaultValue;
	}

	public static bool GetBool(string key, bool defaultValue)
	{
		return GetInt(key, defaultValue ? 1 : 0) != 0;
	}

	public static string GetString(string key)
	{
		string value = Read(key);
		return value == null ? string.Empty : value;
	}

	public static void SetInt(string key, int value)
	{
		Write(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public static void SetFloat(string key, float value)
	{
		Write(key, value.ToString("R", CultureInfo.InvariantCulture));
	}

	public static void SetBool(string key, bool value)
	{
		SetInt(key, value ? 1 : 0);
	}

	public static void SetString(string key, string value)
	{
		Write(key, value);
	}

	public static void Flush()
	{
		SyncWorlds();
		PlayerPrefs.Save();
	}

	// Plain value of a key, or null when it is missing or cannot be decrypted.
	static string Read(string key)
	{
		SyncWorlds();
		return Decrypt(key);
	}

	static void Write(string key, string value)
	{
		PlayerPrefs.SetString(key, StringEncryption.Encrypt(value == null ? string.Empty : value));
		SyncWorlds();
	}

	static string Decrypt(string key)
	{
		string raw = PlayerPrefs.GetString(key, string.Empty);
		if(raw.Length == 0)
			return null;
		string value = StringEncryption.Decrypt(raw);
		return value.StartsWith("Wrong Input.") ? null : value;
	}

	/// <summary>
	/// Seeds a world string that is missing or unreadable (world one "1#0#…", the others all 0)
	/// and refills Config's lists, gem count and cleared count when a stored string changed (first
	/// use, a level passed, the save file reloaded) or when Config no longer holds what was put there.
	/// </summary>
	static void SyncWorlds()
	{
		bool changed = false;
		for(int w = 0; w < worldKeys.Length; w++)
		{
			string key = worldKeys[w].ToString();
			string raw = PlayerPrefs.GetString(key, string.Empty);
			if(raw == mirrored[w])
				continue;
			if(Parse(Decrypt(key), worldSizes[w]) == null)
			{
				string[] seed = new string[worldSizes[w]];
				for(int i = 0; i < seed.Length; i++)
					seed[i] = (w == 0 && i == 0) ? "1" : "0";
				PlayerPrefs.SetString(key, StringEncryption.Encrypt(string.Join("#", seed)));
				raw = PlayerPrefs.GetString(key, string.Empty);
			}
			mirrored[w] = raw;
			changed = true;
		}
		if(changed || Config.currentStone != stones || Config.TotalLevel != cleared
			|| Config.world_one_status.Count != worldSizes[0] || Config.world_two_status.Count != worldSizes[1]
			|| Config.world_three_status.Count != worldSizes[2] || Config.world_four_status.Count != worldSizes[3])
			RefreshConfig();
	}

	static void RefreshConfig()
	{
		List<int>[] lists = { Config.world_one_status, Config.world_two_status, Config.world_three_status, Config.world_four_status };
		stones = 0;
		cleared = 0;
		for(int w = 0; w < lists.Length; w++)
		{
			// Filled in place: screens keep references to these lists.
			lists[w].Clear();
			lists[w].AddRange(Parse(Decrypt(worldKeys[w].ToString()), worldSizes[w]));
			foreach(int status in lists[w])
			{
				if(status >= 2)
				{
					stones += status - 1;
					cleared++;
				}
			}
		}
		Config.currentStone = stones;
		Config.TotalLevel = cleared;
	}

	// "d#d#…" with exactly count digits 0-4 (GUIPass swaps the digit at index*2), else null.
	static List<int> Parse(string value, int count)
	{
		if(value == null || value.Length != count * 2 - 1)
			return null;
		List<int> result = new List<int>();
		for(int i = 0; i < value.Length; i++)
		{
			char c = value[i];
			if(i % 2 == 1)
			{
				if(c != '#')
					return null;
			}
			else if(c < '0' || c > '4')
				return null;
			else
				result.Add(c - '0');
		}
		return result;
	}
}
