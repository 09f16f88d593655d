/*
 * Makes a sprite blink at random intervals. While no blink is running, each frame has a six-in-ten
 * chance of starting the blink coroutine. The coroutine swaps between the closed-eye and open-eye
 * sprites, then waits a random pause before another blink can start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Blink : MonoBehaviour 
{
	public Sprite spriteBlink;
	public Sprite eyes;
	public float blinkSpeed = 0.1f;
	public float blinkDelayMax = 10;
	public float randomThreshold;
	public float minThreshold = 2;
	public float maxThreshold = 6;
	public float timer;

	public bool isFlashing;
	public bool blinking;

	public int randomFlashes;
	public int minFlashes = 3;
	public int maxFlashes = 5;
	public float timeBetweenFlashes=0.1f;

	public void Start () 
	{
	}

	public void Update () 
	{
		if (!blinking)
		{
			// Integer arguments pick an int from 0 to 9, so values 0 to 5 pass the check below: 6
			// of 10 frames.
			randomThreshold = Random.Range(0,10);
			if (randomThreshold <= 5)
			{
				StartCoroutine(blink());
			}
		}
	}

	public IEnumerator blink()
	{
		// Set before the first yield, so the flag is already true when StartCoroutine returns and
		// no second blink starts on the next frame.
		blinking = true;
		GetComponent<SpriteRenderer>().sprite = spriteBlink;
		yield return new WaitForSeconds(blinkSpeed);
		GetComponent<SpriteRenderer>().sprite = eyes;
		yield return new WaitForSeconds(blinkSpeed);
		GetComponent<SpriteRenderer>().sprite = spriteBlink;
		yield return new WaitForSeconds(blinkSpeed);
		GetComponent<SpriteRenderer>().sprite = eyes;
		// With blinkDelayMax 10 this is a float from 1 up to 10 seconds.
		float randomWait = Random.Range(1,blinkDelayMax);
		yield return new WaitForSeconds(randomWait);
		blinking = false;
	}
}
