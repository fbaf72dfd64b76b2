/*
 * Each time the object is enabled while the PlayerPrefs key named by condition is 1, swaps in
 * matDefault.
 */
using UnityEngine;

public class GhostCube : MonoBehaviour 
{
	public Material matDefault;
	public string condition;

	void OnEnable()
	{
		if(PlayerPrefs.GetInt(condition) == 1)
		{
			GetComponent<MeshRenderer>().material = matDefault;
		}
	}
}
