/*
 * Runs once, when the player and a feth-tagged object are both inside the trigger and X is held.
 * It plays the interact sound, destroys the feth object, switches off the player's carrying layer
 * and fires the int animation trigger. doorOpen opens the linked door.
 */
using UnityEngine;

public class MoleController : MonoBehaviour
{

	private bool fethEnter = false;
	private bool playerEnter = false;

	public DoorController dc;

	private bool done = false;

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player") {
			playerEnter = true;
		} else if (other.tag == "feth") {
			fethEnter = true;
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag == "Player") {
			playerEnter = false;
		} else if (other.tag == "feth") {
			fethEnter = false;
		}
	}

	void Update ()
	{
		if (!done && playerEnter && fethEnter && Input.GetKey (KeyCode.X)) {
			done = true;
			GameManager.instance.playInteractSound ();
			
			Destroy (GameObject.FindGameObjectWithTag ("feth"));
			GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().setUnPickUpState();
			GetComponent<Animator> ().SetTrigger ("int");
		}
	}

	public void doorOpen ()
	{
		dc.open ();
	}
}
