/*
 * On start, deletes saved points and level and sets the continue count to zero.
 */
using UnityEngine;

[System.Serializable]
public class NewGame : MonoBehaviour 
{
	public void Start () 
	{
		PlayerPrefs.DeleteKey("playerPoints");
		PlayerPrefs.DeleteKey("playerLevel");
		PlayerPrefs.SetInt("numberOfContinues",0);
	}

	public void Update () 
	{
	
	}
}
