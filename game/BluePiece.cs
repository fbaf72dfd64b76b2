/*
 * Turns the object into a one-time blue collectible. The first hit credits the HUD, plays effects,
 * saves its object name as collected in PlayerPrefs and hides the object. A piece already saved
 * hides itself when loaded.
 */
using UnityEngine;

public class BluePiece : MonoBehaviour {


	private HUD gameHUD;
	private bool destroyed;

	// Use this for initialization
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
			playSound ();
			destroyed = true;
			if (gameHUD != null) {
				gameHUD.addBlue ();
			}
			GetComponent<ParticleEmitter> ().emit = true;
			GetComponent<Collider2D> ().enabled = false;
			transform.GetChild (0).gameObject.SetActive (false);
			PlayerPrefs.SetInt(gameObject.name, 1);
			// The delay lets the particles play before the object is deactivated.
			Invoke ("Destroy", 1.5f);
		}
	}

	void playSound () {
		if (PlayerPrefs.GetInt ("sound") == 0) {
			AudioSource audio = GetComponent<AudioSource> ();
			audio.Play ();
		}
	}

	void Destroy () {
		gameObject.SetActive (false);
	}
}
