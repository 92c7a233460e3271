// Stand-in for the Android bridge of the Unity engine, which is not rebuilt: an object records the
// calls made on it, and startActivity prints the calls recorded on the intent that it receives.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;
		readonly List<string> calls = new List<string> ();

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		/// <summary>
		/// Records the call; like the intent's setters, it hands back the object itself.
		/// </summary>
		public T Call<T>(string methodName, params object[] args) where T : class
		{
			Call (methodName, args);
			return this as T;
		}

		public void Call(string methodName, params object[] args)
		{
			calls.Add (methodName + "(" + string.Join (", ", args) + ")");
			if (methodName == "startActivity") {
				AndroidJavaObject intent = (AndroidJavaObject)args [0];
				Console.WriteLine ("startActivity " + intent.className + ": " + string.Join (", ", intent.calls));
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base (className)
		{
		}

		/// <summary>
		/// A static field: a string field reads as its own name, an object field as an object of
		/// that name.
		/// </summary>
		public T GetStatic<T>(string fieldName) where T : class
		{
			if (typeof(T) == typeof(string)) {
				return fieldName as T;
			}
			return new AndroidJavaObject (className + "." + fieldName) as T;
		}
	}
}
