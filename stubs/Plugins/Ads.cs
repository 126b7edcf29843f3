// Stand-ins for the Chartboost ads plug-in, the Flurry analytics plug-in and Unity's ScreenOverlay image effect:
// each call logs a line; no ad is shown, nothing is sent, nothing is drawn.
using UnityEngine;

public static class ChartboostAndroid
{
	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) { Debug.Log("Chartboost: init " + appId); }
	public static void cacheInterstitial(string location) { Debug.Log("Chartboost: cache interstitial"); }
	public static void showInterstitial(string location) { Debug.Log("Chartboost: show interstitial"); }
}

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool initializeInAppPurchases, bool useTestMode) { Debug.Log("Flurry: session started"); }
}

public class ScreenOverlay : MonoBehaviour
{
	public float intensity;
}
