/*
 * Runs a lobby screen: it shows the saved element choice, steps through it with left and right
 * buttons, mirrors saved gold every frame, and swaps a normal panel for an exit panel when Escape
 * sets state to 1 until resume resets it.
 */
using UnityEngine;

public class Robby_Script : MonoBehaviour {

	public GameObject[] ef_element;
	private int ele_num; //选择的元素
	public int ele_max;
	public UILabel gold_text;
	public GameObject UI_NORMAL;
	public GameObject UI_EXIT;
	
	// 0准备 1退出对话
	private int state;
	
	// Use this for initialization
	void Start () {
		state = 0;
		PlayerPrefs.SetInt("bgm",0);
		
		//显示背包元素
		ele_num = PlayerPrefs.GetInt("element");
		SetElement();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
			state = 1;
		
		gold_text.text = string.Empty+PlayerPrefs.GetInt("gold");
		
		//准备 退出
		switch(state)
		{
		case 0:
			UI_NORMAL.SetActive(true);
			UI_EXIT.SetActive(false);
			break;
		case 1:
			UI_NORMAL.SetActive(false);
			UI_EXIT.SetActive(true);
			break;
		}
	}
	
	void SetElement(){
		for (int i = 0; i < ele_max; i++) {
			ef_element[i].SetActive(false);	
		}
		// Only the chosen element stays active, and its index is saved back so later scenes read
		// it.
		ef_element[ele_num].SetActive(true);
		PlayerPrefs.SetInt("element", ele_num);
	}
	
	void btn_right(){
		// With ele_max 4, ele_num stops at 3.
		if (ele_max-1 > ele_num) {
			ele_num++;
			SetElement();	
		}
	}
	
	void btn_left(){
		if (0 < ele_num) {
			ele_num--;
			SetElement();	
		}
	}
	
	void togame(){
		Application.LoadLevel("game");	
	}
	
	void toskin(){
		Application.LoadLevel("skin");	
	}
	
	void toupgrade(){
		Application.LoadLevel("upgrade");
	}
	
	void resume(){
	    state=0;
	}
	
	void exit(){
	    Application.Quit();
	}
}
