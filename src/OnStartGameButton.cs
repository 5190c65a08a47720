/*
 * Each frame, casts a ray from the mouse against the UI layer up to 20 units; on a hit it shows
 * play1 and loads scene 1 when the left button is released.
 */
using UnityEngine;

public class OnStartGameButton : MonoBehaviour {
	private GameObject play1;

	void Start(){
		play1 =  transform.FindChild("play1").gameObject;
	}
	void Update () {
		Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(r,20,LayerMask.GetMask("UI")))
		{
			 play1.SetActive(true);
			if(Input.GetMouseButtonUp(0))
			{
				Application.LoadLevel(1);
			}
		}else{
			play1.SetActive(false);
		}
	}
}
