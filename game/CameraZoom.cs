/*
 * Tweens its object's z position to zoomZ over three seconds when zoomIn is called.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour 
{
	public float zoomZ;

	void zoomIn()
	{
		iTween.MoveTo(gameObject , iTween.Hash("z" , zoomZ , "time" ,3));
	}
}
