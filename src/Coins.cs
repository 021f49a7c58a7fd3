/*
 * On player contact, plays the collect animation and destroys this object two seconds later.
 */
using UnityEngine;

public class Coins : MonoBehaviour {

	private Animator _anim;

	void Start () 
	{
		_anim = GetComponent<Animator> ();
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Player") {
			_anim.SetBool ("Collected", true);
			_anim.SetTrigger("Goup");
			Destroy (gameObject, 2);		
		}
	}
}
