/*
 * Handles a click on this object: sets the Game pause flag, restarts the game when unpausing, then
 * swaps panels after half a second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pausegame : MonoBehaviour 
{
	public bool pauseOnClick = true;
	public GameObject master;
	public GameObject toOpen;
	public GameObject toClose;


	public void Start () 
	{
	}

	public void Update () 
	{
	}

	/// <summary>
	/// Unity runs OnMouseDown as a coroutine when it returns IEnumerator, which lets the wait below
	/// work.
	/// </summary>
	public IEnumerator OnMouseDown()
	{
		if (master) {
			master.GetComponent<Game>().gamePaused = pauseOnClick;
			// Resuming the game (pauseOnClick false) also calls startUp.
			if (!pauseOnClick)
				master.GetComponent<Game>().startUp();
		}
		// pause for a moment so animation works correctly
		yield return new WaitForSeconds(0.5f);
		if (toOpen)
			toOpen.SetActive(true);
		if (toClose)
			toClose.SetActive(false);
	}
}
