/*
 * iTween fades for this object. fade and fadeFast go to full opacity over 3 and 1 seconds, and
 * fadeBack goes to transparent over 3 seconds.
 */
using UnityEngine;

public class FadeEndGame : MonoBehaviour 
{

	public void fade()
	{
		iTween.FadeTo(gameObject , iTween.Hash("a" , 1 , "time" ,3));
	}

	public void fadeBack()
	{
		iTween.FadeTo(gameObject , iTween.Hash("a" , 0 , "time" ,3));
	}

	public void fadeFast()
	{
		iTween.FadeTo(gameObject , iTween.Hash("a" , 1 , "time" ,1));
	}
}
