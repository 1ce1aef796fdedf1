using System;

namespace AdvertisingWP8Plugin
{
	/// <summary>
	/// Every member is static and every method body is empty, so calls compile and return at once
	/// with no ad shown and no event raised.
	/// </summary>
	public class AdvertisingWP8
	{

		/// <summary>
		/// The array is ignored; null or empty input is accepted and changes nothing.
		/// </summary>
		public static void SetBannersToQueue (Banner[] _banners){}
		public static void SetBackFillBanner (Banner _backFillBanner){}

		// Waiting time for Banner of Highest Priority
		public static float waitTimeHighestPriorityBanner = 3;
		
		// Waiting time for other banners
		public static float waitTimeOtherBanners = 3;
		
		// Waiting time before banner iteration starts over after all banners failed
		public static float waitTimeAfterFailBannersIterations = 10;
		
		// Waiting time after no banner had an ad
		public static float waitTimeAfterNoBanners = 10;
		
		// Refresh Time for Loaded Banners
		public static float refreshTime = 30;
		
		// Waiting time for Banners Iterations to start all over again after last banner has failed
		
		public static float waitTimeInBannersIterations = 3;

		public static void StartMediation (){}
		public static void StopMediation (){}

		public static void HideBanner(){}	
		public static void ShowBanner(){}

		/// <summary>
		/// Nothing here ever sets this, so it stays false unless a caller assigns it.
		/// </summary>
		public static bool canShowBanner = false;
		/// <summary>
		/// These hooks are never invoked here, so handlers attached by the game never run.
		/// </summary>
		public static Action interstitialReceivedAdEvent;

		// Raised when an Interstitial is shown.
		public static Action showingOverlayEvent;
		
		// Raised when an Interstitial is dismissed.
		public static Action dismissingOverlayEvent;



		/// <summary>
		/// Empty body, so neither interstitial event follows this call.
		/// </summary>
		public static void LoadInterstitial (string adId , bool test){}
		public static void ShowInterstitial (){}

		// Enables or disables a Banner by its index.
		public static void EnabledIndexBanner (int index , bool enabled){}
		public static Action<string> interstitialFailedToReceiveAdEvent;
	}
}
