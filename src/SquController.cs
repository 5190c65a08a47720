/*
 * Plays a hiding animation while the player is near. It runs once, when the player and a
 * nut-tagged object are both inside and X is held: it clears nutEnter, plays the interact sound,
 * destroys the nut, switches off the player's carrying layer and fires int. spawnKey places the
 * key prefab 0.85 units to the right, turned -90 degrees.
 */
using UnityEngine;

public class SquController : MonoBehaviour
{

	public GameObject key;
	private bool nutEnter = false;
	private bool playerEnter = false;
	private bool done;

	Animator anim;
	
	void Awake ()
	{
		anim = GetComponent<Animator>();
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player") {
			playerEnter = true;
			anim.SetBool ("isHiding", true);
		} else if (other.tag == "nut") {
			nutEnter = true;
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag == "Player") {
			anim.SetBool ("isHiding", false);
			playerEnter = false;
		} else if (other.tag == "nut") {
			nutEnter = false;
		}
	}

	void Update ()
	{
		if (!done && playerEnter && nutEnter && Input.GetKey (KeyCode.X)) {
			done = true;
			nutEnter = false;
			GameManager.instance.playInteractSound ();
			Destroy (GameObject.FindGameObjectWithTag ("nut"));
			GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().setUnPickUpState();
			GetComponent<Animator> ().SetTrigger ("int");
			anim.SetTrigger ("int");
		}
	}

	public void spawnKey ()
	{
		Instantiate (key, transform.position + new Vector3(0.85f,0f,0f), Quaternion.Euler(new Vector3(0f,0f,-90f)));
	}

	public void makeSound(){
		audio.Play();
	}


}
