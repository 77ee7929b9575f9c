// Stand-in for the ad network: it shows no ad and calls nothing, it only counts what is asked of it.
public class AdsControl
{
	public static AdsControl Instance = new AdsControl();
	public static int adsShown;
	public void showAds () { adsShown++; }
}
