/*
 * Tracks the four colour counters kept in PlayerPrefs and shows them in two places. The hub
 * TextMeshes show n/100, and a pop-up pair of UI texts (the colour's own and t_black) slides in on
 * a pickup. Each add method increments and saves its counter, and at 100 marks the colour complete
 * and hides its exit. Each pickup restarts a 1.5-second timer, so the pop-up leaves only after 1.5
 * seconds with no pickup.
 */
using UnityEngine;

public class HUD : MonoBehaviour 
{
	int blueCount;
	int greenCount;
	int redCount;
	int yellowCount;

	public UnityEngine.UI.Text t_blue;
	public UnityEngine.UI.Text t_green;
	public UnityEngine.UI.Text t_red;
	public UnityEngine.UI.Text t_yellow;
	public UnityEngine.UI.Text t_black;

	public TextMesh t_hub_blue;
	public TextMesh t_hub_green;
	public TextMesh t_hub_red;
	public TextMesh t_hub_yellow;

	public GameObject finalTextBlue;
	public GameObject finalTextGreen;
	public GameObject finalTextRed;
	public GameObject finalTextYellow;

	/// <summary>
	/// Records which colour text slid in, so outHUD plays HUDout only for that one.
	/// </summary>
	bool blueOut;
	bool greenOut;
	bool redOut;
	bool yellowOut;

	/// <summary>
	/// True while a pop-up is shown. Only the first pickup after the pop-up leaves plays HUDin.
	/// </summary>
	bool hudOnScreen;

	void Start () 
	{
		if(PlayerPrefs.GetInt("noAds") == 0)
		{
			GameObject.Find("Ad").SendMessage("cacheAd");
		}


		hudOnScreen = false;
		blueOut = false;
		greenOut = false;
		redOut = false;
		yellowOut = false;

		// Counts are 0 when the keys are absent, so a new game shows 0/100.
		blueCount = PlayerPrefs.GetInt("blueCount");
		redCount = PlayerPrefs.GetInt("redCount");
		greenCount = PlayerPrefs.GetInt("greenCount");
		yellowCount = PlayerPrefs.GetInt("yellowCount");
		t_hub_blue.text = blueCount.ToString ()+ "/100";
		t_hub_green.text = greenCount.ToString ()+ "/100";
		t_hub_red.text = redCount.ToString ()+ "/100";
		t_hub_yellow.text = yellowCount.ToString () + "/100";

		checkDoors();
	}

	void checkDoors()
	{
		// A completed colour stays complete across loads. Its exit is hidden, its hub text is
		// moved 5000 units along z, and its final text is shown.
		if(PlayerPrefs.GetInt("blueCount") >= 100)
		{
			PlayerPrefs.SetInt("BlueComplete", 1);
			GameObject.Find("exitBlue").SetActive(false);
			t_hub_blue.transform.position += new Vector3(0f,0f,5000f);
			finalTextBlue.SetActive(true);
		}

		if(PlayerPrefs.GetInt("greenCount") >= 100)
		{
			PlayerPrefs.SetInt("GreenComplete", 1);
			GameObject.Find("exitGreen").SetActive(false);
			t_hub_green.transform.position += new Vector3(0f,0f,5000f);
			finalTextGreen.SetActive(true);
		}

		if(PlayerPrefs.GetInt("redCount") >= 100)
		{
			PlayerPrefs.SetInt("RedComplete", 1);
			GameObject.Find("exitRed").SetActive(false);
			t_hub_red.transform.position += new Vector3(0f,0f,5000f);
			finalTextRed.SetActive(true);
		}

		if(PlayerPrefs.GetInt("yellowCount") >= 100)
		{
			PlayerPrefs.SetInt("YellowComplete", 1);
			GameObject.Find("exitYellow").SetActive(false);
			t_hub_yellow.transform.position += new Vector3(0f,0f,5000f);
			finalTextYellow.SetActive(true);
		}
	}
	
	public void addBlue()
	{
		// Drops the pending outHUD, so rapid pickups keep the pop-up on screen.
		CancelInvoke();

		// Example: a blue pickup followed by a green one within 1.5 s leaves only blue's text slid
		// in. t_black shows the green count, and outHUD later slides out blue and t_black.
		if(!hudOnScreen)
		{
			t_blue.gameObject.GetComponent<Animation>().Play("HUDin");
			t_black.gameObject.GetComponent<Animation>().Play("HUDin");
			blueOut = true;
			hudOnScreen = true;
		}

		blueCount++;
		PlayerPrefs.SetInt("blueCount" , blueCount);
		t_blue.text = blueCount.ToString ();
		t_black.text = blueCount.ToString ();

		t_hub_blue.text = blueCount.ToString ()+ "/100";

		// This hides the exit and moves the hub text, but finalTextBlue is shown only by
		// checkDoors on the next Start.
		if(blueCount >= 100)
		{
			PlayerPrefs.SetInt("BlueComplete", 1);
			GameObject.Find("exitBlue").SetActive(false);
			t_hub_blue.transform.position += new Vector3(0f,0f,5000f);
		}
		
		Invoke("outHUD",1.5f);
	}
	
	public void addGreen()
	{
		// Same steps as addBlue, for the green counter and its texts.
		CancelInvoke();

		if(!hudOnScreen)
		{
			t_green.gameObject.GetComponent<Animation>().Play("HUDin");
			t_black.gameObject.GetComponent<Animation>().Play("HUDin");
			greenOut = true;
			hudOnScreen = true;
		}

		greenCount++;
		PlayerPrefs.SetInt("greenCount" , greenCount);
		t_green.text = greenCount.ToString ();
		t_black.text = greenCount.ToString ();
		t_hub_green.text = greenCount.ToString ()+ "/100";
		if(greenCount >= 100)
		{
			PlayerPrefs.SetInt("GreenComplete", 1);
			GameObject.Find("exitGreen").SetActive(false);
			t_hub_green.transform.position += new Vector3(0f,0f,5000f);
		}
		Invoke("outHUD",1.5f);
	}
	
	public void addRed()
	{
		// Same steps as addBlue, for the red counter and its texts.
		CancelInvoke();

		if(!hudOnScreen)
		{
			t_red.gameObject.GetComponent<Animation>().Play("HUDin");
			t_black.gameObject.GetComponent<Animation>().Play("HUDin");
			redOut = true;
			hudOnScreen = true;
		}
		redCount++;
		PlayerPrefs.SetInt("redCount" , redCount);
		t_red.text = redCount.ToString ();
		t_black.text = redCount.ToString ();
		t_hub_red.text = redCount.ToString () +"/100";
		if(redCount >= 100)
		{
			PlayerPrefs.SetInt("RedComplete", 1);
			GameObject.Find("exitRed").SetActive(false);
			t_hub_red.transform.position += new Vector3(0f,0f,5000f);
		}
		Invoke ("outHUD",1.5f);
	}

	public void addYellow()
	{
		// Same steps as addBlue, for the yellow counter and its texts.
		CancelInvoke();

		if(!hudOnScreen)
		{
			t_yellow.gameObject.GetComponent<Animation>().Play("HUDin");
			t_black.gameObject.GetComponent<Animation>().Play("HUDin");
			yellowOut = true;
			hudOnScreen = true;
		}
		yellowCount++;
		PlayerPrefs.SetInt("yellowCount" , yellowCount);
		t_yellow.text = yellowCount.ToString ();
		t_black.text = yellowCount.ToString ();
		t_hub_yellow.text = yellowCount.ToString () + "/100";
		if(yellowCount >= 100)
		{
			PlayerPrefs.SetInt("YellowComplete", 1);
			GameObject.Find("exitYellow").SetActive(false);
			t_hub_yellow.transform.position += new Vector3(0f,0f,5000f);
		}
		Invoke ("outHUD",1.5f);
	}

	/// <summary>
	/// Runs 1.5 s after the last pickup. Clearing hudOnScreen lets the next pickup slide its colour
	/// in again.
	/// </summary>
	void outHUD()
	{
		if(blueOut)
		{
			t_blue.gameObject.GetComponent<Animation>().Play("HUDout");
			t_black.gameObject.GetComponent<Animation>().Play("HUDout");
			blueOut = false;
		}
		if(greenOut)
		{
			t_green.gameObject.GetComponent<Animation>().Play("HUDout");
			t_black.gameObject.GetComponent<Animation>().Play("HUDout");
			greenOut = false;
		}
		if(redOut)
		{
			t_red.gameObject.GetComponent<Animation>().Play("HUDout");
			t_black.gameObject.GetComponent<Animation>().Play("HUDout");
			redOut = false;
		}
		if(yellowOut)
		{
			t_yellow.gameObject.GetComponent<Animation>().Play("HUDout");
			t_black.gameObject.GetComponent<Animation>().Play("HUDout");
			yellowOut = false;
		}
		hudOnScreen = false;
	}

	/// <summary>
	/// Plays HUDout on every text, whichever are on screen, and leaves any pending outHUD
	/// scheduled.
	/// </summary>
	public void forceOut()
	{
		t_blue.gameObject.GetComponent<Animation>().Play("HUDout");
		t_black.gameObject.GetComponent<Animation>().Play("HUDout");
		blueOut = false;
		t_green.gameObject.GetComponent<Animation>().Play("HUDout");
		t_black.gameObject.GetComponent<Animation>().Play("HUDout");
		greenOut = false;
		t_red.gameObject.GetComponent<Animation>().Play("HUDout");
		t_black.gameObject.GetComponent<Animation>().Play("HUDout");
		redOut = false;
		t_yellow.gameObject.GetComponent<Animation>().Play("HUDout");
		t_black.gameObject.GetComponent<Animation>().Play("HUDout");
		yellowOut = false;

		hudOnScreen = false;
	}
}
