/*
 * On eventActive, hides all four colour paths at 0.1 s and shows them again at 0.2 s, a short
 * blink, and has the clock play its tick sound.
 */
using UnityEngine;

public class ColorPath : MonoBehaviour 
{
	public GameObject redPath;
	public GameObject greenPath;
	public GameObject bluePath;
	public GameObject yellowPath;

	public GameObject clock;

	void eventActive()
	{
		Invoke("turnOff" , 0.1f);
		Invoke("turnOn" , 0.2f);
		clock.GetComponent<Clock>().checkSound();
	}

	void turnOn ()
	{
		redPath.SetActive(true);
		greenPath.SetActive(true);
		bluePath.SetActive(true);
		yellowPath.SetActive(true);
	}

	void turnOff ()
	{

		redPath.SetActive(false);
		greenPath.SetActive(false);
		bluePath.SetActive(false);
		yellowPath.SetActive(false);
	}

}
