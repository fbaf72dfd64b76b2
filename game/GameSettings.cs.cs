/*
 * Owns the saved game state. On the first boot it writes defaults, and on later boots it sets
 * askForReview from gameReviewed. The object survives scene loads, so Clock and EndGame2 can find
 * it by name and call resetGame. resetGame zeroes the counters, collected flags and the night's
 * start time, and leaves the review keys, noAds and sleepingPills as they are.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour 
{
	void Awake() 
	{
		// firstBoot reads 0 when the key is missing, and that is how a fresh install is detected.
		if(PlayerPrefs.GetInt("firstBoot") == 0)
		{
			saveInitialSettings();
			PlayerPrefs.SetInt("firstBoot" , 1);
		}
		else
		{
			loadSettings();
		}

		// Passing the component keeps its whole GameObject across scene loads.
		DontDestroyOnLoad(this);

	}

	void saveInitialSettings()
	{
		PlayerPrefs.SetInt ("snoozeCount" , 3);
		PlayerPrefs.SetInt ("onSnooze" , 0);
		PlayerPrefs.SetInt ("snoozeMinutes" , 10);
		PlayerPrefs.SetInt ("gameReviewed" , 0);
		// A value of 1 keeps the review prompt hidden on the first boot. loadSettings sets it to 0
		// on later boots until the game is reviewed.
		PlayerPrefs.SetInt ("askForReview" , 1);
	}

	void loadSettings()
	{
		if(PlayerPrefs.GetInt("gameReviewed") == 1)
		{
			PlayerPrefs.SetInt ("askForReview" , 1);
		}
		else
		{
			PlayerPrefs.SetInt ("askForReview" , 0);
		}
	}

	public void resetGame()
	{
		PlayerPrefs.SetInt ("snoozeCount" , 3);
		PlayerPrefs.SetInt ("onSnooze" , 0);
		PlayerPrefs.SetInt ("snoozeMinutes" , 10);

		PlayerPrefs.SetInt ("blueCount" , 0);
		PlayerPrefs.SetInt ("redCount" , 0);
		PlayerPrefs.SetInt ("greenCount" , 0);
		PlayerPrefs.SetInt ("yellowCount" , 0);

		PlayerPrefs.SetInt ("BlueComplete" , 0);
		PlayerPrefs.SetInt ("GreenComplete" , 0);
		PlayerPrefs.SetInt ("RedComplete" , 0);
		PlayerPrefs.SetInt ("YellowComplete" , 0);

		PlayerPrefs.SetInt ("BlueText" , 0);
		PlayerPrefs.SetInt ("GreenText" , 0);
		PlayerPrefs.SetInt ("RedText" , 0);
		PlayerPrefs.SetInt ("YellowText" , 0);

		PlayerPrefs.SetInt ("textIndex" , 0);
		string key;
		
		// Clears 100 numbered keys per colour, Blue1 to Blue100 and so on, matching the 100
		// pickups HUD needs to complete a colour.
		for(int i = 1; i <= 100; i ++)
		{
			key = "Blue" + i.ToString();
			PlayerPrefs.SetInt (key , 0);
		}
		
		for(int i = 1; i <= 100; i ++)
		{
			key = "Green" + i.ToString();
			PlayerPrefs.SetInt (key , 0);
		}
		
		for(int i = 1; i <= 100; i ++)
		{
			key = "Yellow" + i.ToString();
			PlayerPrefs.SetInt (key , 0);
		}
		
		for(int i = 1; i <= 100; i ++)
		{
			key = "Red" + i.ToString();
			PlayerPrefs.SetInt (key , 0);
		}
		
		// Zeroing the start time together with setting FirstPlay to 0 makes Clock.Start save a
		// fresh start time on the next play.
		PlayerPrefs.SetInt ("hour" , 0);
		PlayerPrefs.SetInt ("minute" , 0);
		PlayerPrefs.SetInt ("second" , 0);
		PlayerPrefs.SetInt ("day" , 0);
		PlayerPrefs.SetInt ("month" , 0);
		PlayerPrefs.SetInt ("year" , 0);
		
		PlayerPrefs.SetInt ("FirstPlay" , 0);
		// Setting this to 0 stops Clock.Start from going straight to the alarm.
		PlayerPrefs.SetInt ("TimeExpired" , 0);
	}
}
