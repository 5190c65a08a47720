/*
 * Makes m_collider passable while the player is inside this trigger and solid again on exit.
 */
using UnityEngine;

public class OneWayCollider : MonoBehaviour
{
	public Collider2D m_collider;

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player")
		{
			m_collider.isTrigger = true;
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if (other.tag == "Player")
		{
			m_collider.isTrigger = false;
		}
	}
}
