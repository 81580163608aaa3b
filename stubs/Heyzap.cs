// Stand-in for the Heyzap ads Unity SDK: with a publisher id, interstitials and incentivized videos are available.
using System;
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		internal static string publisherId;
		public static void Start(string publisher_id, int options)
		{
			publisherId = publisher_id;
			HZInterstitialAd.available = HZIncentivizedAd.available = false;
			HZInterstitialAd.Fetch();
		}
		internal static void Fetch(Action loaded)
		{
			if (!string.IsNullOrEmpty(publisherId)) EngineLoop.NextFrame(loaded);
		}
	}

	public static class HZInterstitialAd
	{
		internal static bool available;
		internal static void Fetch() { HeyzapAds.Fetch(() => available = true); }
		public static bool IsAvailable() { return available; }
		public static void Show()
		{
			if (!available) return;
			available = false;
			Console.WriteLine("[ad] heyzap interstitial " + HeyzapAds.publisherId);
			Fetch();
		}
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);
		internal static bool available;
		static AdDisplayListener listener;
		public static void SetDisplayListener(AdDisplayListener l) { listener = l; }
		public static void Fetch() { HeyzapAds.Fetch(() => available = true); }
		public static bool IsAvailable() { return available; }
		public static void Show()
		{
			if (!available) return;
			available = false;
			Console.WriteLine("[ad] heyzap rewarded " + HeyzapAds.publisherId);
			EngineLoop.NextFrame(() =>
			{
				// Every shown video reports completion and then hide a frame later, as if watched
				// to the end; a skipped video is never reported.
				if (listener != null) { listener("incentivized_result_complete", "default"); listener("hide", "default"); }
				Fetch();
			});
		}
	}
}
