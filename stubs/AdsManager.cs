// A plain stand-in for the game's ad services (an AdMob banner and interstitial, a Chartboost
// interstitial), which are not rebuilt here: each call writes what it would show, and whether the banner
// is up is kept.
using System;

public class AdsManager
{
	static AdsManager sharedObject = new AdsManager ();
	public bool isBannerShown;

	public static AdsManager SharedObject ()
	{
		return sharedObject;
	}

	public virtual void ShowBanner ()
	{
		isBannerShown = true;
		Console.WriteLine ("ad: banner shown");
	}

	public virtual void HideBanner ()
	{
		isBannerShown = false;
		Console.WriteLine ("ad: banner hidden");
	}

	public virtual void ShowAdmobInterstitial ()
	{
		Console.WriteLine ("ad: AdMob interstitial");
	}

	public virtual void ShowChartboostInterstitial ()
	{
		Console.WriteLine ("ad: Chartboost interstitial");
	}
}
