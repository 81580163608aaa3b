// Stand-in for Facebook's Audience Network Unity SDK: an interstitial with a placement id loads, shows and closes.
using System;
using UnityEngine;

namespace AudienceNetwork
{
	public class InterstitialAd : IDisposable
	{
		string id;
		bool loaded, dead;
		public Action interstitialAdDidLoad, interstitialAdDidClose;
		public InterstitialAd(string placementId) { id = placementId; }
		public void Register(GameObject gameObject) { }
		public void LoadAd()
		{
			if (!string.IsNullOrEmpty(id)) EngineLoop.NextFrame(() => { if (dead) return; loaded = true; if (interstitialAdDidLoad != null) interstitialAdDidLoad(); });
		}
		public bool Show()
		{
			if (!loaded || dead) return false;
			loaded = false;
			// Nothing is displayed; the stub prints and reports the close one frame later.
			Console.WriteLine("[ad] facebook interstitial " + id);
			EngineLoop.NextFrame(() => { if (!dead && interstitialAdDidClose != null) interstitialAdDidClose(); });
			return true;
		}
		public void Dispose() { dead = true; loaded = false; }
	}
}
