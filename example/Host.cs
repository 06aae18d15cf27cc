// The host: what Unity's scenes, prefabs and the player's device are to the game. It registers
// the three scenes and the prefabs, loads the first scene and runs frames on typed commands.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Host
{
	// Registers everything and loads the first scene: a fresh start each time.
	public static void Boot()
	{
		Player.RegisterScene("GameMainScene", MainScene);
		Player.RegisterScene("WaitScene", WaitScene);
		Player.RegisterScene("GamePlayScene", PlayScene);
		Player.resources.Clear();
		RegisterPrefabs();
		ResetStatics();
		shownLog = 0;
		Player.Start("GameMainScene");
		Player.Step();
		Player.Step();
	}

	// A new scene object with its components, whose inspector fields are filled.
	public static GameObject Obj(string name, string tag, params Type[] components)
	{
		return With(new GameObject(name), tag, components);
	}

	// A child, parented before its components are added, so that under a prefab they stay asleep.
	public static GameObject Child(GameObject parent, string name, string tag, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		return With(go, tag, components);
	}

	// A prefab: taken out of the scene before its components are added, so none of them wakes,
	// and registered under its Resources path, if it has one.
	public static GameObject Prefab(string path, string name, string tag, params Type[] components)
	{
		GameObject go = With(Player.MakeAsset(new GameObject(name)), tag, components);
		if (path != null) Player.RegisterResource(path, go);
		return go;
	}

	static GameObject With(GameObject go, string tag, Type[] components)
	{
		if (tag != null) go.tag = tag;
		foreach (Type t in components) Fill(go.AddComponent(t));
		return go;
	}

	public static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider b = go.AddComponent<BoxCollider>();
		b.size = size;
		b.isTrigger = trigger;
		return b;
	}

	// Art the host has no file for: public texture, font, clip, material and style fields get
	// blank placeholders named after the script and field, as the inspector would hand them in.
	public static void Fill(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.DeclaringType.Assembly == typeof(GameObject).Assembly) continue;
			string n = c.GetType().Name + "/" + f.Name;
			object v = f.GetValue(c);
			if (f.FieldType == typeof(Texture2D) || f.FieldType == typeof(Texture)) { if (v == null) f.SetValue(c, Placeholder(n)); }
			else if (f.FieldType == typeof(Font)) { if (v == null) f.SetValue(c, new Font { name = n }); }
			else if (f.FieldType == typeof(AnimationClip)) { if (v == null) f.SetValue(c, new AnimationClip { name = f.Name }); }
			else if (f.FieldType == typeof(Material)) { if (v == null) f.SetValue(c, new Material(Shader.Find(n))); }
			else if (f.FieldType == typeof(GUIStyle))
			{
				GUIStyle s = (GUIStyle)v ?? new GUIStyle();
				if (s.normal.background == null) s.normal.background = Placeholder(n);
				f.SetValue(c, s);
			}
			else if (f.FieldType == typeof(Texture[]) && v == null)
			{
				Texture[] a = new Texture[8];
				for (int i = 0; i < a.Length; i++) a[i] = Placeholder(n + i);
				f.SetValue(c, a);
			}
		}
	}

	public static Texture2D Placeholder(string name)
	{
		Texture2D t = new Texture2D(64, 64);
		t.name = name;
		return t;
	}

	// The game keeps its state in statics: a fresh start sets them as a fresh process would.
	static void ResetStatics()
	{
		foreach (KeyValuePair<Type, Dictionary<FieldInfo, object>> kv in initial)
			foreach (KeyValuePair<FieldInfo, object> f in kv.Value) f.Key.SetValue(null, Copy(f.Value));
	}
	static Dictionary<Type, Dictionary<FieldInfo, object>> initial = Snapshot();
	static Dictionary<Type, Dictionary<FieldInfo, object>> Snapshot()
	{
		Dictionary<Type, Dictionary<FieldInfo, object>> s = new Dictionary<Type, Dictionary<FieldInfo, object>>();
		foreach (Type t in typeof(Config).Assembly.GetTypes())
		{
			if (t.IsGenericTypeDefinition || t.Name.StartsWith("<") || t.Name.StartsWith("MapWorld") || t.Name == "GameData") continue;
			Dictionary<FieldInfo, object> d = new Dictionary<FieldInfo, object>();
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) d[f] = Copy(f.GetValue(null));
			s[t] = d;
		}
		return s;
	}
	static object Copy(object v)
	{
		if (v is Array) return ((Array)v).Clone();
		if (v != null && v.GetType().IsGenericType && v is System.Collections.ICollection) return Activator.CreateInstance(v.GetType(), v);
		return v;
	}
}
