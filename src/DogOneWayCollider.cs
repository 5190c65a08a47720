/*
 * Lets dog-tagged objects pass through m_collider while they are inside this trigger; it turns
 * solid again when they exit.
 */
using UnityEngine;

public class DogOneWayCollider : MonoBehaviour
{

public Collider2D m_collider;


void OnTriggerEnter2D(Collider2D other){
	if(other.tag == "dog")
	{
		m_collider.isTrigger = true;
	}
}
void OnTriggerExit2D(Collider2D other){
	if(other.tag == "dog")
	{
		m_collider.isTrigger = false;
	}
}

}
