/*
 * Passes this door's targetPos to the Player's PlayerControl when requestPosition is sent.
 */
using UnityEngine;

public class Door : MonoBehaviour 
{

	public Vector2 targetPos;

	void requestPosition()
	{
	
		GameObject.Find("Player").GetComponent<PlayerControl>().getTargetPos(targetPos);
	}
}
