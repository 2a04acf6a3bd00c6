/*
 * Checks the match scene by feeding scripted drags, waits and raw touch frames through the shared
 * Game driver, then reading dot containers, drawer phases, goal health, gauges and the shown log.
 * Most tests begin with StartMatch, which finishes both pre-game strokes and waits past the start
 * delay. Pixel y maps to world y at 80 pixels a unit. So a stroke from 100 to 340 spans three
 * world units and, at 0.25 a dot, lays 12 dots.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Player 1 draws in pixels y 20-340 (world -4.75 to -0.75), player 2 in y 460-780.</summary>
public class MatchTests : Game
{
	static int Count(string container) { return Named(container).transform.childCount; }
	static PlayerDrawer Drawer(int player) { return Find<PlayerDrawer>("Player" + player + "Area"); }
	static Health Goal(int player) { return Find<Health>("Player" + player + "Goal"); }
	static Transform[] Dots(string container) { return Named(container).transform.children.ToArray(); }

	void StartMatch()
	{
		Load("Main");
		// Both strokes stay inside their own areas, and 0.6 seconds is past the 0.5-second start
		// delay checked in the pre-game test, so each test that calls this begins in the Attack
		// phase.
		Run("drag 40 100 40 200", "drag 40 700 40 600", "wait 0.6");
		shown.Clear();
	}

	[Fact]
	public void ATouchIsFollowedOnlyInTheAreaWhereItBeganAndLeavingEndsTheStroke()
	{
		StartMatch();
		// Begins at y 400, between the two areas, so no player tracks it and it lays no dots.
		Run("drag 240 400 240 200");
		Assert.Equal(0, Count("AttackDots1"));
		// Begins in player 1's area and leaves it at y 340 on the way to player 2's, so only
		// player 1 gets dots.
		Run("drag 300 200 300 440");
		Assert.Equal(6, Count("AttackDots1"));
		// The stroke ended where it left the area, so its dots were launched three frames before the drag ended.
		Assert.Equal(-2.25f + 3 * 4 / 60f, Dots("AttackDots1")[0].position.y, 3);
		Assert.Equal(0, Count("AttackDots2"));
	}

	/// <summary>One frame with these touches, in index order.</summary>
	static void Touches(params (float x, float y, TouchPhase phase)[] touches)
	{
		foreach (var t in touches)
		{
			// Touches are queued in the order given, so each one's index in the frame is its place
			// in the array; the single Step then runs one 60 Hz frame.
			Host.Touch(t.x, t.y, t.phase);
		}
		Host.Step(1 / 60f);
	}

	[Fact]
	public void CanceledAndLiftedTouchesEndOrShiftTheTrackedStroke()
	{
		StartMatch();
		// The system cancels player 1's stroke: it is released like a lifted finger.
		Touches((240, 100, TouchPhase.Began));
		Touches((240, 200, TouchPhase.Moved));
		Touches((240, 200, TouchPhase.Canceled));
		Touches();
		// 100 pixels is 1.25 units, so five dots; the cancel launched them and turned the drawer
		// to Defend.
		Assert.Equal(5, Count("AttackDots1"));
		Assert.Equal(DrawPhase.Defend, Drawer(1).DrawerPhase);
		// A canceled touch before the tracked one shifts its index, so the stroke goes on.
		Touches((40, 400, TouchPhase.Began), (300, 100, TouchPhase.Began));
		Touches((40, 400, TouchPhase.Canceled), (300, 200, TouchPhase.Moved));
		Touches((300, 300, TouchPhase.Moved));
		Touches((300, 300, TouchPhase.Ended));
		// The tracked finger moved 200 pixels, 2.5 units, giving ten defend dots even though its
		// index dropped from 1 to 0 mid-stroke.
		Assert.Equal(10, Count("DefendDots1"));
		// A stroke at index 2 ends, then the two fingers before it lift together: the next stroke still draws.
		Touches((40, 400, TouchPhase.Began), (80, 400, TouchPhase.Began), (200, 100, TouchPhase.Began));
		Touches((40, 400, TouchPhase.Stationary), (80, 400, TouchPhase.Stationary), (200, 200, TouchPhase.Ended));
		Touches((40, 400, TouchPhase.Ended), (80, 400, TouchPhase.Ended));
		Run("wait 0.05", "drag 100 100 100 200");
		Assert.Equal(13, Count("DefendDots1"));
	}

	[Fact]
	public void BothPreGameStrokesClearTheIllustrationsThenStartTheMatchAfterTheDelay()
	{
		Load("Main");
		Run("drag 40 100 40 200");
		Assert.True(Drawer(1).preGameDrawn);
		Assert.True(Named("Player1DrawingHint").activeSelf);
		Run("drag 40 700 40 600", "wait 0.05");
		Assert.Empty(Object.FindObjectsOfType(typeof(DotContainer)).Where(c => ((DotContainer)c).gameObject.name.StartsWith("Illustrator")));
		Assert.False(Named("Player1DrawingHint").activeSelf || Named("Player2DrawingHint").activeSelf);
		Assert.Equal(DrawPhase.PreGame, Drawer(1).DrawerPhase);
		Assert.Empty(shown);
		Run("wait 0.5");
		Assert.Equal(new[] { "sound start" }, shown);
		Assert.Equal(DrawPhase.Attack, Drawer(1).DrawerPhase);
		Assert.Equal(DrawPhase.Attack, Drawer(2).DrawerPhase);
	}

	[Fact]
	public void StrokesLayDotsEveryDotDistanceLaunchThemAndAlternateAttackAndDefend()
	{
		StartMatch();
		Run("drag 240 100 240 340");
		var attack = Dots("AttackDots1").Select(d => d.position.y).ToArray();
		// From y 100 (world -3.75) to 340 (-0.75) a dot is laid every 0.25 units, 12 in all, the
		// first one step past the start.
		Assert.Equal(Enumerable.Range(1, 12).Select(i => -3.75f + 0.25f * i), attack, new Near());
		Assert.Equal(DrawPhase.Defend, Drawer(1).DrawerPhase);
		// Ten pixels is only 0.125 units, short of one dot distance, so no dot is laid and the
		// phase stays Defend.
		Run("drag 400 100 400 110");
		Assert.Equal(DrawPhase.Defend, Drawer(1).DrawerPhase);
		// The expected shift reads as 22 frames at 4 units a second since launch. The 80-pixel
		// defend stroke lays four dots and hands back to Attack.
		Run("drag 400 100 400 180", "wait 0.25");
		Assert.Equal(attack.Select(y => y + 4 * 22 / 60f), Dots("AttackDots1").Select(d => d.position.y), new Near());
		Assert.Equal(new[] { -3.5f, -3.25f, -3f, -2.75f }, Dots("DefendDots1").Select(d => d.position.y), new Near());
		Assert.Equal(DrawPhase.Attack, Drawer(1).DrawerPhase);
	}

	[Fact]
	public void AttackAndDefendDotsShareTheDotLimit()
	{
		StartMatch();
		Run("drag 240 100 240 340", "drag 300 100 300 340", "drag 360 100 360 340", "drag 420 100 420 340");
		// Four full strokes would lay 48 dots; the attack and defend containers together stop at
		// 40.
		Assert.Equal(40, Count("AttackDots1") + Count("DefendDots1"));
	}

	[Fact]
	public void LaunchedDotsFadeAndAreRemovedAfterTheirTime()
	{
		StartMatch();
		// The short stroke is the attack and the 12-dot stroke is the defend. Those dots are still
		// opaque at 0.8 s, about half faded at 2 s and gone by 3.1 s.
		Run("drag 400 100 400 140", "drag 240 100 240 340", "wait 0.8");
		Assert.Equal(12, Find<DotContainer>("DefendDots1").dotsCount);
		Assert.Equal(1f, Dots("DefendDots1")[0].GetComponent<SpriteRenderer>().color.a, 2);
		Run("wait 1.2");
		Assert.Equal(0.5f, Dots("DefendDots1")[0].GetComponent<SpriteRenderer>().color.a, 1);
		Run("wait 1.1");
		Assert.Equal(0, Find<DotContainer>("DefendDots1").dotsCount);
	}

	[Fact]
	public void TheDrawLimitGaugeFollowsLiveDotsWithItsEdgeFixed()
	{
		StartMatch();
		var bottom = Named("Player1DrawLimit").transform;
		var top = Named("Player2DrawLimit").transform;
		// At full scale each gauge's outer edge is half a unit from its center.
		float bottomEdge = bottom.position.y - 0.5f, topEdge = top.position.y + 0.5f;
		Run("drag 240 100 240 340", "drag 40 760 40 680", "wait 0.1");
		// 12 of the 40 dots leave 0.7, and player 2's 80-pixel stroke lays 4 dots, leaving 0.9.
		// Each center moves so that its outer edge stays where it was.
		Assert.Equal(0.7f, bottom.localScale.y, 3);
		Assert.Equal(bottomEdge, bottom.position.y - 0.35f, 3);
		Assert.Equal(0.9f, top.localScale.y, 3);
		Assert.Equal(topEdge, top.position.y + 0.45f, 3);
		Run("wait 3.5");
		// Once every launched dot is gone the gauge is full again.
		Assert.Equal(1f, bottom.localScale.y, 3);
	}

	[Fact]
	public void ThePhaseIndicatorShowsTheDrawersMarker()
	{
		Load("Main");
		Assert.False(Named("Player1AttackMarker").activeSelf || Named("Player1DefendMarker").activeSelf);
		StartMatch();
		Assert.True(Named("Player1AttackMarker").activeSelf);
		Run("drag 240 100 240 140");
		Assert.False(Named("Player1AttackMarker").activeSelf);
		Assert.True(Named("Player1DefendMarker").activeSelf);
	}

	[Fact]
	public void DotsClashWithEnemyDotsAndHurtTheEnemyGoalOnceASoundPerResetTime()
	{
		StartMatch();
		// Player 1 launches 12 dots and player 2 four; the health falling from 30 to 22 fits four
		// pairs clashing and the other eight reaching the goal at one point each.
		Run("drag 240 100 240 340", "drag 240 700 240 620", "wait 3");
		Assert.Equal(0, Count("AttackDots1") + Count("AttackDots2"));
		Assert.Equal(22, Goal(2).getCurrentHealth());
		Assert.Equal(30, Goal(1).getCurrentHealth());
		// Eight slashes for 22 health, like four for 10.5 below, fit one slash per started three
		// points.
		Assert.Equal("Health: ////////", Find<TextMesh>("Player2HealthBar").text);
		// Many clashes and hits give one sound of each kind, because a sound waits out its reset
		// time.
		Assert.Equal(new[] { "sound clash", "sound goal" }, shown);
		// After the 3-second wait the goal sound plays again at once.
		SoundEffectManager.playSoundEffect("goal", Vector3.zero);
		Assert.Equal("sound goal", Host.TakeShown().Single());
	}

	[Fact]
	public void ADamagerMatchingBothLayerAndTagIsNamedByItsLayer()
	{
		StartMatch();
		var dot = (Transform)Object.Instantiate(Named("AttackDot1").transform, Vector3.zero, Quaternion.identity);
		// The layer makes it an enemy dot and the tag makes it player 2's goal; the clash sound
		// and the destroyed dot show that the layer decides.
		var damager = new GameObject("Damager") { layer = LayerMask.NameToLayer("DotPlayer2"), tag = "Player2Goal" };
		damager.AddComponent<Collider2D>();
		damager.AddComponent<HealthDamager>().damage = 1;
		Run("wait 0.05");
		Assert.Equal(new[] { "sound clash" }, shown);
		// A destroyed Unity object compares equal to null, so this checks the dot was destroyed.
		Assert.True(dot == null);
	}

	[Fact]
	public void HealthIsClampedAndAGoalAtZeroEndsTheMatchForTheOtherPlayer()
	{
		StartMatch();
		var bar = Find<TextMesh>("Player1HealthBar");
		// Health is capped at 30, so healing at full changes nothing.
		Goal(1).modifyHealth(5);
		Assert.Equal(30, Goal(1).getCurrentHealth());
		Assert.Equal("Health: //////////", bar.text);
		Goal(1).modifyHealth(-19.5f);
		Assert.Equal("Health: ////", bar.text);
		// Overdamage stops at zero and leaves the bar empty.
		Goal(1).modifyHealth(-100);
		Assert.Equal(0, Goal(1).getCurrentHealth());
		Assert.Equal("Health: ", bar.text);
		// The goal at zero loads End with player 2 as the winner, whose crown shows.
		Run("wait 0.05");
		Assert.Equal(new[] { "scene End" }, shown);
		Assert.Equal("Player 2 wins", Find<TextMesh>("WinnerText").text);
		Assert.True(Named("Crown2").activeSelf);
	}

	[Fact]
	public void GoalsBarsAndGaugesArePinnedToTheScreenEdgesWhateverTheAspect()
	{
		// At 480x800 the view is 10 units high and 6 wide, so the bar at -1.5 sits 1.5 in from the
		// left edge and the gauge 0.3 in from the right.
		Load("Main");
		Assert.Equal(4.75f, Named("Player2Goal").transform.position.y);
		Assert.Equal(new Vector3(-1.5f, -4.2f, 0), Named("Player1HealthBar").transform.position);
		Assert.Equal(2.7f, Named("Player1DrawLimit").transform.position.x, 3);
		// Loading at 800x480 pins everything to a view 16.67 units wide. The screen is restored
		// before asserting, so later tests run in portrait while the loaded positions keep the
		// landscape layout.
		Screen.width = 800;
		Screen.height = 480;
		Load("Main");
		Screen.width = 480;
		Screen.height = 800;
		Assert.Equal(new Vector3(-10 / 0.6f / 2 + 1.5f, -4.2f, 0), Named("Player1HealthBar").transform.position);
		Assert.Equal(10 / 0.6f / 2 - 0.3f, Named("Player1DrawLimit").transform.position.x, 3);
	}

	/// <summary>
	/// Every hash is 0, so comparisons fall to Equals, which treats floats within 0.001 as equal.
	/// </summary>
	class Near : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 1e-3f; }
		public int GetHashCode(float f) { return 0; }
	}
}
