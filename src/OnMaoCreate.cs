/*
 * Plays the fall animation when a bird enters; createMao then spawns the mao prefab at this
 * position.
 */
using UnityEngine;

public class OnMaoCreate : MonoBehaviour {
public GameObject mao;


void OnTriggerEnter2D (Collider2D other){
	if(other.tag == "bird"){
		GetComponent<Animator>().SetTrigger("fall");
	}
}
	
public void createMao(){
	Instantiate(mao, transform.position, Quaternion.identity);
}
}
