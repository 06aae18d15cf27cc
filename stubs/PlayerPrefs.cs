// Stand-in for Unity's PlayerPrefs: a small typed key/value store (int, float, string) kept in a
// plain text file, so saved values survive a restart of the program. The file is
// PlayerPrefs.FilePath: the PLAYERPREFS_PATH environment variable if set, else
// <local app data>/playerprefs/prefs.txt (~/.local/share/playerprefs/prefs.txt on Linux).
// Setting FilePath (or calling Reload) drops what is in memory and reads that file.
// Unlike Unity, every change is written at once; Save() writes too.
// File format, one key a line: type (i, f or s), tab, key, tab, value; backslash, tab, CR and LF
// in keys and values are escaped as \\, \t, \r, \n.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		public const string PathVariable = "PLAYERPREFS_PATH";

		static readonly object sync = new object();
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string filePath;
		static bool loaded;

		/// <summary>The file the values are kept in; setting it reloads from the new file.</summary>
		public static string FilePath
		{
			get { lock (sync) { return filePath ??= DefaultPath(); } }
			set { lock (sync) { filePath = string.IsNullOrEmpty(value) ? DefaultPath() : value; Load(); } }
		}

		/// <summary>Forgets what is in memory and reads the file again, as a restart would.</summary>
		public static void Reload()
		{
			lock (sync) { filePath ??= DefaultPath(); Load(); }
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static bool HasKey(string key)
		{
			lock (sync) { EnsureLoaded(); return values.ContainsKey(key); }
		}

		public static void DeleteKey(string key)
		{
			lock (sync) { EnsureLoaded(); if (values.Remove(key)) Write(); }
		}

		public static void DeleteAll()
		{
			lock (sync) { EnsureLoaded(); values.Clear(); Write(); }
		}

		public static void Save()
		{
			lock (sync) { EnsureLoaded(); Write(); }
		}

		// A key stored with another type reads as the default, as in Unity.
		static T Get<T>(string key, T defaultValue)
		{
			lock (sync)
			{
				EnsureLoaded();
				object v;
				return values.TryGetValue(key, out v) && v is T t ? t : defaultValue;
			}
		}

		static void Set(string key, object value)
		{
			if (key == null) throw new ArgumentNullException(nameof(key));
			lock (sync) { EnsureLoaded(); values[key] = value; Write(); }
		}

		static string DefaultPath()
		{
			string env = Environment.GetEnvironmentVariable(PathVariable);
			if (!string.IsNullOrEmpty(env)) return env;
			string dir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify);
			if (string.IsNullOrEmpty(dir)) dir = Path.GetTempPath();
			return Path.Combine(dir, "playerprefs", "prefs.txt");
		}

		static void EnsureLoaded()
		{
			if (loaded) return;
			filePath ??= DefaultPath();
			Load();
		}

		static void Load()
		{
			values.Clear();
			loaded = true;
			if (!File.Exists(filePath)) return;
			foreach (string line in File.ReadAllLines(filePath, Encoding.UTF8))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), text = Unescape(parts[2]);
				switch (parts[0])
				{
				case "i":
					int i;
					if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) values[key] = i;
					break;
				case "f":
					float f;
					if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) values[key] = f;
					break;
				case "s":
					values[key] = text;
					break;
				}
			}
		}

		// Written to a side file first, then moved over the old one.
		static void Write()
		{
			var sb = new StringBuilder();
			foreach (var pair in values)
			{
				string type, text;
				if (pair.Value is int i) { type = "i"; text = i.ToString(CultureInfo.InvariantCulture); }
				else if (pair.Value is float f) { type = "f"; text = f.ToString("R", CultureInfo.InvariantCulture); }
				else { type = "s"; text = (string)pair.Value; }
				sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			string tmp = filePath + ".tmp";
			File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
			File.Move(tmp, filePath, true);
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		static string Unescape(string s)
		{
			if (s.IndexOf('\\') < 0) return s;
			var sb = new StringBuilder(s.Length);
			for (int k = 0; k < s.Length; k++)
			{
				char c = s[k];
				if (c != '\\' || k + 1 == s.Length) { sb.Append(c); continue; }
				char n = s[++k];
				sb.Append(n == 't' ? '\t' : n == 'r' ? '\r' : n == 'n' ? '\n' : n);
			}
			return sb.ToString();
		}
	}
}
