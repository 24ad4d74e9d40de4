using UnityEngine;

public class Set_Data : MonoBehaviour {
	public bool[] skinhave;
		// Use this for initialization
	void Start () {
		// Seeds defaults once; firstrun set to 1 stops later runs overwriting progress.
		if(PlayerPrefs.GetInt("firstrun")==0)
		{
			PlayerPrefsPro.SetBoolArray("skinhave", skinhave);
		PlayerPrefs.SetInt("hplv",1);
		PlayerPrefs.SetInt("firstrun",1);
	}

	}
	

	
	// Update is called once per frame
	void Update () {
	
	}
}
