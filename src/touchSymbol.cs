/*
 * Holds a symbol's column, game reference, shrink size, name and effect object.
 */
using UnityEngine;

[System.Serializable]
public class touchSymbol : MonoBehaviour 
{
	public int columnNumber;
	public Game game;
	public float shrinkSize = 0.2f;
	public string symbolName = string.Empty;
	public GameObject fx;
}
