/*
 * Button handlers that load the Game scene or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuControls : MonoBehaviour {
	public void PlayPressed() {
		SceneManager.LoadScene ("Game");
	}
	public void ExitPressed() {
		Application.Quit ();
	}
}
