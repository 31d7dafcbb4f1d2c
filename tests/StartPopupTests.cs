/*
 * Drives Program.Play behind a web proxy that either answers or is absent, checking the stored
 * FullScreenShowData date, the online flag and each popup step. Both tests share static state such
 * as PlayerPrefs and the default proxy.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class StartPopupTests {

	[Fact]
	public void PopupRunsOnALaterDay() {
		// A proxy on loopback that answers 200.
		HttpListener server = new();
		server.Prefixes.Add("http://*:48517/");
		server.Start();
		// Closing each response sends an empty 200, so any request through the proxy gets an
		// answer.
		Task.Run(() => {
			while (true) {
				server.GetContext().Response.Close();
			}
		});
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:48517");
		string today = DateTime.Today.ToString();
		// With no stored date, nothing is queued and today's date is stored; a second call on the
		// same day also queues nothing.
		Assert.Empty(Program.Play().coroutines);
		Assert.Equal(today, PlayerPrefs.GetString("FullScreenShowData"));
		Assert.Empty(Program.Play().coroutines);

		PlayerPrefs.SetString("FullScreenShowData", DateTime.Today.AddDays(-1).ToString());
		StartPopup popup = Program.Play();
		GameObject widget = popup.transform.root.GetComponentInChildren<BannerSetup>().menuWidget.gameObject;
		Assert.True(NMenu.showExitFullScreen);
		Assert.True(popup.updateMenu.activeSelf);
		Assert.False(widget.activeSelf);
		Assert.Equal("Check for updates", popup.centerText.text);
		Assert.InRange(popup.loading.speed, 256, 512);

		AMMobInterstitialManager.interstitialLoadedEvent();
		popup.coroutines[0].MoveNext();
		Assert.Equal("Downloading", popup.centerText.text);
		Assert.InRange(popup.loading.speed, 1194, 3584);

		while (popup.coroutines[0].MoveNext()) {
		}
		Assert.False(popup.updateMenu.activeSelf);
		Assert.True(widget.activeSelf);
		Assert.True(StartPopup.shown);
		Assert.Equal(today, PlayerPrefs.GetString("FullScreenShowData"));
	}

	[Fact]
	public void NoAnswerMeansOfflineAndNoPopup() {
		// Nothing is expected to answer on port 1. The flag is set true first so that its clearing
		// can be seen.
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
		NMenu.showExitFullScreen = true;
		Assert.Empty(Program.Play().coroutines);
		Assert.False(NMenu.showExitFullScreen);
	}
}
