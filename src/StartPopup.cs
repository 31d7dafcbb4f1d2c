/*
 * Checks network reachability at start. When online and the interstitial listener registers, it
 * shows a loading popup at most once per calendar day. That path subscribes to interstitial
 * events, hides the banner menu widget and runs a coroutine through the load-state labels, which
 * moves faster once an interstitial has loaded. The static shown flag turns true when the popup
 * ends or when the listener cannot be set.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Net;
using System.Text;

public class StartPopup : MonoBehaviour {

	public UILabel centerText;
	public GameObject updateMenu;
	public LoadingIndicator loading;

	string[] loadStates = {"Check for updates","Downloading","Installing"};
	
	int state = 0;

	public static bool shown = false;

	bool isInterstitialLoaded = false;

	public bool debugShow = false;

	void Start () {
		if (IsConnected("http://www.google.com")){
			
			if (AMMobInterstitialManager.setInterstitialListener())
			{ 
				if (CheckLastDate()) {
					updateMenu.SetActive (true);
					transform.root.GetComponentInChildren<BannerSetup>().menuWidget.gameObject.SetActive(false);
					StartCoroutine(LoadTimer());
				}
			} else {
				shown = true;
			}
			NMenu.showExitFullScreen = true;
		}  else {
			NMenu.showExitFullScreen = false;
		}
	
	}

	/// <summary>
	/// The first run only records today and returns false. Later, a stored string that differs from
	/// today's subscribes the events, updates the date and returns true.
	/// </summary>
	bool CheckLastDate(){ 
		if (!PlayerPrefs.HasKey("FullScreenShowData")) { 
			PlayerPrefs.SetString("FullScreenShowData", System.DateTime.Today.ToString());
		} else if (PlayerPrefs.GetString("FullScreenShowData")!=System.DateTime.Today.ToString()) {
			AMMobInterstitialManager.interstitialLoadedEvent +=interstitialLoadedEvent;
			AMMobInterstitialManager.interstitialFailedEvent +=interstitialFailedEvent;
			PlayerPrefs.SetString("FullScreenShowData", System.DateTime.Today.ToString());
			return true;
		} 
		return false;
	}

	void interstitialLoadedEvent() {
		AMMobInterstitialManager.showMandatoryInterstitial();
		isInterstitialLoaded = true;
	}

	IEnumerator LoadTimer() { 

		float timer = 0;

		// Each pass shows the next label, then waits, so three labels give three waits.
		while (state < loadStates.Length) {

			if (isInterstitialLoaded){
				timer = UnityEngine.Random.Range(1f,3f);
			}else {
				timer = UnityEngine.Random.Range(7f,14f);
			}

			// Speed is inversely proportional to the wait: a timer of 7 gives 512, and a timer of
			// 2 gives 1792.
			loading.speed = 3584/timer;

			centerText.text = loadStates[state++];

			yield return new WaitForSeconds(timer);

		} 

		updateMenu.SetActive (false);
		transform.root.GetComponentInChildren<BannerSetup>().menuWidget.gameObject.SetActive(true);
		shown = true;
	}

	void interstitialFailedEvent() {

	}

	/// <summary>
	/// Unsubscribing keeps the static events from calling into a destroyed popup.
	/// </summary>
	void OnDestroy() {
		AMMobInterstitialManager.interstitialLoadedEvent -=interstitialLoadedEvent;
		AMMobInterstitialManager.interstitialFailedEvent -=interstitialFailedEvent;
	}

	/// <summary>
	/// Returns "ok" only for a status from 200 through 298. Any other status or any exception gives
	/// an empty string.
	/// </summary>
	static string GetHtmlFromUri(string resource) {
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
		req.Timeout = 4500;
		req.ReadWriteTimeout = 4500;
		try {
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse()) {
				if((int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200)
				{
					html = "ok";
				}
			}
		}
		catch {
			return string.Empty;
		}
		return html;
	}
	
	public static bool IsConnected(string hostedURL = "http://www.google.com")
	{
		bool result = false;
		try {
			if (GetHtmlFromUri(hostedURL) == string.Empty) {
				result = false;
			} else {
				result = true;
			}
		}
		catch (IOException) {
			result = false;
		}
		return result;
	}

}
