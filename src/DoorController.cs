/*
 * Opening makes the door passable and plays its open animation and sound.
 */
using UnityEngine;

public class DoorController : MonoBehaviour
{
public void open(){
		collider2D.isTrigger = true;
		GetComponent<Animator>().SetTrigger("open");

		audio.Play();
	}

}
