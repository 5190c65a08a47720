/*
 * Flies a bird toward one of its target points and, on arrival, runs a one-shot callback that sets
 * its facing, sound, animation and stage. birdfly picks the target and adds the matching afterFly
 * method to nd. Update moves toward targetPosition each frame, then fires and clears nd once
 * within 0.05 on both axes. stage holds values 1 to 5, which other scripts read to decide the next
 * step.
 */
using UnityEngine;

public class BirdController : MonoBehaviour
{

	public float moveSpeed;
	public AudioClip birdSing;
	public AudioClip birdFlap;
	public Transform[] targets;
	public delegate void NeedDone ();

	private Animator anim;
	private Vector3 targetPosition; 
	public NeedDone nd;
	public int stage;

	bool faceLeft = true;

	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator> ();
		targetPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 offset = transform.position - targetPosition;

		if (Mathf.Abs (offset.x) < 0.05f && Mathf.Abs (offset.y) < 0.05f) {
			if(nd!=null){
				nd();
				// Clearing nd stops the callback from firing again on later frames while the bird
				// rests at the target.
				nd=null;
			}
			return;
		}
		
		// MoveTowards never overshoots, so the bird settles exactly on targetPosition.
		Vector3 pos = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * moveSpeed);
		transform.position = pos;
	}

	public void birdfly (int targetNum)
	{
			
		anim.SetTrigger ("birdFly");
		if (faceLeft) {
			turn ();
			faceLeft = false;
		}

		audio.clip = birdFlap;
		audio.loop = true;
		if (!audio.isPlaying) {
			audio.Play ();
		}

		targetPosition = targets [targetNum].position;

		switch (targetNum) {
		case 0:
			nd += afterFly1;
			stage = 1;
			break;
		case 1:
			nd += afterFly2;
			stage = 3;
			break;
		case 2:
			nd += afterFly3;
			stage = 5;
			break;
		}
	}

	public void afterFly1 ()
	{
		if (!faceLeft) {
			turn ();
			faceLeft = true;
		}

		audio.Stop ();
		anim.SetTrigger ("birdStop");
		stage = 2;
	}


	public void afterFly2 ()
	{
		if (!faceLeft) {
			turn ();
			faceLeft = true;
		}

		audio.Stop ();
		anim.SetTrigger ("bird2");
		stage = 4;
	}

	public void afterFly3 ()
	{
		Destroy (gameObject);
	}

	public void turn ()
	{
		Vector3 scale = transform.localScale;
		scale.x = scale.x * -1;
		transform.localScale = scale;
	}

	public void birdSinging ()
	{
		audio.clip = birdSing;
		audio.loop = false;
		if (!audio.isPlaying) {
			audio.Play ();
		}
	}
	
}
