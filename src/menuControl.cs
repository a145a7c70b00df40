/*
 * Runs the main menu: on Start it keeps the screen awake and prepares ads for whichever network
 * AdNetworkControl selects, and its public methods, wired to buttons, open store pages, load the
 * Simulation scene or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkArtsStudios.ScreenshotCreator.Runtime;

public class menuControl : MonoBehaviour {



	// Use this for initialization
	void Start () {
		// Keeps the screen from dimming or sleeping while this scene runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp) {
			StartApp.StartAppWrapper.loadAd();
			StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.BOTTOM);
			// The bottom banner is removed right after it is added, so the StartApp path leaves no
			// banner showing here.
			StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.BOTTOM);

		} else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob) {
			AdmobControl.ShowInsterstitial ();
			AdmobControl.HideBanner ();
		}
	}
	// Update is called once per frame

	void Update () {
	}
	public void rateButton(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.policehelicopter3d");
	}
	public void moreGameButton(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio");
	
	}
	public void simulationGame(){
		Application.LoadLevel ("Simulation");

	}

	public void quitGame(){
		// Quits only if onBackPressed returns false for this object's name.
		if (!StartApp.StartAppWrapper.onBackPressed (this.gameObject.name)) {
			this.exit();
		}
	}
	void exit(){
		Application.Quit();
	}
}
