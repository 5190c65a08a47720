/*
 * Reacts to who is in the bear's zone: the bear roars while only the player is there and stops
 * when the zone is empty. The first time the dog enters, it sends the bear running, makes it
 * passable and stops the dog with a bark, then does nothing more.
 */
using UnityEngine;

public class OnBearTrigger : MonoBehaviour
{

	public BearController bc;

	private bool dogEnter = false;
	private bool playerEnter = false;
	private bool done = false;

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player") {
			playerEnter = true;
		} else if (other.tag == "dog") {
			dogEnter = true;
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag == "Player") {
			playerEnter = false;
		} else if (other.tag == "dog") {
			dogEnter = false;
		}
	}

	void Update ()
	{
		if (done) {
			return;
		}

		if (playerEnter && !dogEnter) {
			bc.roar();
		}
		if (!playerEnter && !dogEnter) {
			bc.unRoar();
		}
		if (dogEnter) {
			done = true;
			GameManager.instance.playInteractSound();
			bc.run();
			bc.offCollider();
			GameObject.FindGameObjectWithTag("dog").GetComponent<DogController>().dogMissionFinish();
		}
	}
}
