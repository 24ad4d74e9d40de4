using UnityEngine;

public class HP_BAR_SACLE : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Width grows 6% per level: hplv 1 gives 1.06, hplv 10 gives 1.6.
		Vector3 temp=new Vector3(1.0f+( (float)PlayerPrefs.GetInt("hplv")*0.06f),1,1);
		transform.localScale=temp;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
