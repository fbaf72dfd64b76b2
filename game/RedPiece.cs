/*
 * A collectible that, when hit once, adds to the HUD's red count, plays sound and particles, and
 * saves its name in PlayerPrefs so it stays hidden on later loads.
 */
using UnityEngine;

public class RedPiece : MonoBehaviour {
	private HUD gameHUD;
	private bool destroyed;

	void Awake(){	
		// The saved flag is keyed by object name, so pieces sharing a name share one flag.
		if (PlayerPrefs.GetInt(gameObject.name) == 1) {
			Destroy ();
		} else {
			gameHUD = GameObject.Find ( "HUD" ).GetComponent<HUD> ();
			destroyed = false;
		}
	}
	void hit(){
		if (!destroyed) {
			playSound ();
			destroyed = true;
			
			if (gameHUD != null) {
				gameHUD.addRed ();
			}
			GetComponent<ParticleEmitter>().emit = true;
			GetComponent<Collider2D>().enabled = false;
			transform.GetChild(0).gameObject.SetActive(false);
			PlayerPrefs.SetInt(gameObject.name, 1);
			// The 1.5 second delay lets the particles show before the object is deactivated.
			Invoke ("Destroy", 1.5f);
		}
	}

	void playSound(){
		if ( PlayerPrefs.GetInt ( "sound") == 0 ) {
			AudioSource audio = GetComponent<AudioSource>();
			audio.Play();
		}
	}
	void Destroy(){
		gameObject.SetActive (false);
	}
}
