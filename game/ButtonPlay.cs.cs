/*
 * Loads the scene named Level when Click is sent to this object.
 */
using UnityEngine;

public class ButtonPlay : MonoBehaviour 
{

	void Click()
	{
		Application.LoadLevel("Level");
	}
}
