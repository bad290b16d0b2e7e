/*
 * Stand-ins for the plug-ins the scripts use: Lean Touch's swipe event (raised by the start for a
 * typed swipe), Unity Ads (a rewarded ad that is always ready) and the AdMob plug-in. No ad is
 * fetched or shown: each is printed.
 */
using System;
using UnityEngine;

namespace Lean
{
	public class LeanFinger
	{
		public Vector2 SwipeDelta;
	}

	public static class LeanTouch
	{
		public static Action<LeanFinger> OnFingerSwipe;
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady(string placement) => true;

		public static void Show(string placement) => Console.WriteLine($"ad: {placement} shown");
	}
}

public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() => instance;

	public void LoadInterstitialAd() => Console.WriteLine("ad: interstitial loaded");
}
