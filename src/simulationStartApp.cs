/*
 * Loads a StartApp ad on start, then shows one after 5 seconds and again 150 seconds later,
 * loading another after each show.
 */
using UnityEngine;
using System.Collections;

public class simulationStartApp : MonoBehaviour
{
	void Start () 
	{
		StartApp.StartAppWrapper.loadAd();
		StartCoroutine( adsStart() );
	}

	IEnumerator adsStart()
	{
		yield return new WaitForSeconds(5);
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
		yield return new WaitForSeconds(150);
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
	}
	void Update () {
	
	}
}
