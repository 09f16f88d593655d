using UnityEngine;

[System.Serializable]
public class skipScene : MonoBehaviour 
{
	public int toSkip;

	public void Start () 
	{
		// The flag is set to 1 right after reading, so the tutorial shows only once until it is
		// reset to 0.
		toSkip = PlayerPrefs.GetInt("showTutorial",0);
		PlayerPrefs.SetInt("showTutorial",1);
		if (toSkip == 1)
			Application.LoadLevel("zymbols");
	}

	public void Update () 
	{

	}
}
