using UnityEngine;

public class TitleController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Scales the sprite to fill the camera's view; the factor 21 assumes that many pixels per
		// unit.
		transform.localScale = new Vector3 ((Camera.main.orthographicSize * Camera.main.aspect * 2f)/GetComponent<SpriteRenderer>().sprite.rect.width * 21,(Camera.main.orthographicSize * 2f)/GetComponent<SpriteRenderer>().sprite.rect.height * 21,1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
