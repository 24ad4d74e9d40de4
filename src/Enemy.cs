/*
 * Moves the enemy along its local negative z axis each frame while alive; once damaged drops hp to
 * zero or below, it stops, plays a death sound, spawns gold, starts its death animation, disables
 * its collider and is destroyed five seconds later.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	public int hp;

	public Collider thiscollider;
	public Animator thisani;

	public float speed;
	public GameObject ob_gold;
	private bool live;

	public AudioClip sfx_die;

	// Use this for initialization
	void Start () {
		live=true;
	}
	


	// Update is called once per frame
	void Update () {
		if(live)
		{
			transform.Translate(0,0,-Time.deltaTime*speed);
		}
	}
	

	void damaged(int damage)
	{
		hp=hp-damage;
		if(hp<=0)
		{
			audio.PlayOneShot(sfx_die);
			live=false;
			Instantiate(ob_gold,transform.position,transform.rotation);
			thisani.SetBool("death",true);
			thiscollider.enabled=false;
			Destroy(gameObject,5.0f);
		}
	}

}
