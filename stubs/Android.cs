// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject). Calls on the
// activity go to AndroidDevice.cs, the stand-in for this game's Android side.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string method, params object[] args) { AndroidDevice.Call(method, args); }
		public T Call<T>(string method, params object[] args)
		{
			object r = AndroidDevice.Call(method, args);
			return r is T ? (T)r : default(T);
		}
		public T GetStatic<T>(string field)
		{
			if (field == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject("android.app.Activity");
			throw new InvalidOperationException("no static field " + field + " on " + className);
		}
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
