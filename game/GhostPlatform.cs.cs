/*
 * Turns the 2D collider on once the PlayerPrefs key named by condition is 1, checking on each
 * enable. Once solid, the platform stays solid and is not checked again.
 */
using UnityEngine;

public class GhostPlatform : MonoBehaviour 
{
	public string condition;
	bool solid;

	/// <summary>
	/// Unity calls OnEnable before Start, so on the first enable solid is still false and the key
	/// is read there.
	/// </summary>
	void Start () 
	{
		if(PlayerPrefs.GetInt(condition) == 1)
		{
			solid = true;
		}
		else
		{
			solid = false;
		}
	}

	void OnEnable()
	{
		if(!solid)
		{
			if(PlayerPrefs.GetInt(condition) == 1)
			{
				GetComponent<BoxCollider2D>().enabled = true;
				solid = true;
			}
			else
			{
				GetComponent<BoxCollider2D>().enabled = false;
			}
		}
	}
}
