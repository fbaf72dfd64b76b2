using UnityEngine;

public class rotationCube : MonoBehaviour {

	// Use this for initialization
	bool rotate;
	void Start () {
		// Spins only with over 512 MB memory, or ad-free copies.
		if( PlayerPrefs.GetInt( "noAds" ) == 1 || SystemInfo.systemMemorySize > 512 ){
			rotate = true;
		}else{
			rotate = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if( rotate && GetComponent<Renderer>().isVisible && Time.timeScale == 1 ){
			transform.Rotate(Vector3.up * Time.deltaTime * 50);
	    }
	}
}
