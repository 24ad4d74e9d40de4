/*
 * Runs a health upgrade screen: each frame it derives price, level label and bar fill from the
 * saved hplv, and the upgrade button spends that price to raise the level by one.
 */
using UnityEngine;

public class Upgrade_Script : MonoBehaviour {

	public UILabel healthlv;
	public UILabel price_upgrade;
	public int price;
	public UISlider hpbar;
	//满级隐藏的（包括满级文字）
	public GameObject form_upgrade;
	
	//sound
	public AudioClip click_buy;
	public AudioClip click_error;
	public AudioClip click_ok;
		
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Price is level times 200, so level 3 costs 600; the bar fills fully at level 30.
		price = PlayerPrefs.GetInt("hplv")*200;
		healthlv.text = "[Lv."+PlayerPrefs.GetInt("hplv")+"]";
		price_upgrade.text = string.Empty+price;
		hpbar.value = PlayerPrefs.GetInt("hplv")/30.0f;
		
		if(PlayerPrefs.GetInt("hplv") >= 30)
			form_upgrade.SetActive(false);
		
	}
	
	void torobby(){
		audio.PlayOneShot(click_ok);
        Application.LoadLevel("robby");
	}
	
	void upgradebtn(){
		if(PlayerPrefs.GetInt("gold") >= price)
		{
			//花钱
			audio.PlayOneShot(click_buy);
			PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") - price);
			//升级
			PlayerPrefs.SetInt("hplv", PlayerPrefs.GetInt("hplv") + 1);
			
		}
		else
			audio.PlayOneShot(click_error);
	}
}
