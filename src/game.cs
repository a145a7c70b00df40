/*
 * Runs a level's two countdowns: the level timer, shown as mm:ss, and a hold timer that drains
 * only while isSofar is true and fills the slider. When the hold timer passes zero, finishGame
 * runs; when the level timer runs out, gameOverGame runs. Both set stopTime, which freezes
 * Update's countdowns, and both open a FinishPageActive panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class game : MonoBehaviour {

	public Slider gameComplateSlider;
	public Text timeTxt;
	public float _sofarTime=7;
	public bool isSofar;
	public float gameTime=120;
	public bool stopTime;
	public bool gameFinish;
	public float gameRatio=1;
	public bool gameOver;
	private float startSofarTime;
	private float[] mGameTime = new float[] {150,145,140,140,135,135,130,130,125,125,120,120,
		115,115,110,110,105,105,100,100,95,90,85,80,75,70,65,60,55,55};
	private float[] mSofarTime = new float[] {10,10,10,15,15,15,17.5f,17.5f,17.5f,20,20,20,
		22.5f,22.5f,22.5f,25,25,25,25,25,26,26,26,26,26,27,28,29,30,31};
	private bool isFirstDesc;
	private bool isSecondDesc;
	private float startTime;
	private int min;
	private int sec;
	public bool isAdsWord;
	private bool isAdsShow=false;

	void Awake ()
	{
		// The level index is the scene-name part after the first '_'. For example, "X_3" picks
		// gameTime 140 and _sofarTime 15. The index must lie within the 30-entry tables.
		string[] splitWord = Application.loadedLevelName.Split('_');
		int level = int.Parse(splitWord[1]);
		gameTime=mGameTime[level];
		_sofarTime=mSofarTime[level];

		// Range(0, 100) yields 0–99, so isAdsWord is true on about half the plays, and then the
		// end-of-game ad is skipped.
		int percent=Random.Range(0, 100);
		if(percent<50)
			isAdsWord=true;
		else
			isAdsWord=false;
	}
	// Use this for initialization
	void Start () {
		startSofarTime=_sofarTime;
		startTime=gameTime;
		gameComplateSlider.maxValue=startSofarTime;
		if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Startapp)
			StartApp.StartAppWrapper.loadAd();
		else if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Admob)
		{

		}

		StartCoroutine(adsStart());
	}
	IEnumerator adsStart ()
	{
		// This ad plays four seconds after start whether or not isAdsWord is set.
		yield return new WaitForSeconds(4);

		if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Startapp)
		{
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
		}
		else if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Admob)
		{
			AdmobControl.ShowInsterstitial();
		}
	}

	// Update is called once per frame
	void Update () {
		// The cast applies to gameTime before the division, so 125.7 gives min 2 and sec 5, shown
		// as "02:05".
		min=(int)gameTime/60;
		sec=(int)gameTime%60;
		timeTxt.text=FormatTime();
		gameComplateSlider.value=startSofarTime-_sofarTime;
		if(isSofar && !stopTime)
		{

			if(_sofarTime>=0)
			{

				_sofarTime-=Time.deltaTime;
			}
			else if(_sofarTime<0)
			{
				finishGame();
			}
		}
		else if(!isSofar)
		{
			// Clearing isSofar refills the hold timer, so the whole duration has to pass with
			// isSofar staying true.
			_sofarTime=startSofarTime;
		}

		if(!stopTime)
		{
			if(gameTime>0)
			{
				gameTime-=Time.deltaTime;
				gameRatio=gameTime/startTime;
				// With a startTime of 120, one star is lost when fewer than 48 seconds are left
				// and another when fewer than 24 are left. The flags keep each deduction to a
				// single time.
				if(gameRatio<0.2)
				{
					if(!isSecondDesc)
					{
						isSecondDesc=true;
						GetComponent<FinishPageActive>().starCount-=1;
					}
				}
				else if(gameRatio<0.4)
				{
					if(!isFirstDesc)
					{
						isFirstDesc=true;
						GetComponent<FinishPageActive>().starCount-=1;
					}
				}
			}
			else
			{
				gameOverGame();
			}
		}
	}

	void finishGame ()
	{
		stopTime=true;
		gameFinish=true;
		GetComponent<FinishPageActive>().finishPanelOpen();

		// isAdsShow limits this to one ad, even if both end paths run.
		if(!isAdsWord && !isAdsShow)
		{
			isAdsShow=true;
			if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Startapp)
			{
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
			}
			else if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Admob)
			{
				AdmobControl.ShowInsterstitial();
			}
		}
	}

	void gameOverGame ()
	{
		stopTime=true;
		gameOver=true;
		GetComponent<FinishPageActive>().gameOverPanelActive();

		if(!isAdsWord && !isAdsShow)
		{
			isAdsShow=true;
			if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Startapp)
			{
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
			}
			else if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Admob)
			{
				AdmobControl.ShowInsterstitial();
			}
		}
	}

	public string FormatTime()
	{
		string formatted=string.Empty;
		
		// Pads minutes and seconds to two digits each.
		if(min<10)
			formatted="0"+min.ToString()+":";
		else
			formatted=min.ToString()+":";
		
		if(sec<10)
			formatted+="0"+sec.ToString();
		else
			formatted+=sec.ToString();
		
		return formatted;
	}
}
