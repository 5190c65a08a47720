/*
 * Reloads the current level whenever the player enters this trigger.
 */
using UnityEngine;

public class DeathZone : MonoBehaviour
{

void OnTriggerEnter2D(Collider2D other){
	if(other.tag == "Player")
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}

			
}
