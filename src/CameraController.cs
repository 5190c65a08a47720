/*
 * Follows the player on x and y while keeping the view inside the background sprite, whose extents
 * are measured around the world origin.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public SpriteRenderer backGround;
	public Transform player;
	float boundX, boundY;
	// Use this for initialization
	void Start () {

		// Example: a background half-width of 20, orthographic size 5 and aspect 1.6 give boundX =
		// 20 - 8 = 12.
		boundX = backGround.bounds.extents.x - Camera.main.orthographicSize * Camera.main.aspect;
		boundY = backGround.bounds.extents.y - Camera.main.orthographicSize;
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 target = player.position;

		if( target.x < -boundX)
		{
			target.x = -boundX;
		}
		else if(target.x > boundX)
		{
			target.x = boundX;
		}

		if( target.y < -boundY)
		{
			target.y = -boundY;
		}
		else if(target.y > boundY)
		{
			target.y = boundY;
		}

		Vector3 pos = transform.position;

		pos.x = target.x;
		pos.y = target.y;
		transform.position = pos;
	}
}
