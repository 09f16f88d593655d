/*
 * Clears saved points and level and resets continues to zero when it starts.
 */
using UnityEngine;


[System.Serializable]
public class FreshGame : MonoBehaviour 
{
	public void Start () 
	{
		PlayerPrefs.DeleteKey("playerPoints");
		PlayerPrefs.DeleteKey("playerLevel");
		PlayerPrefs.SetInt("numberOfContinues",0);
	}
}
