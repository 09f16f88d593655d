/*
 * Slides a UI object in when it is enabled and slides it out before loading a scene. When active,
 * OnEnable moves the target off-screen, then slideIn tweens it home with iTween. slideOut tweens
 * it away and starts loadTheLevel, which loads lvls after half a second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Tweensition : MonoBehaviour 
{
	public GameObject obj;
	private GameObject tgt;
	public bool fromLeft;
	public bool repeat;
	public string lvls = "splash";
	public bool active;
	public RectTransform rectTransform;
	public float dist = 600;

	public void Awake()
	{
	}

	public void OnEnable () 
	{
		if (active==true)
		{
			// Falls back to this GameObject when obj is unassigned; slideIn and slideOut reuse
			// tgt, so it must be set here first.
			if (obj)
				tgt = obj;
			else
				tgt = gameObject;
			if (fromLeft==true) 
			{
				Vector3 position = tgt.transform.position;
				position.x = -20;
				tgt.transform.position = position;
			} else 
			{
				Vector3 position = tgt.transform.position;
				// With dist 600 the object starts at world y -600 and slideIn tweens it up to 0.
				position.y = -dist;
				tgt.transform.position = position;
			}

			slideIn();
		}
	}

	public IEnumerator loadTheLevel()
	{
		yield return new WaitForSeconds(0.5f);
		if (!string.IsNullOrEmpty(lvls))
			Application.LoadLevel(lvls);
	}

	#region Target
	public void slideIn()
	{
		if (active==true)
			if (fromLeft==true) {
				iTween.MoveTo(tgt,iTween.Hash("x",0,"delay",0.2f,"time",0.3f,"easeType","easeOutBack"));
			} else {
				iTween.MoveTo(tgt,iTween.Hash("y",0,"delay",0.2f,"time",0.3f,"easeType","easeOutBack"));
			}
	}

	public void slideOut()
	{
		if (active==true)
			if (fromLeft==true)
				iTween.MoveTo(tgt,iTween.Hash("x",1024,"delay",0.2f,"time",0.3f,"easeType","easeInBack"));
			else 
				iTween.MoveTo(tgt,iTween.Hash("y",dist,"delay",0f,"time",0.3f,"easeType","easeInBack"));
		// Runs even when active is false, so the scene still loads 0.5 s later; with lvls empty,
		// nothing loads.
		StartCoroutine(loadTheLevel());
	}
	#endregion
}
