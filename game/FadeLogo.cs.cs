/*
 * Splash logo. It caps the frame rate at 60, waits 2.5 seconds, then lowers alpha by 0.05 per
 * frame and loads PreMenu once alpha reaches 0.
 */
using UnityEngine;

public class FadeLogo : MonoBehaviour 
{
	Color c;
	bool startFade;

	void Start () 
	{
		Application.targetFrameRate = 60;
		startFade = false;
		c = GetComponent<Renderer> ().material.color;
		Invoke("fade" , 2.5f);

	}

	void fade()
	{
		startFade = true;
	}

	void Update () 
	{
		if(startFade)
		{
			// Starting from alpha 1 at 60 frames per second, the fade takes 20 frames, about a
			// third of a second.
			c.a -= 0.05f;
			GetComponent<Renderer> ().material.color = c;
			if(c.a <= 0) 
			{
				startFade = false;
				Application.LoadLevel("PreMenu");
			}
		}
	}
}
