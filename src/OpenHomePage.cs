/*
 * Opens a fixed web page in the default browser.
 */
using UnityEngine;

public class OpenHomePage : MonoBehaviour {

	public void openHomePage(){
		Application.OpenURL("http://homepage.example/");
	}
}
