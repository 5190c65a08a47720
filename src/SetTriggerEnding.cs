/*
 * Fires the ending trigger on a linked animator, or deactivates this object.
 */
using UnityEngine;

public class SetTriggerEnding : MonoBehaviour
{
	public Animator anim;

	public void setTriggerEnding(){
	anim.SetTrigger("ending");
	}

	public void setDisable(){
	gameObject.SetActive(false);
	}
}
