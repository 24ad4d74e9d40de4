/*
 * Requests an interstitial ad at start and shows it from a coroutine once it has loaded.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class FULLAD_GAME : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdMobAndroid.requestInterstitial("ca-app-pub-0000000000000000/1111111111");
		StartCoroutine("ReceiveAD");
	}
	

	void OnGUI () 
	{
		
	}


	IEnumerator ReceiveAD()
	{
		// Checks once per frame, with no timeout if the ad never becomes ready.
		while(!AdMobAndroid.isInterstitialReady() )
		{
		yield return null;
		}
		if(PlayerPrefs.GetInt("ad")==0)
		{
			AdMobAndroid.displayInterstitial();
		}
	}


}
