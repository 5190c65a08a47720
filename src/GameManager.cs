/*
 * A static instance, set in Awake, gives other scripts access to the shared pickup and interact
 * sounds.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager instance;
	public AudioSource pickup;
	public AudioSource interact;
	
	void Awake(){
		instance = this;
	}

	public void playPickUpSound(){
		pickup.Play();
	}

	public void playInteractSound(){
		interact.Play ();
	}
}
