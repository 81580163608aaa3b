// Stand-in for the Google Mobile Ads Unity SDK: interstitials, the rewarded video and the banner load when they have an id.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder { public AdRequest Build() { return new AdRequest(); } }
	}

	public class Reward : EventArgs { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class AdSize { public static readonly AdSize SmartBanner = new AdSize(); }
	public enum AdPosition { BottomRight }

	public class InterstitialAd
	{
		string id;
		bool loaded, dead;
		public event EventHandler<EventArgs> OnAdClosed;
		public InterstitialAd(string adUnitId) { id = adUnitId; }
		public void LoadAd(AdRequest request)
		{
			// Loading succeeds one frame later whenever there is an id; no request goes out and no
			// failure is ever reported.
			if (!string.IsNullOrEmpty(id)) EngineLoop.NextFrame(() => loaded = !dead);
		}
		public bool IsLoaded() { return loaded && !dead; }
		public void Show()
		{
			if (!IsLoaded()) return;
			loaded = false;
			Console.WriteLine("[ad] admob interstitial " + id);
			EngineLoop.NextFrame(() => { if (!dead && OnAdClosed != null) OnAdClosed(this, EventArgs.Empty); });
		}
		public void Destroy() { dead = true; loaded = false; }
	}

	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance;
		public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }
		string id;
		bool loaded;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public void LoadAd(AdRequest request, string adUnitId)
		{
			id = adUnitId;
			loaded = false;
			if (!string.IsNullOrEmpty(id)) EngineLoop.NextFrame(() => loaded = true);
		}
		public bool IsLoaded() { return loaded; }
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("[ad] admob rewarded " + id);
			EngineLoop.NextFrame(() =>
			{
				// Every shown video pays its reward before closing; the real SDK rewards only a
				// video watched to the end.
				if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
				if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
			});
		}
	}

	public class BannerView
	{
		string id;
		bool dead;
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public BannerView(string adUnitId, AdSize size, AdPosition position) { id = adUnitId; }
		public void LoadAd(AdRequest request)
		{
			if (!string.IsNullOrEmpty(id)) EngineLoop.NextFrame(() => { if (!dead && OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty); });
		}
		public void Show() { Print("shown"); }
		public void Hide() { Print("hidden"); }
		void Print(string what) { if (!dead && !string.IsNullOrEmpty(id)) Console.WriteLine("[ad] banner " + what); }
		public void Destroy() { dead = true; }
	}
}
