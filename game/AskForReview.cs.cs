/*
 * Shows the review prompt only while neither gameReviewed nor askForReview is 1. Each button
 * handler records the choice in PlayerPrefs and then hides the prompt.
 */
using UnityEngine;

public class AskForReview : MonoBehaviour 
{
	
	void Awake()
	{
		// Awake runs before any button can be pressed, so a prompt already answered or postponed
		// never shows.
		if(PlayerPrefs.GetInt ("gameReviewed") == 1 || PlayerPrefs.GetInt ("askForReview") == 1)
		{
			gameObject.SetActive(false);
		}
	}

	public void later()
	{
		// Only askForReview is set here. GameSettings.loadSettings sets it back to 0 on a later
		// launch while gameReviewed is still 0, so the prompt can return.
		PlayerPrefs.SetInt ("askForReview",1);
		gameObject.SetActive(false);
	}

	public void rate()
	{

		Reign.MarketingDesc desc = new Reign.MarketingDesc();
		
		desc.Editor_URL = "http://studio.example";
		desc.Win8_PackageFamilyName = string.Empty;
		desc.WP8_AppID = string.Empty;
		desc.iOS_AppID = "YOUR_IOS_APP_ID";
		desc.BB10_AppID = string.Empty;
		desc.Android_MarketingStore = Reign.MarketingStores.GooglePlay;
		desc.Android_GooglePlay_BundleID = "YOUR_ANDROID_BUNDLE_ID";
		desc.Android_Amazon_BundleID = string.Empty;
		desc.Android_Samsung_BundleID = string.Empty;

		// The choice is saved before the store is opened.
		PlayerPrefs.SetInt ("gameReviewed",1);
		
		Reign.MarketingManager.OpenStoreForReview(desc);

		gameObject.SetActive(false);
	}

	public void no()
	{
		PlayerPrefs.SetInt ("gameReviewed",1);
		gameObject.SetActive(false);
	}
}
