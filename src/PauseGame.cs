/*
 * Toggles a pause state from the Escape key or UI buttons and applies it through openPausePanel,
 * which hides the control objects, shows the pause panel and sets the game component's stopTime
 * and the player controls' isMove. Update shows a banner ad of the selected network while the
 * pause panel is active and removes it otherwise. Going back to the menu shows an interstitial
 * first.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {
    public GameObject[] kontrolObj;
    public GameObject pauseObj;
    bool isPause;
    bool isEscPause;
    public PlayerControls conrols;
    void Awake()
    {
        // Hiding the panel at start keeps Update from showing a banner before the player pauses.
        if (pauseObj.activeSelf)
        {
            pauseObj.SetActive(false);
        }
    }
    void Start()
    {
        if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
            StartApp.StartAppWrapper.loadAd();
    }
    void Update () {
	    
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // GetKeyDown is true only on the frame the key goes down, so a held key toggles the
            // pause once and the next press resumes.
            isPause = !isPause;
            openPausePanel();
        }
        // Checked every frame, so the banner follows the panel whether pause came from Escape, a
        // button or isResume.
        if (pauseObj.activeSelf)
        {
            if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
                StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.BOTTOM);
            else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
            {
                AdmobControl.ShowBanner();
            }
        }
        else
        {
            if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
                StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.BOTTOM);
            else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
            {
                AdmobControl.HideBanner();
            }
        }
	}
    public void openPausePanel()
    {
        for (int a = 0; a < kontrolObj.Length; a++)
        {
            // Controls are active exactly when the pause panel is not.
            kontrolObj[a].SetActive(!isPause);
        }
        pauseObj.SetActive(isPause);
        if (isPause)
        {
            GetComponent<game>().stopTime = true;
            conrols.isMove = false;
            isEscPause = true;
        }
        else
        {
            GetComponent<game>().stopTime = false;
            conrols.isMove = true;
            isEscPause = false;
        }
    }
    public void PauseGameButton()
    {
        isPause = !isPause;
        openPausePanel();
    }
    public void isResume()
    {
        isEscPause = false;
        // Forces the unpaused state instead of toggling, so a resume button can never pause the
        // game.
        isPause = false;
        openPausePanel();
    }
    public void isRestart()
    {
        Application.LoadLevel(Application.loadedLevelName);
    }
    public void isMain()
    {
        if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
        {
            // The StartApp branch shows the loaded ad and then loads the next one before the menu
            // scene loads.
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }
        else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
        {
            AdmobControl.ShowInsterstitial();
        }
        Application.LoadLevel("Menu");
    }
}
