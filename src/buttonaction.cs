/*
 * On click, sets the Game pause flag from pauseOnClick and shows toOpen while hiding toClose.
 */
using UnityEngine;

[System.Serializable]
public class buttonaction : MonoBehaviour 
{
	public GameObject toOpen;
	public GameObject toClose;
	public bool pauseOnClick = true;
	public GameObject master;
	public void optionAction()
	{
		// master must hold a Game component, because this runs before any null check.
		master.GetComponent<Game>().gamePaused = pauseOnClick;
		if (toOpen)
			toOpen.SetActive(true);
		if (toClose)
			toClose.SetActive(false);
	}
}
