// The scenes the game loads by name, built from its own components with their fields set as the scene files would.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>Registers the scene builder and the project's layers with the engine stand-in.</summary>
	public static void Install()
	{
		// Must run before the first scene load, because DotPrefab looks these names up with
		// LayerMask.NameToLayer; that gives DotPlayer1 layer 8 and DotPlayer2 layer 9, and would
		// give -1 if they were never registered.
		Host.SetLayers("DotPlayer1", "DotPlayer2");
		Host.SetSceneBuilder(Build);
	}

	/// <summary>
	/// The engine calls this for each scene load with the scene's name. Every scene gets a camera
	/// tagged MainCamera, which Camera.main finds in order to turn mouse presses into world points.
	/// A name not listed builds only that camera.
	/// </summary>
	static void Build(string scene)
	{
		var camera = Make("Main Camera", 0, 0);
		camera.tag = "MainCamera";
		// With size 5 on the 480 by 800 screen, one pixel is 10 / 800 = 0.0125 units, so the view
		// spans 6 by 10 units centred on the origin.
		camera.AddComponent<Camera>().orthographicSize = 5;
		switch (scene)
		{
			case "Splash": SplashScene(); break;
			case "Menu": MenuScene(); break;
			case "Main": MainScene(); break;
			case "End": EndScene(); break;
		}
	}

	static GameObject Make(string name, float x, float y, Transform parent = null)
	{
		var gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, y);
		gameObject.transform.parent = parent;
		return gameObject;
	}

	/// <summary>
	/// Runs set right after AddComponent. During a scene build the engine holds Awake and OnEnable
	/// back until the whole scene exists, so those messages see the fields set here.
	/// </summary>
	static T Add<T>(this GameObject gameObject, Action<T> set) where T : Component
	{
		var component = gameObject.AddComponent<T>();
		set(component);
		return component;
	}

	/// <summary>
	/// Width and height become the scale, and the sprite is one unit square, so its drawn size
	/// equals them in world units.
	/// </summary>
	static GameObject MakeSprite(string name, string sprite, float x, float y, float width, float height, Transform parent = null)
	{
		var gameObject = Make(name, x, y, parent);
		gameObject.transform.localScale = new Vector3(width, height, 1);
		gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
		return gameObject;
	}

	/// <summary>
	/// The collider's size ignores the object's scale, so callers pass the same width and height as
	/// the sprite. Overlaps involving a trigger send OnTriggerEnter2D instead of
	/// OnCollisionEnter2D.
	/// </summary>
	static GameObject Box(this GameObject gameObject, float width, float height, bool trigger = false)
	{
		gameObject.Add<Collider2D>(c => { c.size = new Vector2(width, height); c.isTrigger = trigger; });
		return gameObject;
	}

	static void SplashScene()
	{
		Make("Splash", 0, 0).AddComponent<SplashTimeout>();
	}

	static void MenuScene()
	{
		// Play sits at y = 1 with a 3 by 1 box, which is pixels 120 to 360 across and 440 to 520
		// up, so a press at 240 480 lands on it.
		var play = MakeSprite("Play", "play_released", 0, 1, 3, 1).Box(3, 1);
		play.AddComponent<PlayButton>();
		play.Add<SpriteChangeButton>(b => { b.buttonPressed = new Sprite("play_pressed"); b.buttonReleased = new Sprite("play_released"); });
		MakeSprite("Exit", "exit", 0, -0.5f, 3, 1).Box(3, 1).AddComponent<ExitButton>();
		MakeSprite("Rate", "rate", 0, -2, 3, 1).Box(3, 1).Add<RateLink>(r =>
		{
			r.urlAndroid = "market://details?id=com.example.drawingduel";
			r.urlIOS = "itms-apps://itunes.apple.com/app/id000000000";
			r.urlWindowsPhone = "zune:navigate?appid=00000000-0000-0000-0000-000000000000";
			r.urlWindows8 = "ms-windows-store:PDP?PFN=example.drawingduel";
		});
		MakeSprite("Link", "link", 0, -3.5f, 3, 1).Box(3, 1).Add<LinkButton>(l =>
		{
			l.url = "https://example.com/drawingduel";
			l.appLink = "drawingduel://open";
		});
		Make("MenuBackKeyHandler", 0, 0).AddComponent<MenuBackKeyHandler>();
		Make("AdmobAd", 0, 0).AddComponent<AdmobAd>();
	}

	static void EndScene()
	{
		var winner = Make("WinnerText", 0, 2);
		winner.AddComponent<TextMesh>();
		winner.AddComponent<WinnerText>();
		for (int player = 1; player <= 2; player++)
		{
			int id = player;
			// Crown 1 sits at x = -1.5 and crown 2 at x = 1.5, each given its own playerID.
			MakeSprite("Crown" + player, "crown", player == 1 ? -1.5f : 1.5f, 3.5f, 1, 1).Add<WinnerCrown>(c => c.playerID = id);
		}
		var mainMenu = Make("MainMenu", 0, -2).Box(3, 1);
		mainMenu.Add<TextMesh>(t => t.text = "Main Menu");
		mainMenu.AddComponent<MainMenuButton>();
		mainMenu.Add<ColorChangeButton>(b => { b.colorPressed = new Color(1, 0.5f, 0); b.colorReleased = new Color(1, 1, 1); });
		Make("EndBackKeyHandler", 0, 0).AddComponent<EndBackKeyHandler>();
	}

	static void MainScene()
	{
		Make("SoundEffectManager", 0, 0).Add<SoundEffectManager>(s =>
		{
			s.clashSoundEffect = new AudioClip("clash");
			s.goalSoundEffect = new AudioClip("goal");
			s.drawingSoundEffect = new AudioClip("draw");
			s.startSoundEffect = new AudioClip("start");
		});
		// Both players are built before PhaseManager, whose fields are set from the transforms
		// they return.
		var player1 = Player(1);
		var player2 = Player(2);
		Make("PhaseManager", 0, 0).Add<PhaseManager>(p =>
		{
			p.player1 = player1.area;
			p.player2 = player2.area;
			p.dotIllustratorContainer1 = player1.illustrators;
			p.dotIllustratorContainer2 = player2.illustrators;
			p.drawingAnimation1 = player1.hint;
			p.drawingAnimation2 = player2.hint;
			p.startDrawPhase = DrawPhase.Attack;
		});
		Make("GuiDebug", 0, 0).Add<GuiDebug>(g => g.isDebugOn = true);
		Make("DetectLeaks", 0, 0).Add<DetectLeaks>(d => d.isDebugOn = true);
	}

	/// <summary>Player 1 holds the bottom half and attacks upward; player 2 holds the top half and attacks downward.</summary>
	static (Transform area, Transform illustrators, Transform hint) Player(int player)
	{
		// side is -1 for player 1 and 1 for player 2. The 6 by 4 area centred at 2.75 * side
		// therefore covers y -4.75 to -0.75 or 0.75 to 4.75, each the full 6-unit width of the
		// view.
		float side = player == 1 ? -1 : 1;
		string edge = player == 1 ? "bottom" : "top";
		var attack = Make("AttackDots" + player, 0, 0).AddComponent<DotContainer>().transform;
		var defend = Make("DefendDots" + player, 0, 0).AddComponent<DotContainer>().transform;
		var illustrators = Make("IllustratorDots" + player, 0, 0).AddComponent<DotContainer>().transform;
		var area = Make("Player" + player + "Area", 0, 2.75f * side).Box(6, 4);
		var input = area.AddComponent<InputController>();
		var drawer = area.Add<PlayerDrawer>(d =>
		{
			d.inputController = input;
			d.dotAttackPrefab = DotPrefab(player, "Attack", 4);
			d.dotDefendPrefab = DotPrefab(player, "Defend", 0);
			d.dotIllustratorPrefab = DotPrefab(player, "Illustrator", 0);
			d.dotAttackContainer = attack;
			d.dotDefendContainer = defend;
			d.dotIllustratorContainer = illustrators;
			d.dotLimit = 40;
			d.dotPreGameLimit = 40;
			d.dotDistance = 0.25f;
			// (0, 1) for player 1 and (0, -1) for player 2.
			d.attackDirection = new Vector3(0, -side);
		});

		var goal = MakeSprite("Player" + player + "Goal", "goal", 0, 0, 6, 0.5f).Box(6, 0.5f);
		// The enemy's dots name this tag in DotPrefab, so player 2's dots look for Player1Goal and
		// player 1's dots look for Player2Goal.
		goal.tag = "Player" + player + "Goal";
		var health = goal.Add<Health>(h => h.maxHealth = 30);
		goal.Add<HealthDamager>(d => d.damage = 1);
		goal.Add<Reposition>(r => { r.verticalReposition = edge; r.verticalMargin = 0.25f; });

		var bar = Make("Player" + player + "HealthBar", 0, 0);
		bar.Add<TextMesh>(t => t.text = "Health: //////////");
		bar.Add<PlayerHealthBar>(b => b.health = health);
		bar.Add<Reposition>(r =>
		{
			r.verticalReposition = edge;
			r.verticalMargin = 0.8f;
			r.horizontalReposition = player == 1 ? "left" : "right";
			r.horizontalMargin = 1.5f;
		});

		var indicator = Make("Player" + player + "PhaseIndicator", 2.5f * side, 0.6f * side).Add<DrawPhaseIndicator>(i => i.playerDrawer = drawer);
		// Both markers are parented to the indicator, so deactivating the indicator hides both.
		indicator.playAttackIndicator = MakeSprite("Player" + player + "AttackMarker", "attack_marker", 2.5f * side, 0.6f * side, 0.5f, 0.5f, indicator.transform).transform;
		indicator.playDefendIndicator = MakeSprite("Player" + player + "DefendMarker", "defend_marker", 2.5f * side, 0.6f * side, 0.5f, 0.5f, indicator.transform).transform;

		var gauge = MakeSprite("Player" + player + "DrawLimit", "draw_limit", 0, 0, 0.2f, 1);
		gauge.Add<Reposition>(r =>
		{
			r.verticalReposition = edge;
			r.verticalMargin = 1.5f;
			r.horizontalReposition = player == 1 ? "right" : "left";
			r.horizontalMargin = 0.3f;
		});
		gauge.Add<PlayerDrawLimitGUI>(g => { g._playerDrawer = drawer; g.align = edge; });

		// Centred on the player's area, at y -2.75 or 2.75.
		var hint = MakeSprite("Player" + player + "DrawingHint", "drawing_hint", 0, 2.75f * side, 2, 2);
		return (area.transform, illustrators, hint.transform);
	}

	/// <summary>An inactive asset that PlayerDrawer copies for each dot.</summary>
	static Transform DotPrefab(int player, string kind, float speed)
	{
		// 1 gives 2 and 2 gives 1.
		int enemy = 3 - player;
		// Sprite names come from the kind in lower case, such as attack_dot. The box is a trigger,
		// so hits arrive as OnTriggerEnter2D.
		var dot = MakeSprite(kind + "Dot" + player, kind.ToLower() + "_dot", 0, 0, 0.2f, 0.2f).Box(0.2f, 0.2f, true);
		// Left inactive, so the template itself is neither woken nor tested for overlaps;
		// Instantiate activates each copy.
		dot.SetActive(false);
		// The engine tests only pairs where at least one collider has a Rigidbody2D, so this body
		// is what lets dots meet goals and other dots.
		dot.AddComponent<Rigidbody2D>();
		dot.Add<Dot>(d => d.speed = speed);
		// Illustrator dots get no layer, health or damage and stay on layer 0.
		if (kind != "Illustrator")
		{
			dot.layer = LayerMask.NameToLayer("DotPlayer" + player);
			dot.AddComponent<DotFadeAway>();
			dot.Add<Health>(h => h.maxHealth = 1);
			dot.Add<HealthDamager>(d => d.damage = 1);
			// Each dot names its enemy's layer and goal tag, such as DotPlayer2 and Player2Goal
			// for a player 1 dot.
			dot.Add<HealthDamageDetector>(d => { d.layerName = "DotPlayer" + enemy; d.tagName = "Player" + enemy + "Goal"; });
			dot.AddComponent<HealthDestroySoundEffect>();
		}
		return dot.transform;
	}
}
