using UnityEngine;

public class ButtonsManager : MonoBehaviour 
{
	public GameObject backButton;

	void lockBack()
	{
		// The alarm screen is up: the player can't go back out of it.
		backButton.SetActive(false);
	}
}
