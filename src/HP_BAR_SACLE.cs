using UnityEngine;

public class HP_BAR_SACLE : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Width grows 6% per level: hplv 1 gives 1.06, hplv 10 gives 1.6.
		transform.localScale=new Vector3(1.0f+PlayerPrefs.GetInt("hplv")*0.06f,1,1);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
