/*
 * While the player stays inside with Egg under pickUpPosition and the bird is at stage 2 or below,
 * sends the bird to its second target.
 */
using UnityEngine;

public class OnPickUpEggFrontOfBird : MonoBehaviour {
	public BirdController birdcontroller;
	public Transform pickUpPosition;
	void OnTriggerStay2D (Collider2D other)
	{
		
		if (other.tag == "Player" && birdcontroller != null && birdcontroller.stage <= 2 && pickUpPosition.FindChild("Egg") != null) {
			birdcontroller.birdfly(1);
		}
	}

}
