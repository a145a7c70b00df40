using System;
using System.Collections;
using GoogleMobileAds.Api; 
using UnityEngine;

public class AdmobControl : MonoBehaviour
{
	private static AdmobControl instance = null;

    // if testMode is true, ads will only come from test devices with "SIMULATOR" or testDeviceID added but no real ad
	public bool testMode; 
	
	public string bannerID = "YOUR_BANNER_ID";
    public string interstitialID = "YOUR_INTERSTITIAL_ID";
	
	//if testMode is true, ads will only come from test devices the identifiers of which are in testDeviceIDs.
    //tips: e.g. you may test admob with Android device connect to pc and use "logcat" to find testDeviceID
	public string testDeviceID = "YOURT_DEVICE_ID";

	private BannerView bannerAd;
	private InterstitialAd interstitialAd;
	private IEnumerator interstitialRoutine;
	
    // Unity Awake. It is called before Start()
    void Awake()
    {
        // Only runs when Admob is the default network. Otherwise instance stays null and every
        // static Show/Hide call below does nothing.
        if (AdNetworkControl.DefaultAdNetwork != AdNetworkControl.AdNetwork.Admob)
            return;
            
        // The first instance survives scene loads. Any later copy destroys its own GameObject, so
        // only one set of ads is requested.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != instance)
        {
            Destroy(gameObject);
            return;
        }
    }
    // Use this for initialization.
    void Start()
    {
        if (AdNetworkControl.DefaultAdNetwork != AdNetworkControl.AdNetwork.Admob)
            return;
        
        // Only the surviving instance requests ads.
        if (this != instance) 
            return;
            
        GetBannerAd();
        GetInterstitialAd();
    }

    // Creates a banner ad with the default banner size.
    void GetBannerAd()
    {
        bannerAd = new BannerView(bannerID, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request;
		if (testMode)
		{
			request = new AdRequest.Builder()
				.AddTestDevice("SIMULATOR")      // Simulator.
				.AddTestDevice(testDeviceID)
				.Build();
		}
		else
		{
			request = new AdRequest.Builder().Build();
		}
		
		bannerAd.LoadAd(request);
        
        // The banner loads hidden and appears only when ShowBanner is called.
        bannerAd.Hide();
    }

    // Create an interstitial ad is designed to be able to show full-screen ads and is suitable as a natural break in the game, such as between levels, or after completion of a level.
    void GetInterstitialAd()
    {
        // A shown interstitial cannot be shown again, so the old one is destroyed before a new one
        // is created and loaded.
        if (interstitialAd != null)
            interstitialAd.Destroy();
        
        interstitialAd = new InterstitialAd(interstitialID);
       
       //hook mothods to customized event handler
        interstitialAd.AdClosed -= InterstitialDelegate;
        // Removing before adding keeps the handler attached at most once.
        interstitialAd.AdClosed += InterstitialDelegate;
    
         AdRequest request;
		if (testMode)
		{
			request = new AdRequest.Builder()
				.AddTestDevice("SIMULATOR")      // Simulator.
				.AddTestDevice(testDeviceID)
				.Build();
		}
		else
		{
		     request = new AdRequest.Builder().Build();
		}
		    
        interstitialAd.LoadAd(request);
    }

   //hooked 
    public void InterstitialDelegate(object sender, System.EventArgs args)
    {
        // Closing an interstitial immediately creates and loads the next one.
        GetInterstitialAd();
    }

    // control
    public static void ShowBanner() 
	{
		// dont show ad during logo scene
		if (instance == null)
			return;
			
		// The banner is created on demand if Start has not created it yet.
		if (instance.bannerAd == null)
			instance.GetBannerAd();
        instance.bannerAd.Show();
    }

    public static void HideBanner()
    {
		// dont show ad during logo scene
		if (instance == null)
			return;
		
		if (instance.bannerAd == null)
			return;
        instance.bannerAd.Hide();
    }
    public static void ShowInsterstitial()
    {
		if (instance == null) 
			return;
		
		if (instance.interstitialAd == null)
			instance.GetInterstitialAd();
     
      // this stops a double coroutine running if the user tap the button very fast
      if (instance.interstitialRoutine != null)
          instance.StopCoroutine(instance.interstitialRoutine);
      instance.interstitialRoutine = instance.InsterstitialCoroutine();
	  instance.StartCoroutine(instance.interstitialRoutine);
    }
    // on need to check IsLoaded(), otherwise, webplayer will "InterstitialAd not ready yet" error
    private IEnumerator InsterstitialCoroutine()
    {
        // Polls once per frame. If the ad never loads, the coroutine keeps waiting and nothing is
        // shown.
        while (!interstitialAd.IsLoaded())
        {
            yield return null;
        }
        // once loaded, you can only show it either once and can not be shown again without recreation and reloading!
        interstitialAd.Show();
    }

}
