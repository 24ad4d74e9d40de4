/*
 * Runs a skin shop: left and right buttons step an index through the materials and apply it to the
 * player models, and each frame the lock image and buy button show while the saved owned-skins
 * array marks that index false. Buying costs 500 gold; leaving saves the index only if owned.
 */
using UnityEngine;

public class Skin_Script : MonoBehaviour {

	public Material[] playermat;
	public int maxskinnum;	
	public GameObject[] playerob;
	//购买相关
	public GameObject lockimg;
	public GameObject buyob;
	
	private int nownum;
	
	//sound
	public AudioClip click_buy;
	public AudioClip click_error;
	public AudioClip click_ok;
	
	// Use this for initialization
	void Start () {
		nownum = PlayerPrefs.GetInt("skin");
		setskin();
	}
	
	// Update is called once per frame
	void Update () {
		if(!PlayerPrefsPro.GetBoolArray("skinhave")[nownum])
		{
			lockimg.SetActive(true);
			buyob.SetActive(true);
		}
		else
		{
			lockimg.SetActive(false);
			buyob.SetActive(false);
		}
	}
	
	void setskin(){
		for (int i = 0; i < 6; i++) {	
			playerob[i].renderer.material = playermat[nownum];
		}
	}
	
	void rightbtn(){
		if(nownum < maxskinnum - 1)
		{
			audio.PlayOneShot(click_ok);
			nownum ++ ;
			setskin();
		}
		else
			audio.PlayOneShot(click_error);
	}
	
	void leftbtn(){
		if(nownum > 0)
		{
			audio.PlayOneShot(click_ok);
			nownum -- ;
			setskin();
		}
		else
			audio.PlayOneShot(click_error);
	}
	
	void backbtn(){
		if(PlayerPrefsPro.GetBoolArray("skinhave")[nownum])
		{
			audio.PlayOneShot(click_ok);
			PlayerPrefs.SetInt("skin", nownum);		
		    Application.LoadLevel("robby");
		}
		else
		{
			audio.PlayOneShot(click_error);
			// An unowned choice is not saved; the preview returns to the stored skin and the scene
			// stays.
			nownum = PlayerPrefs.GetInt("skin");
			setskin();
		}
	}
	
	void buybtn(){
		if(PlayerPrefs.GetInt("gold") >= 500)
		{
			audio.PlayOneShot(click_buy);
			//减钱
			PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold")-500);
			//解锁
			bool[] newhave =  PlayerPrefsPro.GetBoolArray("skinhave");
			// The array is read, changed and written back, since only the stored copy persists.
			newhave[nownum] = true;
			PlayerPrefsPro.SetBoolArray("skinhave",newhave);
		}
		else
			audio.PlayOneShot(click_error);
	}
	
	void OnGUI(){
	}
}
