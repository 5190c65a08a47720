/*
 * Sends the bird to its last target once: the player must be inside, the egg must have been seen
 * here, the bird must be at stage 4, and the egg must no longer hang under pickUpPosition.
 */
using UnityEngine;

public class OnBirdTrigger2 : MonoBehaviour {
	public BirdController birdcontroller;
	public Transform pickUpPosition;
	bool hasEgg;
	bool done;

	void OnTriggerStay2D (Collider2D other)
	{
		if (done) {
			return;
		}
		
		if (other.name == "Egg") {
			hasEgg = true;
		}
		
		if (other.tag == "Player" && hasEgg && birdcontroller != null && birdcontroller.stage == 4 && pickUpPosition.FindChild("Egg") == null) {
			GameManager.instance.playInteractSound();
			birdcontroller.birdfly (2);
			done = true;
		}
		
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.name == "Player"&& pickUpPosition.FindChild("Egg") != null) {
			hasEgg = false;
		}
	}


}
