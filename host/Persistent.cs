// The objects that live through the whole game, made before the first scene: the AdvertisementsManager
// with its fade image and loading text, and the ad units' ids.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public static class Persistent
	{
		// Where the cross-promotion plug-in reads its promo list: a file of lines "ID IMAGE".
		public static string PromoList = "promos.txt";
		// A test may change the ad ids before the units load (an empty id: no ad from that unit).
		public static System.Action<AdvertisementsManager> Ids;

		public static void Build()
		{
			AdvertisementsManager ads = Add<AdvertisementsManager>("AdvertisementsManager");
			GameObject canvas = Canvas("AdsCanvas", ads.gameObject);
			ads.imageFade = Image("FadeImage", canvas);
			ads.textLoading = Text("LoadingText", canvas, "LOADING...");
			ads.AdMobInterstitialID_1 = "admob-interstitial-1";
			ads.AdMobInterstitialID_2 = "admob-interstitial-2";
			ads.AdMobInterstitialID_3 = "admob-interstitial-3";
			ads.AdMobInterstitialID_4 = "admob-interstitial-4";
			ads.AdMobInterstitialID_5 = "admob-interstitial-5";
			ads.AdMobRewardedVideoID_1 = "admob-rewarded-1";
			ads.FacebookInterstitialID_1 = "facebook-interstitial-1";
			ads.FacebookInterstitialID_2 = "facebook-interstitial-2";
			ads.FacebookInterstitialID_3 = "facebook-interstitial-3";
			ads.FacebookInterstitialID_4 = "facebook-interstitial-4";
			ads.FacebookInterstitialID_5 = "facebook-interstitial-5";
			ads.FacebookInterstitialID_6 = "facebook-interstitial-6";
			ads.FacebookInterstitialID_7 = "facebook-interstitial-7";
			ads.heyzapPublisherID = "heyzap-publisher";
			ads.AdMobBannerID = "admob-banner";
			ads.dropboxURL = PromoList;
			ads.backupDropboxURL = PromoList + ".backup";
			if (Ids != null) Ids(ads);
		}
	}
}
