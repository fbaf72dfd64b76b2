/*
 * Collectible piece: the first hit plays a sound, tells the HUD, shows particles and hides the
 * piece, and saves its object name in PlayerPrefs so later loads deactivate it at once.
 */
using UnityEngine;

public class YellowPiece : MonoBehaviour {
	//PRIVATE VAR
	HUD gameHUD;
	bool destroyed;

	void Awake(){
		if(PlayerPrefs.GetInt(gameObject.name) == 1){
			Destroy ();
		}else{
			gameHUD = GameObject.Find("HUD").GetComponent<HUD>();
			this.destroyed = false;
		}
	}

	void hit(){
		// The flag keeps repeated hits during the 1.5-second delay from counting twice.
		if(!destroyed){
			this.destroyed = true;
			playSound ();
			if( gameHUD != null )
				gameHUD.addYellow();

			GetComponent<ParticleEmitter>().emit = true;
			GetComponent<Collider2D>().enabled = false;
			transform.GetChild(0).gameObject.SetActive(false);
			PlayerPrefs.SetInt(gameObject.name, 1);
			Invoke ("Destroy", 1.5f);
		}
	}

	void playSound(){
		if(PlayerPrefs.GetInt("sound") == 0){
			AudioSource audio = GetComponent<AudioSource>();
			audio.Play();
		}
	}

	void Destroy(){
		this.gameObject.SetActive(false);
	}

}
