/*
 * Opens a fixed profile page in the default browser.
 */
using UnityEngine;

public class OpenWeibo : MonoBehaviour {

	public void openWeibo(){
		Application.OpenURL("http://weibo.com/example_user/");
	}
}
