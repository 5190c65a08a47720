/*
 * Drives a dog that follows the player. Each physics step it first checks for landing. It jumps
 * when the player stands more than jumpThreshold higher and over jumpDelta seconds have passed
 * since the last jump; otherwise it walks toward the player once they are farther than
 * moveThreshold. dogMissionFinish halts it and barks, and dogReborn lets it follow again.
 */
using UnityEngine;

public class DogController : MonoBehaviour {

	public float moveSpeed = 5f;
	public float jumpSpeed = 12f;
	public float jumpDelta = 1f;
	public float jumpThreshold = 1.1f;
	public float moveThreshold = 1.8f;

	public bool isJumping;

	protected bool faceRight;
	protected Animator anim;
	protected Transform groundCheckPos;
	protected Transform groundCheckStartPos;
	protected SpriteRenderer spriteRenderer;
	protected Transform player;

	/// <summary>
	/// Seconds since the last jump, compared against jumpDelta to space jumps out.
	/// </summary>
	float jumpDeltaNow = 0f;

	bool dogStop = false;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		spriteRenderer = GetComponent<SpriteRenderer>();
		isJumping = false;
		faceRight = true;
		player = GameObject.FindGameObjectWithTag("Player").transform;

		groundCheckPos = transform.Find("GroundPosition");
		groundCheckStartPos = transform.Find("CheckStartPosition");
	}
	
	void FixedUpdate () {
		groundCheck ();

		if (dogStop) {
			return;
		}

		Vector2 vel = rigidbody2D.velocity;
		bool forJumpVelDone = false;


		float offset = player.position.x - transform.position.x;

		jumpDeltaNow += Time.fixedDeltaTime;
		// Example: with jumpDelta 1 and jumpThreshold 1.1, a player 1.5 units higher triggers a
		// jump only once more than a second has passed.
		if (!isJumping && jumpDeltaNow > jumpDelta && player.position.y - transform.position.y > jumpThreshold)
		{
			if (offset > 0)
			{
				if (!faceRight)
				{
					turnTo(false);
					faceRight = true;
				}
			} else
			{
				if (faceRight)
				{
					turnTo(true);
					faceRight = false;
				}
			}
			jumpDeltaNow = 0f;
			isJumping = true;
			anim.SetBool("isJumping", true);
			vel.y = jumpSpeed;
		}
		else if (isJumping)
			forJumpVelDone = true;

		// In the air, the dog steers until it is within 0.2 of the player's x and does not turn.
		// On the ground, it walks only when more than moveThreshold (1.8 by default) away.
		if ((forJumpVelDone && Mathf.Abs(offset) > 0.2f) || Mathf.Abs(offset) > moveThreshold)
		{
			if (offset > 0)
			{
				if(!forJumpVelDone && !faceRight){
					turnTo(false);
					faceRight = true;
				}
				anim.SetBool("isWalking", true);
				vel.x = moveSpeed;
			} else
			{
				if(!forJumpVelDone && faceRight){
					turnTo(true);
					faceRight = false;
				}
				anim.SetBool("isWalking", true);
				vel.x = -moveSpeed;
			}
		} else
		{
			vel.x = 0;
			anim.SetBool("isWalking", false);
		}
		rigidbody2D.velocity = vel;
	}
	
	public void groundCheck(){
		if(isJumping && Physics2D.Linecast(groundCheckStartPos.position, groundCheckPos.position,1 << LayerMask.NameToLayer("Background")))
		{
			isJumping = false;
			anim.SetBool("isJumping", false);
		}
	}
	
	public void turnTo(bool left)
	{
		Vector3 scale = transform.localScale;
		Vector3 pos = transform.position;
		scale.x = scale.x * -1;
		// Besides mirroring the scale, turning left shifts the dog left by half its sprite width,
		// and turning right shifts it right.
		pos.x = pos.x - (!left? -1f : 1f) * spriteRenderer.bounds.extents.x;
		transform.localScale = scale;
		transform.position = pos;
	}

	public void dogMissionFinish(){
		dogStop = true;
		Vector2 vel = rigidbody2D.velocity;
		vel.x = 0;
		rigidbody2D.velocity = vel;
		if (!faceRight) {
			turnTo (false);
			faceRight = true;
		}
		isJumping = false;
		anim.SetBool ("isJumping", false);
		anim.SetBool ("isWalking", false);
		anim.SetTrigger ("bark");
	}

	public void dogReborn(){
		dogStop = false;
	}

	public void bark(){
		audio.Play();
	}
}
