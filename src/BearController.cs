/*
 * Wraps the bear's animator, audio and collider in small public actions that other scripts call.
 */
using UnityEngine;

public class BearController : MonoBehaviour {

	public Rigidbody2D player;
	private Animator anim;
	// Use this for initialization
	void Start () {

		anim = GetComponent<Animator>();
	}

	public void roar()
	{
		anim.SetBool("isRoaring", true);
	}

	public void makeSound()
	{
		audio.Play();
	}


	public void unRoar()
	{
		anim.SetBool("isRoaring", false);
	}

	public void offCollider()
	{
		// As a trigger, the collider stops blocking bodies, so the bear becomes passable.
		collider2D.isTrigger = true;
	}

	public void run()
	{
		anim.SetTrigger("run");
	}
}
