/*
 * Same collect-once flow for green pieces: the first hit adds to the HUD's green count, saves the
 * object name in PlayerPrefs and deactivates the object after its effects.
 */
using UnityEngine;

public class GreenPiece : MonoBehaviour {

	private HUD gameHUD;
	private bool destroyed;
	
	void Awake () {
		if (PlayerPrefs.GetInt (gameObject.name) == 1) {
			Destroy ();
		} else {
			gameHUD = GameObject.Find ("HUD").GetComponent<HUD> ();
			destroyed = false;
		}
	}

	
	private void hit () {
		if (!destroyed) {
			destroyed = true;
			playSound ();
			if (gameHUD != null) {
				gameHUD.addGreen ();
			}
			GetComponent<ParticleEmitter> ().emit = true;
			GetComponent<Collider2D> ().enabled = false;
			transform.GetChild (0).gameObject.SetActive (false);
			PlayerPrefs.SetInt(gameObject.name, 1);
			Invoke ("Destroy", 1.5f);
		}
	}
	
	void playSound () {
		// GetInt returns 0 for a missing key, so sound plays unless the key is set to another
		// value.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			AudioSource audio = GetComponent<AudioSource> ();
			audio.Play ();
		}
	}
	
	void Destroy () {
		gameObject.SetActive (false);
	}
}
