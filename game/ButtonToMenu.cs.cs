/*
 * Loads LoadMenu, first asking the Ad object to show an ad unless the noAds preference is set.
 */
using UnityEngine;

public class ButtonToMenu : MonoBehaviour 
{

	public void loadMenu()
	{
		if(PlayerPrefs.GetInt ("noAds") == 0)
		{
			GameObject.Find("Ad").SendMessage("showAd");
		}
		Application.LoadLevel("LoadMenu");
	}
}
