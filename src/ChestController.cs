/*
 * Opens the chest once, when the player and a key-tagged object are both inside its trigger and X
 * is held. The key is destroyed, the player's carrying layer is switched off, and the open
 * animation and sound play. spawnMap instantiates the map prefab at the chest's position.
 */
using UnityEngine;

public class ChestController : MonoBehaviour
{

	private bool keyEnter = false;
	private bool playerEnter = false;
	private bool done = false;
	public GameObject map;

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player") {
			playerEnter = true;
		} else if (other.tag == "key") {
			keyEnter = true;
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag == "Player") {
			playerEnter = false;
		} else if (other.tag == "key") {
			keyEnter = false;
		}
	}


	void Update ()
	{
		// Because done is set, this runs only once.
		if (!done && playerEnter && keyEnter && Input.GetKey (KeyCode.X)) {
			done = true;
			GameManager.instance.playInteractSound ();

			Destroy (GameObject.FindGameObjectWithTag ("key"));
			GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().setUnPickUpState();
			open ();
		}
	}

	public void open ()
	{
		GetComponent<Animator> ().SetTrigger ("open");
		audio.Play ();
	}

	public void spawnMap ()
	{
		Instantiate (map, transform.position, Quaternion.identity);
	}
}
