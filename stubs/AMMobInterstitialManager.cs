// Stand-in for the interstitial ad plug-in.
using System;

public class AMMobInterstitialManager {

	public static Action interstitialLoadedEvent;
	public static Action interstitialFailedEvent;

	public static bool setInterstitialListener() {
		return true;
	}

	public static void showMandatoryInterstitial() {
		Console.WriteLine("Interstitial ad shown");
	}
}
