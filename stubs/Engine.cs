// Stand-in for Unity's engine services: Time, Physics (trigger overlaps, raycasts against collider
// boxes), Resources (what the host registered, else blank placeholders), Application (level
// loading), Screen, Debug, SystemInfo, LayerMask. Plain versions of Unity 4's documented behaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static float timeValue, deltaValue, realValue;
		static int frames;
		internal static float levelStart;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get { return timeValue; } }
		public static float deltaTime { get { return deltaValue; } }
		/// <summary>
		/// Advances only by the steps the host passes to BeginFrame, unlike Unity, where it is
		/// wall-clock time.
		/// </summary>
		public static float realtimeSinceStartup { get { return realValue; } }
		public static float timeSinceLevelLoad { get { return timeValue - levelStart; } }
		public static int frameCount { get { return frames; } }
		internal static void BeginFrame(float step)
		{
			frames++;
			realValue += step;
			deltaValue = step * timeScale;
			timeValue += deltaValue;
		}
		internal static void Reset() { timeValue = deltaValue = realValue = levelStart = 0; frames = 0; timeScale = 1; }
	}

	public static class Physics
	{
		// Trigger enter and exit between overlapping boxes, at least one of them a trigger.
		// touching holds last step's pairs by key; it is replaced by this step's.
		internal static void Step(Dictionary<long, KeyValuePair<Collider, Collider>> touching)
		{
			List<Collider> all = new List<Collider>(Player.Colliders());
			Dictionary<long, KeyValuePair<Collider, Collider>> pairs = new Dictionary<long, KeyValuePair<Collider, Collider>>();
			foreach (Collider a in all)
			{
				if (!a.isTrigger) continue;
				Bounds ba = a.bounds;
				foreach (Collider b in all)
				{
					if (a == b || a.gameObject == b.gameObject || (b.isTrigger && b.id < a.id)) continue;
					if (!ba.Intersects(b.bounds)) continue;
					long key = Math.Min(a.id, b.id) * 1000000L + Math.Max(a.id, b.id);
					pairs[key] = new KeyValuePair<Collider, Collider>(a, b);
				}
			}
			foreach (long key in pairs.Keys)
				if (!touching.ContainsKey(key))
				{
					Collider a = pairs[key].Key, b = pairs[key].Value;
					a.gameObject.SendMessage("OnTriggerEnter", b);
					if (b != null && a != null) b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> old in touching)
				if (!pairs.ContainsKey(old.Key))
				{
					Collider a = old.Value.Key, b = old.Value.Value;
					if (a == null || b == null || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
					a.gameObject.SendMessage("OnTriggerExit", b);
					b.gameObject.SendMessage("OnTriggerExit", a);
				}
			touching.Clear();
			foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> p in pairs) touching.Add(p.Key, p.Value);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			bool found = false;
			foreach (Collider c in Player.Colliders())
			{
				float d;
				if (!Slab(ray, c.bounds, out d) || d > distance || (found && d >= hit.distance)) continue;
				found = true;
				hit.distance = d; hit.point = ray.GetPoint(d); hit.collider = c;
			}
			return found;
		}

		static bool Slab(Ray r, Bounds b, out float dist)
		{
			float tmin = 0, tmax = float.PositiveInfinity;
			dist = 0;
			for (int i = 0; i < 3; i++)
			{
				float o = r.origin[i], d = r.direction[i], lo = b.min[i], hi = b.max[i];
				if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) return false; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			// A ray whose origin lies inside a box hits it here at distance 0, whereas Unity's
			// raycasts do not detect colliders the ray starts inside.
			dist = tmin;
			return true;
		}
	}

	public static class LayerMask
	{
		static List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		// Layers beyond Unity's built-in ones are numbered in the order they are first asked for.
		public static int NameToLayer(string name)
		{
			int i = names.IndexOf(name);
			if (i >= 0) return i;
			if (name == "Everything" || name == "Nothing") return -1;
			// Unity returns -1 for a name that is not defined; this stub adds it as a new layer
			// instead.
			names.Add(name);
			return names.Count - 1;
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object o;
			if (Player.resources.TryGetValue(path, out o)) return o;
			// Art and sounds the host has no file for: blank placeholders named by their path.
			o = path.StartsWith("Sounds/") ? (Object)new AudioClip() : new Texture2D(64, 64);
			o.name = path;
			Player.resources[path] = o;
			return o;
		}
		/// <summary>
		/// The type is ignored here; Unity returns only an asset of that type.
		/// </summary>
		public static Object Load(string path, Type type) { return Load(path); }
		// Everything registered under a folder, in name order.
		public static Object[] LoadAll(string path)
		{
			List<string> keys = new List<string>();
			foreach (string k in Player.resources.Keys) if (k.StartsWith(path + "/")) keys.Add(k);
			keys.Sort(string.CompareOrdinal);
			return keys.ConvertAll(k => Player.resources[k]).ToArray();
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { doneValue = true }; }
	}

	public enum RuntimePlatform { WindowsEditor, OSXEditor, WindowsPlayer, OSXPlayer, LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		// The host is a desktop player; a setting may say Android.
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get { return Player.loadedLevelName; } }
		public static bool isPlaying { get { return true; } }
		public static void LoadLevel(string name) { Player.LoadLevel(name, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Player.LoadLevel(name, op);
			return op;
		}
		/// <summary>
		/// Only logs here; Unity quits a running player.
		/// </summary>
		public static void Quit() { Player.Log("quit"); }
		public static void OpenURL(string url) { Player.Log("url " + url); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class SystemInfo
	{
		// Stable for this machine: a hash of its name and user.
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] h = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
				return BitConverter.ToString(h).Replace("-", "").ToLowerInvariant();
			}
		}
	}
}
