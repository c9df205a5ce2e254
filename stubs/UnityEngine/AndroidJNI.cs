// Stand-in for UnityEngine.AndroidJNI and jvalue, the bridge the ads are called through. The ad
// service is not rebuilt: handles are handed out for what is looked up, the one activity answers
// IsInstanceOf for the classes looked up, and CallVoidMethod prints the method called.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct jvalue {
	}

	public static class AndroidJNI {
		private static readonly List<string> handles = new List<string> { "", "activity" };
		private static readonly IntPtr activity = new IntPtr(1);

		private static IntPtr Handle(string what) {
			int index = handles.IndexOf(what);
			if (index == -1) {
				handles.Add(what);
				index = handles.Count - 1;
			}
			return new IntPtr(index);
		}

		public static int AttachCurrentThread() {
			return 0;
		}

		public static IntPtr FindClass(string name) {
			return Handle("class " + name);
		}

		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) {
			return Handle("field " + name);
		}

		public static IntPtr GetStaticObjectField(IntPtr clazz, IntPtr fieldID) {
			return activity;
		}

		public static IntPtr GetMethodID(IntPtr clazz, string name, string sig) {
			return Handle("method " + name);
		}

		public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) {
			return obj == activity && handles[(int)clazz].StartsWith("class ");
		}

		public static void CallVoidMethod(IntPtr obj, IntPtr methodID, jvalue[] args) {
			Debug.Log("AndroidJNI: " + handles[(int)methodID].Substring("method ".Length) + "()");
		}
	}
}
