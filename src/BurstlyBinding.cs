/*
 * Calls into Java on the running Android activity through JNI so Unity code can show or hide ads
 * and an interstitial. Each method attaches the thread to the Java VM, reads
 * UnityPlayer.currentActivity, looks up a no-argument void method by name on one activity class,
 * and calls it only if the current activity is that class. The only shared state is interTimer,
 * which only ShowInter changes.
 */
using UnityEngine;
using System;

public class BurstlyBinding : MonoBehaviour {
	/// <summary>
	/// Starts at 180; each interstitial call that reaches the Java side adds 120, so after two such
	/// calls it holds 420.
	/// </summary>
	public static float interTimer = 180;
	public static void ShowInter() {
		// JNI calls need the calling thread attached to the Java VM, so this comes before any
		// lookup.
		AndroidJNI.AttachCurrentThread();
		IntPtr activityClass = AndroidJNI.FindClass ("com/unity3d/player/UnityPlayer");
		// The signature string is the JNI form of an Activity-typed field; its ID is then used to
		// read the static activity object.
		IntPtr activityStatic = AndroidJNI.GetStaticFieldID (activityClass, "currentActivity", "Landroid/app/Activity;");
		IntPtr activityObject = AndroidJNI.GetStaticObjectField (activityClass, activityStatic);
		IntPtr showInterClass = AndroidJNI.FindClass("com/zalrizo/thiscouldhurtfree/android/row/BurstlyActivity");
		// "()V" selects a method taking no arguments and returning void.
		IntPtr showInterMethod = AndroidJNI.GetMethodID (showInterClass, "ShowInter", "()V");
		// If the current activity is another class, nothing is called and interTimer is left
		// unchanged.
		if (AndroidJNI.IsInstanceOf(activityObject, showInterClass)) {
			// With a "()V" signature no argument is read, so the one-element array's content does
			// not matter.
			jvalue[] list = new jvalue[1];
			AndroidJNI.CallVoidMethod (activityObject, showInterMethod, list);
			// Reached only after the guarded call.
			interTimer += 120;
		}
	}
	/// <summary>
	/// Follows the same lookup and guard as ShowInter, calling ShowAds and touching no timer.
	/// </summary>
	public static void ShowAds() {
		AndroidJNI.AttachCurrentThread();
		IntPtr activityClass = AndroidJNI.FindClass ("com/unity3d/player/UnityPlayer");
		IntPtr activityStatic = AndroidJNI.GetStaticFieldID (activityClass, "currentActivity", "Landroid/app/Activity;");
		IntPtr activityObject = AndroidJNI.GetStaticObjectField (activityClass, activityStatic);
		IntPtr burstlyClass = AndroidJNI.FindClass("com/zalrizo/thiscouldhurtfree/android/row/BurstlyActivity");
		IntPtr setAdsMethod = AndroidJNI.GetMethodID (burstlyClass, "ShowAds", "()V");
		if (AndroidJNI.IsInstanceOf(activityObject, burstlyClass)) {
			jvalue[] vals = new jvalue[1];
			AndroidJNI.CallVoidMethod (activityObject, setAdsMethod, vals);
		}
	}
	/// <summary>
	/// Same sequence, calling HideAds.
	/// </summary>
	public static void HideAds() {
		AndroidJNI.AttachCurrentThread();
		IntPtr activityClass = AndroidJNI.FindClass ("com/unity3d/player/UnityPlayer");
		IntPtr activityStatic = AndroidJNI.GetStaticFieldID (activityClass, "currentActivity", "Landroid/app/Activity;");
		IntPtr activityObject = AndroidJNI.GetStaticObjectField (activityClass, activityStatic);
		IntPtr burstlyClass = AndroidJNI.FindClass("com/zalrizo/thiscouldhurtfree/android/row/BurstlyActivity");
		IntPtr setAdsMethod = AndroidJNI.GetMethodID (burstlyClass, "HideAds", "()V");
		if (AndroidJNI.IsInstanceOf(activityObject, burstlyClass)) {
			jvalue[] vals = new jvalue[1];
			AndroidJNI.CallVoidMethod (activityObject, setAdsMethod, vals);
		}
	}
	/// <summary>
	/// Same sequence, calling ShowAds2.
	/// </summary>
	public static void ShowAds2() {
		AndroidJNI.AttachCurrentThread();
		IntPtr activityClass = AndroidJNI.FindClass ("com/unity3d/player/UnityPlayer");
		IntPtr activityStatic = AndroidJNI.GetStaticFieldID (activityClass, "currentActivity", "Landroid/app/Activity;");
		IntPtr activityObject = AndroidJNI.GetStaticObjectField (activityClass, activityStatic);
		IntPtr burstlyClass = AndroidJNI.FindClass("com/zalrizo/thiscouldhurtfree/android/row/BurstlyActivity");
		IntPtr setAdsMethod = AndroidJNI.GetMethodID (burstlyClass, "ShowAds2", "()V");
		if (AndroidJNI.IsInstanceOf(activityObject, burstlyClass)) {
			jvalue[] vals = new jvalue[1];
			AndroidJNI.CallVoidMethod (activityObject, setAdsMethod, vals);
		}
	}
	/// <summary>
	/// Same sequence, calling HideAds2.
	/// </summary>
	public static void HideAds2() {
		AndroidJNI.AttachCurrentThread();
		IntPtr activityClass = AndroidJNI.FindClass ("com/unity3d/player/UnityPlayer");
		IntPtr activityStatic = AndroidJNI.GetStaticFieldID (activityClass, "currentActivity", "Landroid/app/Activity;");
		IntPtr activityObject = AndroidJNI.GetStaticObjectField (activityClass, activityStatic);
		IntPtr burstlyClass = AndroidJNI.FindClass("com/zalrizo/thiscouldhurtfree/android/row/BurstlyActivity");
		IntPtr setAdsMethod = AndroidJNI.GetMethodID (burstlyClass, "HideAds2", "()V");
		if (AndroidJNI.IsInstanceOf(activityObject, burstlyClass)) {
			jvalue[] vals = new jvalue[1];
			AndroidJNI.CallVoidMethod (activityObject, setAdsMethod, vals);
		}
	}

}
