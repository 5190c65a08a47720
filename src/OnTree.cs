/*
 * Sets the player's onLeaves flag while the player is inside this trigger, so its footsteps use
 * the leaves sound.
 */
using UnityEngine;

public class OnTree : MonoBehaviour
{

	public PlayerController pc;

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player") {
			pc.onLeaves = true;
		}
	}
	
	void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag == "Player") {
			pc.onLeaves = false;
		}
	}
}
