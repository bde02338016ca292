// Stand-in of the Appodeal ads SDK (an ad service is not rebuilt here): only what AppOdealScript calls.
// The banner loads by itself; an interstitial or a video shows only once cache() has loaded it, and is
// used up by the show. It calls the listeners as these things happen and prints a line when an ad is
// shown or hidden.
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Common
{
	public interface IInterstitialAdListener
	{
		void onInterstitialLoaded();
		void onInterstitialFailedToLoad();
		void onInterstitialShown();
		void onInterstitialClosed();
	}

	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoLoaded();
		void onRewardedVideoFailedToLoad();
		void onRewardedVideoShown();
		void onRewardedVideoClosed(bool finished);
	}
}

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 1;
		public const int BANNER_BOTTOM = 8;
		public const int REWARDED_VIDEO = 128;

		static IBannerAdListener banner;
		static IInterstitialAdListener interstitial;
		static IRewardedVideoAdListener video;
		static bool interstitialCargado, videoCargado;

		public static void setBannerCallbacks(IBannerAdListener listener) { banner = listener; }
		public static void setInterstitialCallbacks(IInterstitialAdListener listener) { interstitial = listener; }
		public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { video = listener; }

		public static void initialize(int adTypes)
		{
			interstitialCargado = videoCargado = false;
			if ((adTypes & BANNER_BOTTOM) != 0) banner.onBannerLoaded();
		}

		public static void show(int adTypes)
		{
			if (adTypes == BANNER_BOTTOM)
			{
				Motor.Imprimir("ad shown: banner");
				banner.onBannerShown();
			}
			else if (adTypes == INTERSTITIAL)
			{
				if (!interstitialCargado) { interstitial.onInterstitialFailedToLoad(); return; }
				interstitialCargado = false;
				Motor.Imprimir("ad shown: interstitial");
				interstitial.onInterstitialShown();
				interstitial.onInterstitialClosed();
			}
			else if (adTypes == REWARDED_VIDEO)
			{
				if (!videoCargado) { video.onRewardedVideoFailedToLoad(); return; }
				videoCargado = false;
				Motor.Imprimir("ad shown: rewarded video");
				video.onRewardedVideoShown();
				video.onRewardedVideoClosed(true);
			}
		}

		public static void hide(int adTypes) { Motor.Imprimir("ad hidden: banner"); }

		public static void cache(int adTypes)
		{
			if (adTypes == INTERSTITIAL) { interstitialCargado = true; interstitial.onInterstitialLoaded(); }
			if (adTypes == REWARDED_VIDEO) { videoCargado = true; video.onRewardedVideoLoaded(); }
		}
	}
}
