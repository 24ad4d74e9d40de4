using UnityEngine;

public class label_gold : MonoBehaviour {
	public UILabel thislabel;
	// Update is called once per frame
	void Update () {
		// Reread every frame so gold that is earned or spent shows immediately.
		thislabel.text=""+PlayerPrefs.GetInt("gold");
	} 
}
