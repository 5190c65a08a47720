/*
 * Loads the scene at build index 1 when loadLevel1 is called.
 */
using UnityEngine;

public class LoadLevel1 : MonoBehaviour {
	public void loadLevel1(){
		Application.LoadLevel(1);
	}
}
