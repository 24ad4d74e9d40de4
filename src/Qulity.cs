/*
 * Applies the saved quality level at start: 0 gives the first four botob objects the high material
 * with the shine effect on, and 1 gives them the low material with it off.
 */
using UnityEngine;

public class Qulity : MonoBehaviour {
	public Material mat_high;
	public Material mat_low;
	public GameObject[] botob;
	public GameObject shineeffect;
	int qul;
	// Use this for initialization
	void Start () {
		qul=PlayerPrefs.GetInt("qul");
		SetQulity();
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void SetQulity()
	{
		for(int i=0;i<4;i++)
		{
			// Any other qul value changes nothing.
			switch(qul)
			{
			case 0:
				botob[i].renderer.material=mat_high;
				shineeffect.SetActive(true);
				break;
			case 1:
				botob[i].renderer.material=mat_low;
				shineeffect.SetActive(false);
				break;
			}
		}
	}


}
