/*
 * Sends the bird to its first target the first time the player enters this trigger.
 */
using UnityEngine;

public class OnBirdTrigger1 : MonoBehaviour {

	public BirdController birdcontroller;

	bool isFirstTriggered = true;
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player" && isFirstTriggered) {
			isFirstTriggered = false;
			birdcontroller.birdfly(0);
		}
	}

}
