// Stand-in for Unity's built-in components and assets (colliders, renderers, materials, camera,
// animation, animator, audio, particles, text mesh, textures): they keep their state so that the
// game's scripts run and a host can print it; nothing is rendered or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64, height = 64;
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; name = ""; }
	}
	public class AudioClip : Object { public float length = 1; }
	public class AnimationClip : Object { public float length = 1; }
	public class Font : Object { }
	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Shader shader = new Shader { name = "Diffuse" };
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; color = source.color; shader = source.shader; }
		public Material(Shader shader) { this.shader = shader; name = ""; }
	}

	public class Collider : Component
	{
		static int nextId = 1;
		internal int id;
		public bool enabled = true;
		public bool isTrigger;
		public Collider() { id = nextId++; }
		internal override void Copied() { id = nextId++; }
		internal virtual Vector3 localCenter { get { return Vector3.zero; } }
		internal virtual Vector3 localSize { get { return Vector3.one; } }
		// The world box: the local box moved, turned by quarter turns and scaled with its object.
		public Bounds bounds
		{
			get
			{
				Vector3 c = transform.TransformPoint(localCenter);
				Vector3 s = Vector3.Scale(transform.lossyScale, localSize);
				Vector3 w = transform.rotation * s;
				return new Bounds(c, new Vector3(Math.Abs(w.x), Math.Abs(w.y), Math.Abs(w.z)));
			}
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override Vector3 localCenter { get { return center; } }
		internal override Vector3 localSize { get { return size; } }
	}
	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		internal override Vector3 localCenter { get { return center; } }
		internal override Vector3 localSize { get { return Vector3.one * radius * 2; } }
	}
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = { new Material(Shader.Find("Diffuse")) };
		// The materials are this renderer's own, as after Unity's first access to them.
		public Material[] materials { get { return mats; } set { mats = value; } }
		public Material material { get { return mats[0]; } set { mats[0] = value; } }
		public Material sharedMaterial { get { return mats[0]; } set { mats[0] = value; } }
		internal override void Copied()
		{
			Material[] m = new Material[mats.Length];
			for (int i = 0; i < m.Length; i++) m[i] = new Material(mats[i]);
			mats = m;
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 5;
		public float depth;
		public int cullingMask = -1;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		// A ray from the camera through a screen point (origin bottom-left, in pixels).
		public Ray ScreenPointToRay(Vector3 p)
		{
			float nx = 2 * p.x / Screen.width - 1, ny = 2 * p.y / Screen.height - 1;
			if (orthographic)
			{
				Vector3 o = transform.position + transform.right * (nx * orthographicSize * aspect) + transform.up * (ny * orthographicSize);
				return new Ray(o, transform.forward);
			}
			float t = (float)Math.Tan(fieldOfView * Math.PI / 360);
			Vector3 dir = transform.rotation * new Vector3(nx * t * aspect, ny * t, 1);
			return new Ray(transform.position, dir);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			if (orthographic)
				return new Vector3((v.x / (orthographicSize * aspect) + 1) * Screen.width / 2, (v.y / orthographicSize + 1) * Screen.height / 2, v.z);
			float t = (float)Math.Tan(fieldOfView * Math.PI / 360);
			return new Vector3((v.x / (v.z * t * aspect) + 1) * Screen.width / 2, (v.y / (v.z * t) + 1) * Screen.height / 2, v.z);
		}
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public class AnimationState
	{
		public string name;
		public float speed = 1, time, length = 1;
		public WrapMode wrapMode;
		public AnimationClip clip;
	}
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		// The clip now playing, as the host prints it.
		public string playing;
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool Play() { return Play(clip != null ? clip.name : "default"); }
		public bool Play(string name) { playing = name; this[name].time = 0; return true; }
		public bool Play(string name, PlayMode mode) { return Play(name); }
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fade) { Play(name); }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing == name; }
		public void AddClip(AnimationClip c, string name) { this[name].clip = c; }
		public void Sample() { }
		internal override void Copied() { states = new Dictionary<string, AnimationState>(); }
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;
		internal float time;
		public float normalizedTime { get { return time; } }
		public bool IsName(string name) { return stateName == name || (stateName != null && stateName.EndsWith("." + name)); }
	}
	public class Animator : Behaviour
	{
		internal Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1;
		// The state the controller is in; the host or a script's own logic names it.
		public string state = "";
		public void SetBool(string n, bool v) { parameters[n] = v; }
		public void SetInteger(string n, int v) { parameters[n] = v; }
		public void SetFloat(string n, float v) { parameters[n] = v; }
		public void SetTrigger(string n) { parameters[n] = true; }
		public bool GetBool(string n) { object v; return parameters.TryGetValue(n, out v) && v is bool && (bool)v; }
		public int GetInteger(string n) { object v; return parameters.TryGetValue(n, out v) && v is int ? (int)v : 0; }
		public float GetFloat(string n) { object v; return parameters.TryGetValue(n, out v) && v is float ? (float)v : 0; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { stateName = state, time = 1 }; }
		internal override void Copied() { parameters = new Dictionary<string, object>(parameters); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, playOnAwake = true;
		bool playingValue;
		public bool isPlaying { get { return playingValue; } }
		public void Play()
		{
			playingValue = true;
			Player.Log("sound play " + (clip != null ? clip.name : "none") + (loop ? " (loop)" : ""));
		}
		public void Stop()
		{
			if (playingValue) Player.Log("sound stop " + (clip != null ? clip.name : "none"));
			playingValue = false;
		}
		public void Pause() { playingValue = false; }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1); }
		public void PlayOneShot(AudioClip c, float scale) { Player.Log("sound once " + (c != null ? c.name : "none")); }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public bool enabled = true;
		public float minSize, maxSize, minEnergy, maxEnergy, minEmission, maxEmission;
		public void Emit() { }
		public void Emit(int count) { }
		public void ClearParticles() { }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
		public float characterSize = 1;
		public Font font;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1;
	}
}
