/*
 * Runs the in-game alarm clock shown in this object's TextMesh. Start reads the snooze state and
 * the saved start time from PlayerPrefs, then ends the night, shows a fixed face or starts
 * updateClock. updateClock counts down from the start time (just under eight hours) or, while
 * snoozing, from snoozeMinutes, and calls outOfTime when time is up. outOfTime fades to the alarm
 * screen, and bringAlarm adds its buttons 2.5 seconds later. All state sits in PlayerPrefs, so it
 * survives the scene reloads that snooze and reset cause.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;

public class Clock : MonoBehaviour 
{
	int minute;
	string m;

	System.DateTime lastDate;
	System.DateTime newDate;

	bool onSnooze;
	/// <summary>
	/// Minutes left on a snooze. It is saved after every tick so a reload carries on, and it is 10
	/// when the key is absent.
	/// </summary>
	int snoozeMinutes;
	/// <summary>
	/// Snoozes remaining. Each snoozeClicked uses one, and bringAlarm disables the snooze button at
	/// 0.
	/// </summary>
	int snoozeCount;

	public GameObject fade;
	/// <summary>
	/// Index 0 is the first alarm screen to fade in. Indices 1 to 5 appear in bringAlarm, and index
	/// 2 is the snooze button.
	/// </summary>
	public GameObject[] screenOutOfTime = new GameObject[6];

	public AudioClip alarmSound;
	string textSnooze;

	void Start () 
	{
		if(Application.systemLanguage == SystemLanguage.Portuguese)
		{
			textSnooze = "Soneca";
		}
		else if(Application.systemLanguage == SystemLanguage.Spanish)
		{
			textSnooze = "Dormitar";
		}
		else
		{
			textSnooze = "Snooze";
		}

		snoozeCount = PlayerPrefs.GetInt("snoozeCount");
		snoozeMinutes = PlayerPrefs.GetInt("snoozeMinutes",10);

		if(PlayerPrefs.GetInt("onSnooze") == 1)
		{
			onSnooze = true;
		}
		else
		{
			onSnooze = false;
		}

		// The night's first play saves when it began, and the clock counts down from there.
		if(PlayerPrefs.GetInt("FirstPlay") == 0)
		{
			System.DateTime now = System.DateTime.Now;
			PlayerPrefs.SetInt("year" , now.Year);
			PlayerPrefs.SetInt("month" , now.Month);
			PlayerPrefs.SetInt("day" , now.Day);
			PlayerPrefs.SetInt("hour" , now.Hour);
			PlayerPrefs.SetInt("minute" , now.Minute);
			PlayerPrefs.SetInt("second" , now.Second);
			PlayerPrefs.SetInt("FirstPlay" , 1);
		}

		// An expired night ends again 3 seconds after load unless a snooze is running. A
		// sleepingPills value of 1 outranks every other state and freezes the face.
		if(PlayerPrefs.GetInt("TimeExpired") == 1 && !onSnooze && PlayerPrefs.GetInt("sleepingPills") == 0)
		{
			Invoke("outOfTime" , 3f);
		}
		else if(PlayerPrefs.GetInt("sleepingPills") == 1)
		{
			fixedClock();
		}
		else
		{
			// The first tick waits one second. After that, updateClock reschedules itself.
			Invoke("updateClock" , 1f);
		}

	}

	void sendTimeStat()
	{
		// Sends the face text as it reads at this moment as a custom analytics event.
		UnityAnalytics.CustomEvent("timeStat" , new Dictionary<string, object>
		{
			{ "time" , gameObject.GetComponent<TextMesh>().text }
		});
	}

	public void checkSound()
	{
		// A sound value of 0 means sound is on, both for this tick and for the alarm in outOfTime.
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			AudioSource a = GetComponent<AudioSource>();
			a.Play();
		}
	}

	void fixedClock ()
	{
		gameObject.GetComponent<TextMesh>().text = "9*99";
	}

	void updateClock () 
	{
		string h;
		if(onSnooze)
		{
			// The minute is taken off before it is shown. A fresh 10-minute snooze first shows
			// 0*09, and time runs out on the tick after 0*00, when the value reaches -1.
			snoozeMinutes--;
			h = "0";
			minute = snoozeMinutes;
			if(minute < 10)
			{
				m = "0" + minute.ToString();
			}
			else
			{
				m = minute.ToString();
			}
			PlayerPrefs.SetInt("snoozeMinutes" , snoozeMinutes);
			if(snoozeMinutes < 0)
			{
				outOfTime();
				return;
			}
		}
		else 
		{
			// Needs a real saved start time, because the zeros left by resetGame are not a valid
			// DateTime. resetGame also clears FirstPlay, so Start saves a new time first.
			lastDate = new System.DateTime(PlayerPrefs.GetInt("year"),PlayerPrefs.GetInt("month"),PlayerPrefs.GetInt("day"),PlayerPrefs.GetInt("hour"),PlayerPrefs.GetInt("minute"),PlayerPrefs.GetInt("second"));
			// Rebuilt from its parts to drop the sub-second fraction, matching the whole-second
			// precision of the saved time.
			newDate = new System.DateTime(System.DateTime.Now.Year,System.DateTime.Now.Month,System.DateTime.Now.Day,System.DateTime.Now.Hour,System.DateTime.Now.Minute,System.DateTime.Now.Second);
			System.TimeSpan diff = newDate - lastDate;
		
			// Whole hours in total and the minutes part. For example, 2 h 15 m after the start shows
			// 5*44.
			h = (7-(int)diff.TotalHours).ToString();
			minute = 59-diff.Minutes;
			if(minute < 10)
			{
				m = "0" + minute.ToString();
			}
			else
			{
				m = minute.ToString();
			}

			// Time runs out at 7 hours 59 minutes, where both parts reach 0, or at 8 hours in any
			// case.
			if(7-(int)diff.TotalHours <= 0 && 59-diff.Minutes <= 0 || 7-(int)diff.TotalHours <= -1)
			{
				outOfTime();
				return;
			}
		}


		gameObject.GetComponent<TextMesh>().text = h+"*"+m;
		// From here on the clock ticks once a minute until it runs out.
		Invoke("updateClock" , 60f);
	}

	void outOfTime()
	{
		if(PlayerPrefs.GetInt("noAds") != 1)
		{
			GameObject.Find("Ad").SendMessage("hideBanner");
		}
		// Saved so that reloading the scene goes straight back to the alarm through Start.
		PlayerPrefs.SetInt("TimeExpired" , 1);
		fade.SetActive(true);
		fade.GetComponent<FadeEndGame>().fadeFast();
		screenOutOfTime[0].SetActive(true);
		screenOutOfTime[0].GetComponent<Animator>().SetInteger ("fade",1);

		GameObject.Find ("Player").SendMessage ("stop");
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			AudioSource source = GetComponent <AudioSource> ();
			source.clip = alarmSound;
			source.Play ();
		}
		// Invoke runs on scaled time, so the time scale is forced to 1 to make bringAlarm fire
		// even if the game was paused.
		Time.timeScale = 1f;
		Invoke("bringAlarm" , 2.5f);
	}
	void bringAlarm()
	{
		fade.GetComponent<FadeEndGame>().fadeBack();
		Time.timeScale = 1f;

		screenOutOfTime[1].SetActive(true);
		screenOutOfTime[2].SetActive(true);
		screenOutOfTime[3].SetActive(true);
		screenOutOfTime[4].SetActive(true);
		screenOutOfTime[5].SetActive(true);

		// Snooze state is cleared before a button is chosen. snoozeClicked sets it again.
		PlayerPrefs.SetInt("onSnooze",0);
		PlayerPrefs.SetInt("snoozeMinutes" , 0);

		if(snoozeCount > 0)
		{
			screenOutOfTime[2].transform.FindChild("t_snoozeCount").GetComponent<UnityEngine.UI.Text>().text = textSnooze + " (" + snoozeCount.ToString()+")";
		}
		else 
		{
			screenOutOfTime[2].GetComponent<UnityEngine.UI.Button>().interactable = false;
			screenOutOfTime[2].transform.FindChild("t_snoozeCount").GetComponent<UnityEngine.UI.Text>().text = textSnooze + " (0)";
		}

		GameObject.Find("buttonsManager").SendMessage ("lockBack");
	}

	public void snoozeClicked() 
	{
		onSnooze = true;
		snoozeCount--;
		PlayerPrefs.SetInt("snoozeCount" , snoozeCount);
		PlayerPrefs.SetInt("onSnooze", 1);
		PlayerPrefs.SetInt("snoozeMinutes" , 10);
		// Reloading reruns Start, which now sees onSnooze as 1 and counts down the snooze instead
		// of expiring.
		Application.LoadLevel(Application.loadedLevel);
	}

	public void sleepingPillsClicked()
	{
		GameObject.Find("IAP").SendMessage("buyPills");
	}


	public void wakeUpClicked()
	{
		resetGame();
	}

	/// <summary>
	/// Clears progress and the start time, so the next play begins a new night.
	/// </summary>
	void resetGame()
	{
		GameObject.Find("Settings").GetComponent<GameSettings>().resetGame();
		Application.LoadLevel("LoadMenu");
	}

	void Update () 
	{
	}
}
