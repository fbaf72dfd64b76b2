/*
 * Moves the object named Player to the fixed point -36, 45, 0 when click is sent here.
 */
using UnityEngine;

public class BackMenu : MonoBehaviour 
{
	void click()
	{
		GameObject.Find("Player").transform.position = new Vector3(-36f,45f,0f);
	}
}
