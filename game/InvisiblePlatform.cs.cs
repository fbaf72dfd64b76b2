/*
 * Makes the mesh flicker. Each cycle shows it at 0.1 s, hides it at 0.3 s, shows it at 0.4 s and
 * hides it at 0.5 s, then starts again after a random delay.
 */
using UnityEngine;

public class InvisiblePlatform : MonoBehaviour 
{
	bool on;
	float blinkDelay;

	void Start () 
	{
		on = false;
		// Picked once in Start, between 2.7 and 4.7 seconds, so each platform keeps its own
		// rhythm, out of step with the others.
		blinkDelay = Random.Range(2.7f, 4.7f);
		blinkRoutine();
	}

	void Update () 
	{
	
	}

	void blinkRoutine()
	{
		Invoke ("appear" , 0.1f);
		Invoke ("vanish" , 0.3f);
		Invoke ("appear" , 0.4f);
		Invoke ("vanish" , 0.5f);
		Invoke ("blinkRoutine" , blinkDelay);
	}

	void vanish()
	{
		GetComponent<MeshRenderer>().enabled = false;
	}

	void appear()
	{
		GetComponent<MeshRenderer>().enabled = true;
	}
}
