/*
 * Builds the object tree the popup reads, runs its Start by hand, and has Main step through any
 * coroutines it queued, printing label and speed at each step. An optional argument is stored as
 * FullScreenShowData first.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

// Does Unity's part for the popup.
public class Program {

	public static StartPopup Play() {
		GameObject root = new();
		root.AddComponent<BannerSetup>().menuWidget = new GameObject(root.transform).AddComponent<UIWidget>();
		StartPopup popup = new GameObject(root.transform).AddComponent<StartPopup>();
		popup.updateMenu = new(popup.transform);
		popup.updateMenu.SetActive(false);
		popup.centerText = popup.updateMenu.AddComponent<UILabel>();
		popup.loading = popup.updateMenu.AddComponent<LoadingIndicator>();
		// Start is non-public, so it is invoked by reflection, and only once every field above is
		// set.
		typeof(StartPopup).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(popup, null);
		return popup;
	}

	static void Main(string[] args) {
		if (args.Length > 0) {
			PlayerPrefs.SetString("FullScreenShowData", args[0]);
		}
		StartPopup popup = Play();
		Console.WriteLine(NMenu.showExitFullScreen ? "Online" : "Offline");
		foreach (IEnumerator routine in popup.coroutines) {
			// The ad loads during the first step.
			AMMobInterstitialManager.interstitialLoadedEvent();
			// Printing comes before each MoveNext, so the state left after the final step is never
			// printed.
			do {
				Console.WriteLine(popup.centerText.text + ", speed " + popup.loading.speed);
			} while (routine.MoveNext());
		}
		Console.WriteLine("Popup shown: " + StartPopup.shown);
	}
}
