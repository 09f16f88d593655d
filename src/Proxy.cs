/*
 * Each frame copies this object's local y onto the linked RectTransform, keeping that transform's
 * own x and z.
 */
using UnityEngine;

[System.Serializable]
public class Proxy : MonoBehaviour
{
	public RectTransform rectTransform;

	public float posy;

	public void Update () 
	{
		posy = transform.localPosition.y;
		rectTransform.localPosition = new Vector3(rectTransform.localPosition.x,posy,rectTransform.localPosition.z);
	}
}
