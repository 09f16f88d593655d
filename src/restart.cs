/*
 * Restart deletes saved points and level, then reloads the current scene, leaving continues
 * untouched.
 */
using UnityEngine;

[System.Serializable]
public class restart : MonoBehaviour 
{
	public void Start () 
	{
		
	}


	public void Update () 
	{
	}

	public void Restart()
	{
		PlayerPrefs.DeleteKey ("playerPoints");
		PlayerPrefs.DeleteKey ("playerLevel");
		Application.LoadLevel(Application.loadedLevel);
	}
}
