/*
 * Runs once, when the player and a bone-tagged object are both inside this trigger and X is held.
 * It plays the interact sound, destroys the bone, switches off the player's carrying layer and
 * fires int on the linked animator.
 */
using UnityEngine;

public class OnDogInt : MonoBehaviour 
{

	public Animator triggerAnim;
	private bool boneEnter = false;
	private bool playerEnter = false;
	private bool done = false;
	
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player") {
			playerEnter = true;
		} else if (other.tag == "bone") {
			boneEnter = true;
		}
	}
	
	void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag == "Player") {
			playerEnter = false;
		} else if (other.tag == "bone") {
			boneEnter = false;
		}
	}
	
	void Update ()
	{
		if (!done && playerEnter && boneEnter && Input.GetKey (KeyCode.X)) {
			done = true;
			GameManager.instance.playInteractSound ();
			
			Destroy (GameObject.FindGameObjectWithTag ("bone"));
			GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().setUnPickUpState();
			triggerAnim.SetTrigger ("int");
		}
	
	}
}
