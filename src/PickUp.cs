/*
 * Makes an object carryable. While the player touches it, holding X parents it to the
 * pickUpPosition object and turns on the player's carrying layer. Holding X again when not jumping
 * drops it just below that point. pickDeltaNow keeps each toggle at least 0.5 seconds apart, so a
 * held key cannot pick the object up and drop it in one press.
 */
using UnityEngine;

public class PickUp : MonoBehaviour
{

	Transform pickUpTransform;
	PlayerController player;
	bool canPickUp;
	bool isPickingUp;

	float pickDeltaNow = 0f;
	float pickDelta = 0.5f;
	// Use this for initialization
	void Start ()
	{
		pickUpTransform = GameObject.Find ("pickUpPosition").transform;
		player = GameObject.FindWithTag ("Player").GetComponent<PlayerController> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		pickDeltaNow += Time.deltaTime;
		if (canPickUp && !isPickingUp && Input.GetKey (KeyCode.X) && pickDeltaNow > pickDelta) {

			// Only one object can be carried; if the hold point already has a child, nothing
			// happens and the timer is not reset.
			if(pickUpTransform.childCount != 0)
				return;

			pickDeltaNow = 0f;
			isPickingUp = true;
			pickMeUp ();
			player.setPickUpState ();
		} else if (isPickingUp && Input.GetKey (KeyCode.X) && pickDeltaNow > pickDelta && !player.isJumping) {

			pickDeltaNow = 0f;
			isPickingUp = false;
			putMeDown ();
			player.setUnPickUpState ();
		}
	}

	public void pickMeUp ()
	{
		GameManager.instance.playPickUpSound ();
		transform.SetParent (pickUpTransform);
		transform.position = Vector3.zero;
		transform.localPosition = Vector3.zero;
	}

	public void putMeDown ()
	{
		transform.localPosition = new Vector3(0f,-0.95f,0f);
		transform.SetParent (null);
	}
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player") {
			canPickUp = true;
		}
	}
	
	void OnTriggerExit2D (Collider2D other)
	{
		
		if (other.tag == "Player") {
			canPickUp = false;
		}
	}
}
