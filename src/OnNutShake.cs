/*
 * Plays the fall animation the first time the player enters; createNut spawns the nut prefab at a
 * fixed world position, turned 90 degrees.
 */
using UnityEngine;

public class OnNutShake : MonoBehaviour
{

	public GameObject nut;
	bool firstTime = true;

	void OnTriggerEnter2D (Collider2D other)
	{
		if(firstTime && other.tag == "Player")
		{
			GetComponent<Animator>().SetTrigger("fall");
			firstTime = false;
		}

	}
		
	public void createNut(){
		Instantiate(nut, new Vector3(2.69f, -12.13f, 0f), Quaternion.Euler(new Vector3(0f, 0f, 90f)));
	}
}
