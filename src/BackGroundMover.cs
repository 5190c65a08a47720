/*
 * Each frame, offsets this background layer from its start by a scaled share of how far the main
 * camera has moved horizontally and the player has moved vertically since Start.
 */
using UnityEngine;

public class BackGroundMover : MonoBehaviour
{

	public float totalMove;
	public float scaleY;
	public float direction = -1f;

	private Transform player;
	private Transform cam;
	private float originX, originY;
	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		cam = Camera.main.transform;
		originX = cam.position.x;
		originY = player.position.y;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 pos = transform.position;
		// With direction -1, the layer moves opposite to the camera; totalMove scales the camera
		// offset after it is divided by the fixed constant.
		pos.x = direction * (cam.position.x - originX) / 73.42f * totalMove;
		pos.y = (player.position.y - originY) * scaleY;
		transform.position = pos;
	}
}
