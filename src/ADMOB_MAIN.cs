using UnityEngine;
using Prime31;

public class ADMOB_MAIN : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// A missing "ad" key reads as 0, so the banner shows by default.
		if(PlayerPrefs.GetInt("ad")==0)
		{
			AdMobAndroid.createBanner("ca-app-pub-0000000000000000/0000000000",	AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
		}
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
