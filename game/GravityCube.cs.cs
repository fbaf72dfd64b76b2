/*
 * Steers a rigidbody by device tilt each frame. Velocity on x and y is acceleration times
 * deltaTime times 70.
 */
using UnityEngine;

public class GravityCube : MonoBehaviour 
{
	Vector3 gravity = new Vector3(0,-1f,0f);

	void Start () 
	{
	
	}

	void Update () 
	{
		GetComponent<Rigidbody>().velocity = new Vector3(Input.acceleration.x * Time.deltaTime * 70f, Input.acceleration.y * Time.deltaTime * 70f,0f);
	}


	
	/// <summary>
	/// gravityShift and gravityShiftLeft invoke each other every 3 seconds once one starts. Each
	/// sets a velocity that lasts until the next Update sets it from the tilt again.
	/// </summary>
	void gravityShift()
	{
		gravity = -gravity;
		GetComponent<Rigidbody>().velocity = gravity;
		Invoke ("gravityShiftLeft",3f);
	}
	
	void gravityShiftLeft()
	{
		gravity = new Vector3(-1f,0,0);
		GetComponent<Rigidbody>().velocity = gravity;
		Invoke ("gravityShift",3f);
	}
}
