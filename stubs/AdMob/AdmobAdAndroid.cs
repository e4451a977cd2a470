// A plain stand-in for the AdMob plug-in's AdmobAdAndroid, not the plug-in: an ad service is not
// rebuilt here. It shows no ad; it only counts the interstitial ads asked for.
public class AdmobAdAndroid {
	static AdmobAdAndroid instance = new AdmobAdAndroid();
	public int InterstitialRequests;

	public static AdmobAdAndroid Instance() { return instance; }

	public void LoadInterstitialAd(bool test, string unitId, int option) {
		InterstitialRequests++;
	}
}
