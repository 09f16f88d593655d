/*
 * Logs the stored continue count, zeroes it and the tutorial flag, then logs it again.
 */
using UnityEngine;

[System.Serializable]
public class GlobalVars : MonoBehaviour 
{

	#region Use this for initialization
	public void Start () 
	{
		Debug.Log(PlayerPrefs.GetInt("numberOfContinues",0));
		PlayerPrefs.SetInt("numberOfContinues",0);
		// skipScene reads this flag, so zero lets the tutorial show again.
		PlayerPrefs.SetInt("showTutorial",0);
		Debug.Log(PlayerPrefs.GetInt("numberOfContinues",0));
	}
	#endregion

	#region Update is called once per frame
	public void Update () 
	{
	
	}
	#endregion
}
