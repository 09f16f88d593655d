// The build list: each scene's objects built in code from the first commit's scripts, as Unity's scene files would hold them.
// Art is blank placeholder sprites and materials, named after what they stand for.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes.Clear();
		Engine.scenes.Add(("logo", Logo));
		Engine.scenes.Add(("splash", Splash));
		Engine.scenes.Add(("tutorial", Tutorial));
		Engine.scenes.Add(("zymbols", Zymbols));
		Engine.scenes.Add(("continue", Continue));
	}

	// the one helper: an object, under a parent, at a place, maybe with a sprite, a text, a sound or a button's wiring
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, string sprite = null, string text = null, string sound = null, Action click = null)
	{
		GameObject o = new GameObject(name);
		if (parent)
			o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		o.SetActive(active);
		if (sprite != null)
			o.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
		if (text != null)
			o.AddComponent<Text>().text = text;
		if (sound != null)
			o.AddComponent<AudioSource>().clip = new AudioClip { name = sound };
		if (click != null)
			o.AddComponent<Button>().onClick = click;
		return o;
	}

	static void Logo()
	{
		Make("globalVars").AddComponent<GlobalVars>();
		Anilogo logo = Make("logo").AddComponent<Anilogo>();
		logo.pro = Make("pro", active: false);
		logo.to = Make("to", active: false);
		logo.pop = Make("pop");
		foreach (GameObject part in new[] { logo.pro, logo.to, logo.pop })
			part.AddComponent<Renderer>().material = new Material { name = part.name };
		logo.pop.GetComponent<Renderer>().enabled = false;
		logo.poof = Make("poof");
		logo.sparkles = Make("sparkles");
		logo.audioPop = Make("audioPop", sound: "pop").GetComponent<AudioSource>();
	}

	static void Splash()
	{
		Make("freshGame").AddComponent<FreshGame>();
		Blink blink = Make("eyes", sprite: "eyes").AddComponent<Blink>();
		blink.eyes = blink.GetComponent<SpriteRenderer>().sprite;
		blink.spriteBlink = new Sprite { name = "eyesBlink" };
		foreach (string name in new[] { "easy", "normal", "hard" })
		{
			GameObject o = Make(name, sound: "click");
			LoadLevelButton button = o.AddComponent<LoadLevelButton>();
			button.levelName = "tutorial";
			Action set = name == "easy" ? button.setEasy : name == "normal" ? button.setNormal : button.setHard;
			o.AddComponent<Button>().onClick = () => { set(); button.loadLevel(); };
		}
		GameObject panel = Make("highScores", active: false);
		HighScores scores = panel.AddComponent<HighScores>();
		scores.maxLevel1Text = Make("maxLevel1", panel, text: "");
		scores.maxLevel2Text = Make("maxLevel2", panel, text: "");
		scores.maxLevel3Text = Make("maxLevel3", panel, text: "");
		scores.maxScore1Text = Make("maxScore1", panel, text: "");
		scores.maxScore2Text = Make("maxScore2", panel, text: "");
		scores.maxScore3Text = Make("maxScore3", panel, text: "");
		Tweensition tweensition = panel.AddComponent<Tweensition>();
		tweensition.active = true;
		Make("back", panel, click: tweensition.slideOut);
		LoadLevelButton show = Make("scores").AddComponent<LoadLevelButton>();
		show.showThisObject = panel;
		show.gameObject.AddComponent<Button>().onClick = show.showObject;
	}

	static void Tutorial()
	{
		GameObject tutorial = Make("tutorial", sprite: "tutorial");
		tutorial.AddComponent<skipScene>();
		tutorial.AddComponent<NewGame>();
		LoadLevel play = Make("play", sound: "click").AddComponent<LoadLevel>();
		play.levelName = "zymbols";
		play.gameObject.AddComponent<Button>().onClick = play.loadLevel;
	}

	static void Zymbols()
	{
		Make("camera").AddComponent<Camera>();
		Make("eventSystem").AddComponent<EventSystem>();
		GameObject master = Make("game", sprite: "background");
		Game game = master.AddComponent<Game>();
		master.AddComponent<analytics>();
		game.playerPointsText = Make("points", x: -7, y: 4.5f, text: "");
		game.maxPointsText = Make("maxPoints", y: 4.5f, text: "");
		game.timeLeftText = Make("timeLeft", x: 7, y: 4.5f, active: false, text: "");
		game.bonusText = Make("bonus", y: 3, active: false, text: "");
		game.levelSprite = Make("levelBanner", x: -20, sprite: "levelBanner");
		game.leveltext = Make("level", game.levelSprite);
		game.levelText2 = Make("levelShadow", game.levelSprite);
		game.leveltext.AddComponent<TextMesh>();
		game.levelText2.AddComponent<TextMesh>();
		game.levelSprite.AddComponent<Proxy>().rectTransform = Make("levelLabel", text: "level").AddComponent<RectTransform>();
		game.audioMove = Make("audioMove", sound: "move");
		game.audioLock = Make("audioLock", sound: "lock");
		game.audioLose = Make("audioLose", sound: "lose");
		game.audioWin = Make("audioWin", sound: "win");
		game.audioNewLevel = Make("audioNewLevel", sound: "newLevel");
		game.audioClick = Make("audioClick", sound: "click");
		game.audioWarning = Make("audioWarning", sound: "warning");
		game.audioTick = Make("audioTick", sound: "tick");
		game.audioCoin = Make("audioCoin", sound: "coin");
		game.timesup = Make("timesup", x: -18, active: false, sprite: "timesUp");
		game.fx = Make("fx", active: false, sprite: "fx");
		game.bg2 = Make("bg2", sprite: "background2");
		game.stage = Make("stage", active: false);
		game.prefab = Make("symbol", sprite: "zymbol");
		game.prefab.AddComponent<touchSymbol>().game = game;
		game.prefab.AddComponent<Collider>().size = new Vector3(8, 8, 1);
		game.sprite1 = new Sprite { name = "zymbol1" };
		game.sprite2 = new Sprite { name = "zymbol2" };
		game.sprite3 = new Sprite { name = "zymbol3" };
		game.sprite4 = new Sprite { name = "zymbol4" };
		game.sprite5 = new Sprite { name = "zymbol5" };
		game.sprite6 = new Sprite { name = "zymbol6" };
		GameObject menu = Make("pauseMenu", active: false, sprite: "pauseMenu");
		buttonaction options = Make("options", x: 8.5f, y: 4.5f, active: false).AddComponent<buttonaction>();
		options.master = master;
		options.toOpen = menu;
		options.gameObject.AddComponent<Button>().onClick = options.optionAction;
		game.optButton = options.gameObject;
		pausegame pause = Make("pause", x: 8.5f, y: 2.5f, sprite: "pause").AddComponent<pausegame>();
		pause.master = master;
		pause.toOpen = menu;
		pausegame resume = Make("resumeSprite", menu, -4, 2.5f, sprite: "resume").AddComponent<pausegame>();
		resume.pauseOnClick = false;
		resume.master = master;
		resume.toClose = menu;
		pause.gameObject.AddComponent<Collider2D>();
		resume.gameObject.AddComponent<Collider2D>();
		Make("resume", menu, click: () => { game.continueGame(); menu.SetActive(false); });
		Make("restart", menu, click: menu.AddComponent<restart>().Restart);
		Make("new", menu, click: game.newGame);
		Make("next", menu, click: game.nextLevel);
		Make("erase", menu, click: game.EraseGame);
		Make("reset", menu, click: game.resetAll);
		Make("website", menu, click: game.dramerelWebsite);
	}

	static void Continue()
	{
		GameObject screen = Make("continueScreen", sound: "click");
		LoadLevelButton button = screen.AddComponent<LoadLevelButton>();
		button.levelName = "zymbols";
		button.textReached = Make("textReached", screen, text: "");
		Make("continue", screen, click: button.loadLevel);
		Make("new", screen, click: button.newGame);
		Make("clear", screen, click: button.clearProgress);
	}
}
