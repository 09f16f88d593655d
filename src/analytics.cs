using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

[System.Serializable]
public class analytics : MonoBehaviour 
{
	// sends the level the player reached when the time ran out
	public void sendLastLevel(int level)
	{
		Analytics.CustomEvent("lastLevel", new Dictionary<string, object> { { "level", level } });
	}
}
