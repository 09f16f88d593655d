using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HighScores : MonoBehaviour 
{
	#region instance level variables
	// high score values that will be read in from PlayerPrefs and stored
	public int maxLevel1 = 1;
	public int maxLevel2 = 1;
	public int maxLevel3 = 1;
	/// <summary>
	/// Points stay 0 when no score key exists.
	/// </summary>
	public int maxPoints1;
	public int maxPoints2;
	public int maxPoints3;

	// text components that will be used to display the stats on-screen
	public GameObject maxLevel1Text;
	public GameObject maxLevel2Text;
	public GameObject maxLevel3Text;
	public GameObject maxScore1Text;
	public GameObject maxScore2Text;
	public GameObject maxScore3Text;
	#endregion

	#region Use this for initialization
	public void Start () 
	{
		// GetInt returns 0 for a missing key, so this logs 0 until a level has been saved.
		Debug.Log ("maxLevel1 = " + PlayerPrefs.GetInt("maxLevel1"));
		// if PlayerPrefs isn't empty, get the saved high scores and level to display
		if (PlayerPrefs.HasKey("maxLevel1")) {
			maxLevel1 = PlayerPrefs.GetInt("maxLevel1");
			Debug.Log ("maxLevel1 = " + maxLevel1);
		}
		if (PlayerPrefs.HasKey("maxLevel2")) {
			maxLevel2 = PlayerPrefs.GetInt("maxLevel2");
			Debug.Log ("maxLevel2 = " + maxLevel2);
		}
		if (PlayerPrefs.HasKey("maxLevel3")) {
			maxLevel3 = PlayerPrefs.GetInt("maxLevel3");
			Debug.Log ("maxLevel3 = " + maxLevel3);
		}
		// Levels fall back to 1 when no key exists. Every text object must be assigned, or this
		// throws and the later labels stay unset.
		maxLevel1Text.GetComponent<Text>().text = "" + maxLevel1;
		maxLevel2Text.GetComponent<Text>().text = "" + maxLevel2;
		maxLevel3Text.GetComponent<Text>().text = "" + maxLevel3;
		if (PlayerPrefs.HasKey("maxPoints1")) {
			maxPoints1 = PlayerPrefs.GetInt("maxPoints1");
			Debug.Log ("maxPoints1 = " + maxPoints1);
		}
		if (PlayerPrefs.HasKey("maxPoints2")) {
			maxPoints2 = PlayerPrefs.GetInt("maxPoints2");
			Debug.Log ("maxPoints2 = " + maxPoints2);
		}
		if (PlayerPrefs.HasKey("maxPoints3")) {
			maxPoints3 = PlayerPrefs.GetInt("maxPoints3");
			Debug.Log ("maxPoints3 = " + maxPoints3);
		}
		// put the high scores in the text boxes so the user can see them
		maxScore1Text.GetComponent<Text>().text = "" + maxPoints1;
		maxScore2Text.GetComponent<Text>().text = "" + maxPoints2;
		maxScore3Text.GetComponent<Text>().text = "" + maxPoints3;
	}
	#endregion
}
