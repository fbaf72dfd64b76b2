/*
 * Once startFade is called, moves the object to local z 1 and raises its material alpha by 0.05
 * each frame until it reaches 1.
 */
using UnityEngine;

public class BlackFadeMenu : MonoBehaviour 
{
	Color c;
	bool fade;

	void Start () 
	{
		fade = false;
		c = GetComponent<Renderer> ().material.color;
	}

	void Update ()
	{
		if(fade)
		{
			// The step is per frame, not per second, so going from alpha 0 takes 20 frames.
			c.a += 0.05f;
			GetComponent<Renderer> ().material.color = c;
			if(c.a >= 1f)
			{
				fade = false;
			}
		}
	}

	void startFade()
	{
		transform.localPosition = new Vector3(0f , 0f , 1f);
		fade = true;
	}
}
