// Stand-in for the ad layer (AdMob and Chartboost): ad services are not rebuilt, so each call
// prints what it would do and shows no ad.
using System;

public class ShowAds
{
    public static ShowAds Instance = new ShowAds();

    public void InitializeAdmobInterstitial()
    {
        Console.WriteLine("ad: AdMob interstitial loaded (stand-in, no ad)");
    }

    public void ShowAdmobInterstitial()
    {
        Console.WriteLine("ad: AdMob interstitial shown (stand-in, no ad)");
    }

    public void ShowChartboost()
    {
        Console.WriteLine("ad: Chartboost shown (stand-in, no ad)");
    }
}
