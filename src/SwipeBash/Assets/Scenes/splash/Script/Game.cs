/*
 * Runs one level of a column-matching puzzle. startGame lays out a grid of symbol sprites in
 * columns, then a self-rescheduling turn coroutine rotates every unlocked column by one step and
 * tweens the symbols into place. Touching a symbol toggles its column's lock. When every column is
 * locked and all tracked symbol names agree, the round ends, the remaining seconds are converted
 * into points and the scene reloads for the next level. A one-second countdown runs alongside the
 * turns; gamePaused stops both. If time runs out first, the game-over sequence loads the continue
 * scene or resets the run, with level and score carried across reloads in PlayerPrefs.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Game : MonoBehaviour
{
	public bool gameStarted;

	public bool skipPause;

	/// <summary>
	/// Delay in seconds between successive point awards while remaining time is converted into
	/// score.
	/// </summary>
	public float pointSpeed = 0.05f;

	public bool gamePaused;

	/// <summary>
	/// Added to the level-derived column count in startGame, so level 1 gets ceil(0.25) + 2 = 3
	/// columns.
	/// </summary>
	public int symbolBoost = 2;

	public int showAdAfterLevel = 2;

	public GameObject bg2;

	public bool wonRound;

	/// <summary>
	/// When true, Do waits turnLength * (1 - tweenSpeed) after each turn.
	/// </summary>
	public bool roundPause = true;

	public int playerPoints;

	public int bonusPoints;

	/// <summary>
	/// Multiplier on the per-level time allowance computed in startGame.
	/// </summary>
	public int timescale = 1;

	public int basePoints = 10;

	public float hardTime;

	public GameObject playerPointsText;

	public GameObject continueScreen;

	public int maxPoints;

	public int maxLevel = 1;

	public int maxLevel1 = 1;

	public int maxLevel2 = 1;

	public int maxLevel3 = 1;

	public int maxPoints1 = 1;

	public int maxPoints2 = 1;

	public int maxPoints3 = 1;

	public GameObject maxPointsText;

	public GameObject bonusText;

	public GameObject optButton;

	public GameObject audioMove;

	public GameObject audioLock;

	public GameObject audioLose;

	public GameObject audioWin;

	public GameObject audioNewLevel;

	public GameObject audioClick;

	public GameObject audioWarning;

	public GameObject audioTick;

	public GameObject audioCoin;

	public GameObject levelSprite;

	public GameObject timesup;

	public int playerLevel;

	public bool resetGame;

	public bool diagonal;

	public Sprite sprite1;

	public Sprite sprite2;

	public Sprite sprite3;

	public Sprite sprite4;

	public Sprite sprite5;

	public Sprite sprite6;

	/// <summary>
	/// Seconds per turn; difficulty 3 sets it to 0.5.
	/// </summary>
	public float turnLength = 1f;

	/// <summary>
	/// Duration given to the move and scale tweens. Do also uses it as the fraction of turnLength
	/// spent before a non-staggered move.
	/// </summary>
	public float tweenSpeed = 0.2f;

	public bool alternate;

	public bool reverseDirection;

	public bool stagger;

	/// <summary>
	/// Column count, also the number of rowSymbols and columnLocks entries checked for a win; set
	/// in startGame.
	/// </summary>
	public float numSymbols = 5f;

	public float minRows = 6f;

	/// <summary>
	/// Scale factor for a locked column, e.g. 0.9 of its base size.
	/// </summary>
	public float shrinkAmount = 0.9f;

	public float offsetY;

	public bool allMatch = true;

	public GameObject leveltext;

	public GameObject levelText2;

	public GameObject timeLeftText;

	public float timeLeft = 1000f;

	public GameObject fx;

	public GameObject stage;

	public GameObject prefab;

	public Transform holder;

	public Transform column;

	public Material material1;

	public Material material2;

	public Material material3;

	public Material material4;

	public Material material5;

	public Material material6;

	public Transform gui;

	public Rigidbody rb;

	public RaycastHit hit;

	public float aspectRatio = 1f;

	/// <summary>
	/// Step between neighbouring symbols both down a column and across columns; startGame sets it
	/// to twice the column width.
	/// </summary>
	public float iconHeight = 1f;

	/// <summary>
	/// Per column, the symbol name Do last recorded for it. shrinkIcons compares entries
	/// 0..numSymbols-1 to detect a win.
	/// </summary>
	public Array rowSymbols = new Array();

	public float sizing = 1.3f;

	public float holderX = -4.5f;

	public float symbolShrink = 0.3f;

	public bool win;

	/// <summary>
	/// Rotation amount drawn for the previous column, so shiftArray never draws the same amount
	/// twice in a row.
	/// </summary>
	public int matRoot = 1;

	public int zymbolNumber;

	public float height = 1f;

	public float screenWidth = 1920f;

	public float screenHeight = 1080f;

	public float leftBound;

	public float topBound;

	public float siz = 1f;

	/// <summary>
	/// Symbols per column; row j takes its symbol from matArray[j], which holds six entries.
	/// </summary>
	public float rows = 6f;

	/// <summary>
	/// Symbol indexes 1-6. shiftArray rotates this same list in place once per column, so each
	/// column's order builds on the previous column's.
	/// </summary>
	public Array matArray = new Array(1, 2, 3, 4, 5, 6);

	/// <summary>
	/// One Array of symbol GameObjects per column. Do rotates these lists to move the symbols.
	/// </summary>
	public Array columnArray = new Array();

	public Array currentColumn = new Array();

	/// <summary>
	/// Per-column lock flags toggled by touch. Do skips locked columns, and a win needs every flag
	/// set.
	/// </summary>
	public Array columnLocks = new Array();

	public int difficulty = 2;

	public virtual IEnumerator Start()
	{
		// Read before startGame because the time allowance and best-score keys depend on it.
		difficulty = PlayerPrefs.GetInt("difficulty", 0);
		aspectRatio = (float)Screen.width / Screen.height;
		startGame();
		// The level banner tweened in by startGame stays up this long; turns and the countdown
		// start only afterwards.
		yield return new WaitForSeconds(1.8f);
		levelSprite.SetActive(false);
		stage.SetActive(true);
		timeLeftText.SetActive(true);
		StartCoroutine(Do());
		StartCoroutine(startTimer());
		optButton.SetActive(true);
	}

	public virtual void Update()
	{
		// Touches over UI elements are ignored so a button press does not also toggle a column.
		if (!EventSystem.current.IsPointerOverGameObject())
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
					if (Physics.Raycast(ray, out hit))
					{
						float shrinkSize = hit.transform.gameObject.GetComponent<touchSymbol>().shrinkSize;
						int columnNumber = hit.transform.gameObject.GetComponent<touchSymbol>().columnNumber;
						// Touching any symbol toggles its whole column; the hit object supplies
						// the column index and base scale.
						columnLocks[columnNumber] = !RuntimeServices.ToBool(columnLocks[columnNumber]);
						shrinkIcons(columnNumber, shrinkSize);
					}
				}
			}
		}
	}

	/// <summary>
	/// Plays the lock sound, rescales the column to show its new lock state, then checks for a win.
	/// </summary>
	public virtual void shrinkIcons(int cl, float shrinkSize)
	{
		audioLock.GetComponent<AudioSource>().Play();
		Array array = (Array)columnArray[cl];
		for (int i = 0; i < array.length; i++)
		{
			GameObject symbol = (GameObject)array[i];
			float scale;
			if (RuntimeServices.EqualityOperator(columnLocks[cl], true))
			{
				scale = shrinkSize * shrinkAmount;
			}
			else
			{
				scale = shrinkSize;
			}
			iTween.ScaleTo(symbol, iTween.Hash("scale", new Vector3(scale, scale, scale), "speed", 1, "time", tweenSpeed, "easetype", "easeOutElastic"));
		}
		allMatch = true;
		// A win needs every recorded name equal to column 0's and every column locked. With 3
		// columns all recorded as zymbol4 and all locked, endRound starts.
		for (int j = 1; j < numSymbols; j++)
		{
			if (!RuntimeServices.EqualityOperator(rowSymbols[j], rowSymbols[0]))
			{
				allMatch = false;
			}
		}
		for (int k = 0; k < numSymbols; k++)
		{
			if (RuntimeServices.EqualityOperator(columnLocks[k], false))
			{
				allMatch = false;
			}
		}
		if (allMatch)
		{
			StartCoroutine(endRound());
		}
	}

	/// <summary>
	/// One turn. It ends by calling checkWin, which starts Do again, so turns loop until time runs
	/// out. While gamePaused is set, the turn and the rescheduling are skipped.
	/// </summary>
	public virtual IEnumerator Do()
	{
		skipPause = false;
		if (!gamePaused)
		{
			if (!stagger && gameStarted)
			{
				// With defaults, this 1 * 0.2 = 0.2 s wait plus the later roundPause wait of 1 *
				// 0.8 = 0.8 s makes one second per turn.
				yield return new WaitForSeconds(turnLength * tweenSpeed);
			}
			for (int j = 0; j < columnArray.length; j++)
			{
				if (RuntimeServices.EqualityOperator(columnLocks[j], false))
				{
					bool reverseColumn = false;
					if (reverseDirection)
					{
						reverseColumn = true;
					}
					// With alternate, columns 0, 2, 4 move in reverse while 1 and 3 move normally.
					if (alternate && j % 2 == 0)
					{
						reverseColumn = true;
					}
					Array curCol = (Array)columnArray[j];
					if (!reverseColumn)
					{
						// pop + unshift moves the last symbol to the front, stepping the column
						// down by one. push(shift) moves the first symbol to the back, stepping it
						// up.
						curCol.unshift(curCol.pop());
					}
					else
					{
						curCol.push(curCol.shift());
					}
					int k = 0;
					while (k < curCol.length)
					{
						GameObject curSymbol = (GameObject)curCol[k];
						// Overwritten for every k, so rowSymbols[j] ends with the name of the
						// column's last element.
						rowSymbols[j] = curSymbol.GetComponent<touchSymbol>().symbolName;
						float newPosition = topBound + offsetY - iconHeight * k;
						float newPositionx = leftBound + iconHeight * (k + j);
						float diag = 0f;
						if (diagonal)
						{
							diag = iconHeight;
						}
						if (!reverseColumn)
						{
							// The symbol just moved to the front is snapped above the top, so it
							// tweens in from above instead of crossing the whole column.
							if (k == 0)
							{
								Vector3 position = curSymbol.transform.position;
								position.y = topBound + offsetY + iconHeight;
								curSymbol.transform.position = position;
								if (diagonal)
								{
									position = curSymbol.transform.position;
									position.x = leftBound;
									curSymbol.transform.position = position;
									position = curSymbol.transform.position;
									position.y = topBound + offsetY + iconHeight * 2f;
									curSymbol.transform.position = position;
								}
							}
							if (diagonal)
							{
								iTween.MoveTo(curSymbol, new Vector3(newPositionx, newPosition, curSymbol.transform.position.z), tweenSpeed);
							}
							else
							{
								iTween.MoveTo(curSymbol, new Vector3(curSymbol.transform.position.x + diag, newPosition, curSymbol.transform.position.z), tweenSpeed);
							}
						}
						else
						{
							// Reverse counterpart: the symbol just moved to the back is snapped
							// one step below its target, so it rises into place.
							if (k == curCol.length - 1)
							{
								Vector3 position = curSymbol.transform.position;
								position.y = newPosition - iconHeight;
								curSymbol.transform.position = position;
							}
							iTween.MoveTo(curSymbol, new Vector3(curSymbol.transform.position.x, newPosition, curSymbol.transform.position.z), tweenSpeed);
						}
						k++;
					}
					// Staggered columns each play their own move sound and wait turnLength /
					// numSymbols, e.g. 1 / 4 = 0.25 s with four columns.
					if (stagger)
					{
						audioMove.GetComponent<AudioSource>().Play();
						if (gameStarted)
						{
							yield return new WaitForSeconds(turnLength / numSymbols);
						}
					}
				}
			}
			bool playSound = false;
			// Non-staggered turns share one move sound, played only if some column moved.
			for (int jj = 0; jj < numSymbols; jj++)
			{
				if (RuntimeServices.EqualityOperator(columnLocks[jj], false))
				{
					playSound = true;
				}
			}
			if (playSound && !stagger)
			{
				audioMove.GetComponent<AudioSource>().Play();
			}
			if (roundPause)
			{
				if (!skipPause)
				{
					yield return new WaitForSeconds(turnLength * (1f - tweenSpeed));
				}
			}
			if (!gameStarted && stagger)
			{
				yield return new WaitForSeconds(turnLength * tweenSpeed);
			}
			// Only after the first pass does gameStarted enable the pre-turn and per-column waits.
			if (!gameStarted)
			{
				gameStarted = true;
			}
			checkWin();
		}
		// Runs on every call, including paused ones that skip the turn and do not reschedule.
		setTimeLeft();
	}

	/// <summary>
	/// One countdown tick. repeatTimer schedules the next, so ticking stops once gamePaused is set
	/// or timeLeft reaches 0. The warning sounds on ticks leaving 3, 2 and 1 seconds.
	/// </summary>
	public virtual IEnumerator startTimer()
	{
		yield return new WaitForSeconds(1f);
		timeLeft -= 1f;
		audioTick.GetComponent<AudioSource>().Play();
		if (timeLeft < 4f && timeLeft > 0f && !wonRound)
		{
			audioWarning.GetComponent<AudioSource>().Play();
		}
		setTimeLeft();
		repeatTimer();
	}

	public virtual void repeatTimer()
	{
		if (!gamePaused && timeLeft > 0f)
		{
			StartCoroutine(startTimer());
		}
	}

	/// <summary>
	/// Do and the timer stop rescheduling while paused, so both are restarted after clearing the
	/// flag.
	/// </summary>
	public virtual void continueGame()
	{
		gamePaused = false;
		startUp();
	}

	public virtual void startUp()
	{
		StartCoroutine(Do());
		repeatTimer();
	}

	/// <summary>
	/// Each call turns one remaining second into points, repeating every pointSpeed seconds until
	/// timeLeft is 0. With basePoints 10, difficulty 1 adds 5, difficulty 3 adds 20 and any other
	/// value adds 10.
	/// </summary>
	public virtual IEnumerator addScore()
	{
		timeLeft -= 1f;
		float difficultyMultiplier = 1f;
		if (difficulty == 1)
		{
			difficultyMultiplier = 0.5f;
		}
		if (difficulty == 3)
		{
			difficultyMultiplier = 2f;
		}
		playerPoints = (int)(playerPoints + basePoints * difficultyMultiplier);
		bonusPoints = (int)(bonusPoints + basePoints * difficultyMultiplier);
		// bonusPoints starts at zero with each scene load, so the label shows this round's running
		// award.
		bonusText.GetComponent<Text>().text = "+" + bonusPoints + " points";
		if (playerPoints > maxPoints)
		{
			maxPoints = playerPoints;
		}
		setTimeLeft();
		setPlayerPoints();
		setMaxPoints();
		audioCoin.GetComponent<AudioSource>().Play();
		audioClick.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(pointSpeed);
		if (timeLeft > 0f)
		{
			scoreAgain();
		}
	}

	public virtual void scoreAgain()
	{
		StartCoroutine(addScore());
	}

	/// <summary>
	/// Clears run progress and the continue count. After the reload, startGame falls back to level
	/// 1 and 0 points.
	/// </summary>
	public virtual void newGame()
	{
		PlayerPrefs.DeleteKey("playerPoints");
		PlayerPrefs.DeleteKey("playerLevel");
		playerLevel = 0;
		PlayerPrefs.SetInt("numberOfContinues", 0);
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// startGame reads the level saved by endRound after the reload.
	/// </summary>
	public virtual void nextLevel()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Run progress is dropped on quit; best-score keys are kept.
	/// </summary>
	public virtual void OnApplicationQuit()
	{
		PlayerPrefs.DeleteKey("playerLevel");
		PlayerPrefs.DeleteKey("playerPoints");
	}

	/// <summary>
	/// The banner slides in to x = 0, holds 2 s, then slides out to x = 18 before the outcome is
	/// chosen.
	/// </summary>
	public virtual IEnumerator endGame()
	{
		gameObject.GetComponent<analytics>().sendLastLevel(playerLevel);
		optButton.SetActive(false);
		timesup.SetActive(true);
		audioLose.GetComponent<AudioSource>().Play();
		iTween.MoveTo(timesup, new Hash
		{
			{ "x", 0 },
			{ "delay", 0 },
			{
				"time",
				0.3f
			},
			{ "easeType", "easeOutBack" }
		});
		stage.SetActive(false);
		yield return new WaitForSeconds(2f);
		iTween.MoveTo(timesup, new Hash
		{
			{ "x", 18 },
			{ "delay", 0 },
			{
				"time",
				0.3f
			},
			{ "easeType", "easeOutBack" }
		});
		yield return new WaitForSeconds(1f);
		// Only runs past level 3 can continue. The level is saved so the run resumes from it.
		if (playerLevel > 3)
		{
			int numCont = PlayerPrefs.GetInt("numberOfContinues", 0);
			numCont++;
			Debug.Log("Number of continues : " + numCont);
			PlayerPrefs.SetInt("numberOfContinues", numCont);
			PlayerPrefs.SetInt("playerLevel", playerLevel);
			if (difficulty == 1)
			{
				Application.LoadLevel("continue");
			}
			else if (difficulty == 2)
			{
				Application.LoadLevel("continue");
			}
			else if (difficulty == 3)
			{
				// numCont is 1 after the first game over and 2 after the second, so difficulty 3
				// allows a single continue.
				if (numCont < 2)
				{
					Application.LoadLevel("continue");
				}
				else
				{
					newGame();
				}
			}
		}
		else
		{
			newGame();
		}
	}

	/// <summary>
	/// Under one second left ends the game unless the round was won; otherwise the next turn
	/// starts.
	/// </summary>
	public virtual void checkWin()
	{
		if (timeLeft < 1f)
		{
			if (!wonRound)
			{
				StartCoroutine(endGame());
			}
		}
		else
		{
			StartCoroutine(Do());
		}
	}

	/// <summary>
	/// gamePaused halts turns and the countdown while scoreAgain tallies the remaining time.
	/// playerLevel is saved first, so the reload opens the next level.
	/// </summary>
	public virtual IEnumerator endRound()
	{
		bonusText.SetActive(true);
		optButton.SetActive(false);
		wonRound = true;
		gamePaused = true;
		fx.SetActive(true);
		audioWin.GetComponent<AudioSource>().Play();
		playerLevel++;
		PlayerPrefs.SetInt("playerLevel", playerLevel);
		stage.SetActive(false);
		scoreAgain();
		yield return new WaitForSeconds(3.5f);
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual void setLevelText()
	{
		leveltext.GetComponent<TextMesh>().text = string.Empty + playerLevel;
		levelText2.GetComponent<TextMesh>().text = string.Empty + playerLevel;
	}

	/// <summary>
	/// Clamps to zero, then formats as minutes:seconds, e.g. 75 gives "1:15" and 9 gives "0:09".
	/// </summary>
	public virtual void setTimeLeft()
	{
		if (timeLeft < 0f)
		{
			timeLeft = 0f;
		}
		string minutes = Mathf.Floor(timeLeft / 60f).ToString("0");
		string seconds = (timeLeft % 60f).ToString("00");
		string text = string.Empty + minutes + ":" + seconds;
		timeLeftText.GetComponent<Text>().text = text;
	}

	public virtual void setMaxPoints()
	{
		// The label is written before maxLevel is raised below, so it shows the value held on
		// entry.
		maxPointsText.GetComponent<Text>().text = string.Empty + maxPoints + " · " + maxLevel;
		PlayerPrefs.SetInt("maxPoints", maxPoints);
		if (playerLevel > maxLevel)
		{
			maxLevel = playerLevel;
		}
		PlayerPrefs.SetInt("maxLevel", maxLevel);
		// Per-difficulty level bests are only ever raised; their default is 1.
		if (difficulty == 1 && PlayerPrefs.GetInt("maxLevel1", 1) < playerLevel)
		{
			PlayerPrefs.SetInt("maxLevel1", playerLevel);
		}
		if (difficulty == 2 && PlayerPrefs.GetInt("maxLevel2", 1) < playerLevel)
		{
			PlayerPrefs.SetInt("maxLevel2", playerLevel);
		}
		if (difficulty == 3 && PlayerPrefs.GetInt("maxLevel3", 1) < playerLevel)
		{
			PlayerPrefs.SetInt("maxLevel3", playerLevel);
		}
		if (difficulty == 1)
		{
			PlayerPrefs.SetInt("maxPoints1", maxPoints);
		}
		if (difficulty == 2)
		{
			PlayerPrefs.SetInt("maxPoints2", maxPoints);
		}
		if (difficulty == 3)
		{
			PlayerPrefs.SetInt("maxPoints3", maxPoints);
		}
		Debug.Log("maxLevel1 = " + maxLevel1);
	}

	public virtual void setPlayerPoints()
	{
		playerPointsText.GetComponent<Text>().text = string.Empty + playerPoints;
		// Saved on every update so the score survives the reload into the next level.
		PlayerPrefs.SetInt("playerPoints", playerPoints);
	}

	public virtual void resetAll()
	{
		PlayerPrefs.DeleteAll();
		Application.LoadLevel("splash");
	}

	public virtual void startGame()
	{
		// resetGame wipes every saved key, including best scores.
		if (resetGame)
		{
			resetGame = false;
			PlayerPrefs.DeleteAll();
		}
		playerLevel = PlayerPrefs.GetInt("playerLevel", 1);
		playerPoints = PlayerPrefs.GetInt("playerPoints", 0);
		if (difficulty == 1)
		{
			maxPoints = PlayerPrefs.GetInt("maxPoints1", 0);
			maxLevel = PlayerPrefs.GetInt("maxLevel1", 1);
		}
		if (difficulty == 2)
		{
			maxPoints = PlayerPrefs.GetInt("maxPoints2", 0);
			maxLevel = PlayerPrefs.GetInt("maxLevel2", 1);
		}
		if (difficulty == 3)
		{
			maxPoints = PlayerPrefs.GetInt("maxPoints3", 0);
			maxLevel = PlayerPrefs.GetInt("maxLevel3", 1);
		}
		if (maxLevel == 0)
		{
			maxLevel = 1;
		}
		// Level 1 gives 3 columns, level 5 gives 4, level 9 gives 5 (with symbolBoost 2).
		numSymbols = Mathf.Ceil(playerLevel * 0.25f) + symbolBoost;
		// Level mod 4 cycles movement patterns: 1 plain, 2 alternate, 3 staggered, 0 alternate and
		// staggered; bg2 shows for the staggered ones.
		if (playerLevel % 4 == 1)
		{
			roundPause = true;
			alternate = false;
			bg2.SetActive(false);
		}
		if (playerLevel % 4 == 2)
		{
			alternate = true;
			roundPause = true;
			bg2.SetActive(false);
		}
		if (playerLevel % 4 == 3)
		{
			alternate = false;
			stagger = true;
			roundPause = true;
			bg2.SetActive(true);
		}
		if (playerLevel % 4 == 0)
		{
			alternate = true;
			stagger = true;
			bg2.SetActive(true);
		}
		// Integer division: level 5 gets 5/2 + 7 = 9 s by default, 5/3 + 6 = 7 s on difficulty 2
		// and 5/4 + 5 = 6 s on difficulty 3.
		timeLeft = Mathf.CeilToInt(playerLevel / 2 + 7) * timescale;
		if (difficulty == 2)
		{
			timeLeft = Mathf.CeilToInt(playerLevel / 3 + 6) * timescale;
		}
		if (difficulty == 3)
		{
			timeLeft = Mathf.CeilToInt(playerLevel / 4 + 5) * timescale;
			turnLength = 0.5f;
		}
		setTimeLeft();
		setPlayerPoints();
		setMaxPoints();
		setLevelText();
		iTween.MoveTo(levelSprite, new Hash
		{
			{ "x", 0 },
			{ "delay", 0 },
			{
				"time",
				0.3f
			},
			{ "easeType", "easeOutBack" }
		});
		audioNewLevel.GetComponent<AudioSource>().Play();
		// With orthographicSize 5 at 16:9 and 3 columns, screenWidth ≈ 8.89 and columnWidth ≈
		// 2.96, so leftBound ≈ -11.85 and the spacing is ≈ 5.93.
		screenHeight = Camera.main.orthographicSize * 0.5f;
		screenWidth = Camera.main.orthographicSize * Screen.width / Screen.height;
		float columnWidth = screenWidth / numSymbols;
		leftBound = -screenWidth - columnWidth;
		topBound = screenHeight + columnWidth + offsetY;
		// Also stores the spacing in iconHeight, which Do uses for its tween targets.
		float iconSpacing = (iconHeight = columnWidth * 2f);
		for (int i = 0; i < numSymbols; i++)
		{
			shiftArray(matArray);
			for (int j = 0; j < rows; j++)
			{
				GameObject symbol = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
				symbol.transform.parent = stage.transform;
				symbol.transform.localScale = new Vector3(columnWidth / 5f, columnWidth / 5f, 0f);
				Vector3 position = symbol.transform.position;
				position.y = topBound + offsetY - j * iconSpacing;
				symbol.transform.position = position;
				position = symbol.transform.position;
				// Column i sits at -screenWidth + columnWidth * (2i + 1), so the columns are
				// symmetric about x = 0. In the example above they sit at ≈ -5.93, 0 and 5.93.
				position.x = leftBound + (i + 1) * iconSpacing;
				symbol.transform.position = position;
				touchSymbol symbolScript = symbol.GetComponent<touchSymbol>();
				symbolScript.columnNumber = i;
				symbolScript.shrinkSize = columnWidth / 5f;
				// The index read from the rotated matArray picks both the sprite and the name that
				// win detection compares.
				object symbolIndex = matArray[j];
				string symbolName = "zymbol" + symbolIndex;
				symbolScript.symbolName = symbolName;
				if (RuntimeServices.EqualityOperator(symbolIndex, 1))
				{
					symbol.GetComponent<SpriteRenderer>().sprite = sprite1;
				}
				if (RuntimeServices.EqualityOperator(symbolIndex, 2))
				{
					symbol.GetComponent<SpriteRenderer>().sprite = sprite2;
				}
				if (RuntimeServices.EqualityOperator(symbolIndex, 3))
				{
					symbol.GetComponent<SpriteRenderer>().sprite = sprite3;
				}
				if (RuntimeServices.EqualityOperator(symbolIndex, 4))
				{
					symbol.GetComponent<SpriteRenderer>().sprite = sprite4;
				}
				if (RuntimeServices.EqualityOperator(symbolIndex, 5))
				{
					symbol.GetComponent<SpriteRenderer>().sprite = sprite5;
				}
				if (RuntimeServices.EqualityOperator(symbolIndex, 6))
				{
					symbol.GetComponent<SpriteRenderer>().sprite = sprite6;
				}
				currentColumn.Push(symbol.gameObject);
			}
			columnLocks[i] = false;
			columnArray.Push(currentColumn);
			currentColumn = new Array();
		}
		// The template is deactivated only after cloning, so the clones stay active.
		prefab.SetActive(false);
		setTimeLeft();
	}

	/// <summary>
	/// Random.Range with ints excludes its upper bound, so each element swaps with a strictly
	/// earlier slot. No element keeps its position.
	/// </summary>
	public static void RandomizeArray(Array arr)
	{
		for (int last = arr.length - 1; last > 0; last--)
		{
			int index = UnityEngine.Random.Range(0, last);
			object obj = arr[last];
			arr[last] = arr[index];
			arr[index] = obj;
		}
	}

	/// <summary>
	/// Draws 0-4. If that equals the previous draw, it is bumped by one modulo 6, e.g. 4 becomes 5.
	/// A shift of 2 turns [1,2,3,4,5,6] into [3,4,5,6,1,2].
	/// </summary>
	public virtual void shiftArray(Array arr)
	{
		int shift = UnityEngine.Random.Range(0, 5);
		if (shift == matRoot)
		{
			shift++;
			shift %= 6;
		}
		for (int remaining = shift; remaining > 0; remaining--)
		{
			object value = arr[0];
			arr.RemoveAt(0);
			arr.Push(value);
		}
		matRoot = shift;
	}

	/// <summary>
	/// Unlike newGame, this keeps the saved continue count.
	/// </summary>
	public virtual void Restart()
	{
		PlayerPrefs.DeleteKey("playerPoints");
		PlayerPrefs.DeleteKey("playerLevel");
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual void EraseGame()
	{
		// Clears best scores as well as run progress, with no scene reload.
		PlayerPrefs.DeleteAll();
		Debug.Log("Deleted all");
	}

	public virtual void dramerelWebsite()
	{
		Application.OpenURL("http://studio.example/game.htm");
	}

	public virtual void Main()
	{
		// E.g. 1.3 / 5 = 0.26 with five columns.
		siz = sizing / numSymbols;
	}
}
