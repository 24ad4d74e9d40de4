using UnityEngine;

public class Set_Skin : MonoBehaviour {
	public Material[] playermat;
	public GameObject[] playerob;
	private int nownum;
		// Use this for initialization
	void Start () {
		nownum=PlayerPrefs.GetInt("skin");
		setskin();
	}
	

	
	// Update is called once per frame
	void Update () {
	
	}


	void setskin()
	{
		// playerob needs at least six entries, and the "skin" pref must index playermat.
		for(int i=0;i<6;i++)
		{
			playerob[i].renderer.material=playermat[nownum];
		}
	}
}
