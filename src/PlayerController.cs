/*
 * Moves the player from the keyboard each physics step: Z jumps, the arrow keys walk at moveSpeed
 * and turn the sprite, and releasing both stops horizontal motion and the leaves sound. Landing is
 * detected by a line cast against the Background layer, which clears isJumping. Other scripts read
 * isJumping and set onLeaves and the carrying layer.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	
	public float moveSpeed = 5f;
	public float jumpSpeed = 12f;
	public float jumpDelta = 0.5f;

	public bool isJumping;
	public bool onLeaves;

	public AudioSource jumpAudio;
	public AudioSource leavesAudio;

	protected bool faceRight;
	protected Animator anim;
	protected Transform groundCheckPos;
	protected Transform groundCheckStartPos;
	/// <summary>
	/// Seconds since the last jump; a new jump needs more than jumpDelta, 0.5 by default.
	/// </summary>
	float jumpDeltaNow = 0f;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		isJumping = false;
		faceRight = true;

		groundCheckPos = transform.Find("GroundPosition");
		groundCheckStartPos = transform.Find("CheckStartPosition");
	}

	void FixedUpdate ()
	{
		groundCheck ();
		jumpDeltaNow += Time.fixedDeltaTime;
		if (!isJumping && jumpDeltaNow > jumpDelta && Input.GetKey (KeyCode.Z)) {
			jumpDeltaNow = 0f;
			isJumping = true;
			anim.SetBool ("isJumping", true);
			Vector2 vel = rigidbody2D.velocity;
			vel.y = jumpSpeed;
			rigidbody2D.velocity = vel;
			jumpAudio.Play ();
			if (leavesAudio.isPlaying) {
				leavesAudio.Stop ();
			}		
		}

		if (Input.GetKey (KeyCode.RightArrow)) {
			if (!faceRight) {
				turn ();
				faceRight = true;
			}
			anim.SetBool ("isWalking", true);
			Vector2 vel = rigidbody2D.velocity;
			vel.x = moveSpeed;
			rigidbody2D.velocity = vel;
		} else if (Input.GetKey (KeyCode.LeftArrow)) {
			if (faceRight) {
				turn ();
				faceRight = false;
			}
			anim.SetBool ("isWalking", true);
			Vector2 vel = rigidbody2D.velocity;
			vel.x = -moveSpeed;
			rigidbody2D.velocity = vel;
		} else {
			Vector2 vel = rigidbody2D.velocity;
			vel.x = 0;
			rigidbody2D.velocity = vel;
			anim.SetBool ("isWalking", false);		
			if (leavesAudio.isPlaying) {
				leavesAudio.Stop ();
			}
		}
	}

	public void groundCheck ()
	{
		// Checked only while airborne; the cast runs between the CheckStartPosition and
		// GroundPosition children found in Start.
		if (isJumping && Physics2D.Linecast (groundCheckStartPos.position, groundCheckPos.position, 1 << LayerMask.NameToLayer ("Background"))) {
			isJumping = false;
			anim.SetBool ("isJumping", false);
		}
	}


	public void turn ()
	{
		Vector3 scale = transform.localScale;
		scale.x = scale.x * -1;
		transform.localScale = scale;
	}

	public void setPickUpState ()
	{
		// Full weight on animator layer 1 turns the pick-up layer on; setUnPickUpState sets it
		// back to 0.
		anim.SetLayerWeight(1,1f);
	}

	public void setUnPickUpState() {
		anim.SetLayerWeight(1,0f);
	}

	public void stepSound(){

		if (onLeaves) {
			if (!leavesAudio.isPlaying)
			{
				leavesAudio.Play ();
			}
		} else {
			if (leavesAudio.isPlaying) {
				leavesAudio.Stop ();
			}
		}
	}
}
