/*
 * The first time the player stays inside with a Bone child under pickUpPosition, plays the appear
 * animation; spawnDog places the dog prefab at a fixed position.
 */
using UnityEngine;

public class OnSpawnDogTrigger : MonoBehaviour {
	public Transform pickUpPosition;
	public GameObject dog;

	bool done = false;
	Animator anim;
	
	void Awake ()
	{
		anim = GetComponent<Animator>();
	}

	void OnTriggerStay2D (Collider2D other)
	{
		if (done) {
			return;
		}
		
		// The found Transform converts to true, and a missing one to false.
		if (other.tag == "Player" && pickUpPosition.FindChild("Bone"))
		{
			done = true;
			anim.SetTrigger("appear");
		}
	}
	public void spawnDog(){
		Instantiate(dog, new Vector3(11.25f,-10.9f,0f), Quaternion.identity);
	}
}
