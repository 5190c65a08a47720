/*
 * Holding X schedules scene 2 to load half a second later.
 */
using UnityEngine;

public class OnMap : MonoBehaviour {

void Update(){
		if(Input.GetKey(KeyCode.X))
		{
		Invoke("loadEnding", 0.5f);
		}
}

public void loadEnding(){
		Application.LoadLevel(2);
		}
}
