using UnityEngine;

public class Sounds : MonoBehaviour {
	//PUBLIC VAR
	public AudioClip click;

	//PRIVATE VAR
	AudioSource audio;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void soundClick(){
		// Sound is on when the key is 0 or was never saved.
		if(PlayerPrefs.GetInt("sound") == 0){
			audio.clip = click;
			audio.Play ();
		}
	}
}
