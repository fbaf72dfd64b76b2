/*
 * On eventActive, stops the player's fall, zooms the camera, hides the pause button and sends the
 * time statistic. It then destroys itself, so this happens only once.
 */
using UnityEngine;

public class EndGame : MonoBehaviour 
{

	void eventActive()
	{
		GameObject.Find("Player").SendMessage("stopFall");

		Camera.main.SendMessage("zoomIn");
		GameObject.Find("PauseButton").SetActive(false);
		GameObject.Find("t_time").SendMessage("sendTimeStat",SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}
}
