// Stand-in for the AdMob ad service, which is not rebuilt here: it only says that an ad is shown.
public static class AdmobAds
{
	public static void showAds()
	{
		System.Console.WriteLine("ad shown");
	}
}
