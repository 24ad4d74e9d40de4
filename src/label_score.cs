using UnityEngine;

public class label_score : MonoBehaviour {
	public UILabel thislabel;
	// Update is called once per frame
	void Update () {
		// Reads the saved best score each frame; a missing key shows 0.
		thislabel.text="Max Score\n"+PlayerPrefs.GetInt("score");
	} 
}
