/*
 * On eventActive, resets all saved progress through GameSettings and returns to the LoadMenu
 * scene.
 */
using UnityEngine;

public class EndGame2 : MonoBehaviour {

	void eventActive()
	{
		GameObject.Find("Settings").GetComponent<GameSettings>().resetGame();

		Application.LoadLevel("LoadMenu");
	}
}
