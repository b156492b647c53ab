/*
 * Drives the rope game scene by scene through the Play helpers. Each test starts a scene, either
 * with Host.Start or through Level, then feeds wait, click, hit, mouse and escape commands through
 * Do. It then checks scene objects, stored PlayerPrefs, static game fields and the "name: value"
 * lines that "look" prints. Static values such as RopeCreate.score and Time.timeScale are read
 * after the commands before them, so the order of the commands inside a test matters. Tests run
 * one at a time under the assembly setting, and each starts on a fresh settings file.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RopeGameTests : Play
{
	[Fact]
	public void StartUpScreensLeadToTheLevelScreen()
	{
		Host.Start("Logo");
		Do("wait 2.15");
		// At 2.15 seconds the back image has no sprite yet, and 0.02 seconds later it shows the
		// logo, so the two waits bracket that moment.
		Assert.Null(Get<Image>("back").sprite);
		Do("wait 0.02");
		Assert.Equal("logo", Get<Image>("back").sprite.name);
		// "aa" counts starts: it is 1 after the first start and 2 after the second.
		Assert.Equal(1, PlayerPrefs.GetInt("aa"));
		Assert.Contains("temptext: 130", Do("look"));
		Do("wait 2.15");
		// After 4.32 seconds of the first start the scene is still Logo, and 0.02 seconds later it
		// is SelectLevel.
		Assert.Equal("Logo", Application.loadedLevelName);
		Do("wait 0.02");
		Assert.Equal("SelectLevel", Application.loadedLevelName);

		Host.Start("Logo");
		// On the second start Logo gives way to SelectLevel after only 0.17 seconds, not after the
		// long wait of the first start.
		Do("wait 0.15");
		Assert.Equal("Logo", Application.loadedLevelName);
		Do("wait 0.02");
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("aa"));
	}

	[Fact]
	public void ChoosingALevelStoresItAndLoadsTheLevel()
	{
		PlayerPrefs.SetFloat("HighScore", 7);
		Host.Start("SelectLevel");
		Do("click SetLevel Juggle");
		// highScoreText already reads 0 right after the click, before any wait, even though 7 was
		// stored.
		Assert.Equal("0", Get<Text>("highScoreText").text);
		Do("wait 0.05");
		Assert.Equal("Juggle", PlayerPrefs.GetString("SetLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsOnce"));
		// The default of -1 tells a stored 0 apart from a deleted key, so this proves the high
		// score was written as 0.
		Assert.Equal(0, PlayerPrefs.GetFloat("HighScore", -1));
		Assert.Contains("levelName: Juggle", Do("look"));
	}

	[Theory]
	[InlineData("Logo")]
	[InlineData("Level1_Quack")]
	public void EscapeQuits(string scene)
	{
		Host.Start(scene);
		Do("wait 0.1", "escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void DrawingARubberSpendsItsLength()
	{
		Level("Aestroid Hit");
		Assert.True(Find("hand"));
		// A 200-pixel rightward drag gives a rubber under Mhud whose height is the drag length and
		// whose up axis points left. RubValue drops to 800, which is 1000 less the 200 drawn.
		Draw(640, 360, 840, 360);
		var rubber = Find("rubber(Clone)");
		Assert.Equal(Find("Mhud").transform, rubber.transform.parent);
		Assert.Equal(200, ((RectTransform)rubber.transform).sizeDelta.y, 3);
		Assert.Equal(Vector3.left, rubber.transform.rotation * Vector3.up);
		Assert.Contains("RubValue: 800", Do("look"));
		Assert.False(Find("hand") || Find("msg") || Find("dashline"));
	}

	[Fact]
	public void OnlyPressesInsideThePlayAreaDraw()
	{
		Level("Rogue");
		// Presses just outside the play area make no rubber, while a press at (300, 60) does. So
		// the left edge lies between x 290 and 300, and the bottom edge lies between y 55 and 60.
		foreach (var (x, y) in new[] { (290, 360), (1260, 360), (640, 55), (640, 690) })
		{
			Draw(x, y, 640, 360);
			Assert.Equal(0, Count("rubber(Clone)"));
		}
		Draw(300, 60, 600, 60);
		Assert.Equal(1, Count("rubber(Clone)"));
	}

	[Fact]
	public void ShortAndTooLongRubbersAreRemoved()
	{
		Level("Rogue");
		// A 15-pixel drag is too short to keep.
		Draw(640, 360, 655, 360);
		Assert.Equal(0, Count("rubber(Clone)"));
		var left = Get<Slider>("RubValue").value;
		// This drag is about 1134 pixels (950 across, 620 up). It is removed and leaves RubValue
		// where it was.
		Draw(300, 60, 1250, 680);
		Assert.Equal(0, Count("rubber(Clone)"));
		Assert.Equal(left, Get<Slider>("RubValue").value);
	}

	[Fact]
	public void ARubberRemovesItselfWhenFlatOrAsked()
	{
		Level("Rogue");
		// A rubber taken straight from the RopeCreate prefab, never stretched by a drag, is gone
		// within one 0.02-second step.
		var flat = (GameObject)Object.Instantiate(Camera.main.GetComponent<RopeCreate>().rubber);
		Do("wait 0.02");
		Assert.False(flat);
		Draw(640, 360, 740, 360);
		// Clicking DestroyItself on a drawn 100-pixel rubber removes it, and RubberLength reads
		// 1000 again.
		Do("click DestroyItself rubber(Clone)", "wait 0.02");
		Assert.Equal(0, Count("rubber(Clone)"));
		Assert.Equal(1000, RopeCreate.RubberLength);
	}

	/// <summary>
	/// The factors fit 1000 / (length + 700). For example, 100 gives 1000 / 800 = 1.25 and 300
	/// gives exactly 1, so rubbers longer than 300 slow the ball.
	/// </summary>
	[Theory]
	[InlineData(100, 1.25f)]
	[InlineData(200, 1.1111112f)]
	[InlineData(300, 1f)]
	[InlineData(400, 0.9090909f)]
	public void ABounceChangesSpeedByTheRubbersLength(int length, float factor)
	{
		Level("Juggle");
		Draw(640, 360, 640 + length, 360);
		var ball = Get<Rigidbody2D>("Ball");
		var speed = ball.velocity.x;
		// "hit A | B" makes the two named objects touch. After the bounce the rubber becomes one
		// colrope, RubValue is back at 1000 and the score is 1.
		Do("hit Ball | rubber(Clone)", "wait 0.02");
		Assert.Equal(speed * factor, ball.velocity.x, 4);
		Assert.Equal(0, Count("rubber(Clone)"));
		Assert.Equal(1, Count("colrope(Clone)"));
		Assert.Contains("RubValue: 1000", Do("look"));
		Assert.Equal(1, RopeCreate.score);
	}

	[Fact]
	public void TwoBallsMeetingMakeAnEffect()
	{
		Level("Juggle");
		// The ball meeting the second ball leaves two Opln effects.
		Do("hit Ball | Ball(Clone)", "wait 0.02");
		Assert.Equal(2, Count("Opln(Clone)"));
	}

	[Fact]
	public void HittingAWallEndsTheGame()
	{
		Level("Aestroid Hit");
		var x = Find("Ball").transform.position.x;
		// The duck hit gives the point that the wall hit then saves as the high score of 1. The
		// Wallco effect appears 0.5 left of where the ball was.
		Do("hit Ball | duck", "hit Ball | LeftWall");
		Assert.Equal("Shotgun_Blast-Pat_Lane-1914772763", Get<AudioSource>("Ball").clip.name);
		Assert.False(Get<SpriteRenderer>("Ball").enabled);
		Assert.Equal(x - 0.5f, Find("Wallco(Clone)").transform.position.x, 4);
		// After 0.6 seconds Whighscore still shows the old best of 0 while time runs on. Three
		// seconds later winscore shows and timeScale is 0.
		var shown = Do("wait 0.6", "look");
		Assert.Contains("wintext: Well Played..!!", shown);
		Assert.Contains("Whighscore: 0", shown);
		Assert.Equal(1, PlayerPrefs.GetFloat("HighScore"));
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("winscore: 1", Do("wait 3", "look"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TheHighScoreIsKeptOnlyWhenBeaten()
	{
		Level("Rogue");
		Do("hit Ball | duck", "hit Ball | UpWall", "wait 4");
		Assert.Equal(1, PlayerPrefs.GetFloat("HighScore"));
		// The run after Restart hits the wall without taking the duck, and the stored 1 stays.
		Do("click Restart Main Camera", "wait 0.1", "hit Ball | UpWall", "wait 4");
		Assert.Equal(1, PlayerPrefs.GetFloat("HighScore"));
		Assert.Contains("highScoreText: 1", Do("look"));
	}

	[Fact]
	public void PauseStopsTimeAndPlayResumesIt()
	{
		Level("Aestroid Hit");
		// Pausing sets timeScale to 0, swaps pausebtn for playbtn and holds the ball still through
		// 0.5 seconds of waits.
		Do("click GamePause Main Camera", "wait 0.05");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Find("pausebtn"));
		Assert.True(Find("playbtn"));
		var x = Find("Ball").transform.position.x;
		Do("wait 0.5");
		Assert.Equal(x, Find("Ball").transform.position.x);
		Do("click GamePlay Main Camera", "wait 0.05");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find("pausebtn"));
		Assert.False(Find("playbtn"));
	}

	[Fact]
	public void RestartReplaysWithoutTheIntroAndBackGoesToTheMenu()
	{
		Level("Pinball");
		// Restart reloads the level without the in_level2 intro object.
		Do("click Restart Main Camera", "wait 0.05");
		Assert.False(Find("in_level2"));
		Assert.True(Find("pinball(Clone)"));
		// WaitRestart reloads later. The level has not reloaded 0.4 seconds after the click, but
		// has reloaded less than 0.1 seconds before the 0.55 mark, so the reload falls between
		// 0.45 and 0.55 seconds.
		Do("click WaitRestart Main Camera", "wait 0.4");
		Assert.True(Time.timeSinceLevelLoad > 0.4f);
		Do("wait 0.15");
		Assert.True(Time.timeSinceLevelLoad < 0.1f);
		Assert.True(Find("pinball(Clone)"));
		Do("click BackMain Main Camera", "wait 0.02");
		Assert.Equal("SelectLevel", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelFollowsTheOrderAndClearsTheHighScore()
	{
		Level("Aestroid Hit");
		// NextLevel walks this order from Aestroid Hit and wraps back to it. Each step turns a
		// stored high score of 5 into 0.
		foreach (var next in new[] { "Pinball", "Juggle", "Critters", "Rogue", "Brick", "Aestroid Hit" })
		{
			PlayerPrefs.SetFloat("HighScore", 5);
			Do("click NextLevel Main Camera", "wait 0.05");
			Assert.Equal(next, PlayerPrefs.GetString("SetLevel"));
			Assert.Equal(0, PlayerPrefs.GetFloat("HighScore", -1));
		}
	}

	[Fact]
	public void AsteroidsComeInWavesAndTenHitsWinAtTwoMinutes()
	{
		Host.Start("SelectLevel");
		Do("click SetLevel Aestroid Hit", "wait 1");
		// The intro object in_level1 is still present at 1 second and gone by 2.1 seconds, when
		// the hand prompt shows.
		Assert.True(Find("in_level1"));
		Do("wait 1.1");
		Assert.False(Find("in_level1"));
		Assert.True(Find("hand"));
		// Ten seconds later one wave has come: five asteroids, tagged and drawn ae1 to ae5 in
		// order, plus a single smoke5.
		Do("wait 10");
		var rocks = Engine.objects.Where(g => g.name == "aestro(Clone)").ToArray();
		Assert.Equal(new[] { "ae1", "ae2", "ae3", "ae4", "ae5" }, rocks.Select(r => r.tag));
		Assert.Equal(new[] { "ae1", "ae2", "ae3", "ae4", "ae5" }, rocks.Select(r => r.GetComponent<SpriteRenderer>().sprite.name));
		Assert.Equal(1, Count("smoke5(Clone)"));
		// Hitting an asteroid leaves an aestroid effect with material a1 and scales Main_bg1.
		// AestroidScript.aestrocol is cleared again within 1.2 seconds.
		Do("hit Ball | aestro(Clone)", "wait 0.02");
		Assert.Equal("a1", Find("aestroid(Clone)").GetComponent<Renderer>().material.name);
		Assert.Equal(55.15f, Find("Main_bg1").transform.localScale.x);
		Do("wait 1.2");
		Assert.False(AestroidScript.aestrocol);
		// Twelve hits two seconds apart are enough to reach ten points.
		for (int i = 0; i < 12; i++) Do("wait 2", "hit Ball | aestro(Clone)");
		Assert.True(RopeCreate.score >= 10);
		Do("wait 73");
		// The timer turns from white to red between these two checks, then reads 02 : 00 with the
		// win text.
		Assert.Equal(Color.white, Get<Text>("timer").color);
		Do("wait 2");
		Assert.Equal(Color.red, Get<Text>("timer").color);
		var shown = Do("wait 9.2", "look");
		Assert.Contains("timer: 02 : 00", shown);
		Assert.Contains("wintext: Level Completed..!!", shown);
	}

	[Fact]
	public void HittingEveryPinEndsPinball()
	{
		Level("Pinball");
		var pin = Find("Pin11").transform.position;
		// A hit pin is removed and leaves a starc effect at its position.
		Do("hit Ball | Pin11", "wait 0.02");
		Assert.Equal(pin, Find("starc(Clone)").transform.position);
		Assert.False(Find("Pin11"));
		foreach (var name in new[] { "Pin12", "Pin21", "Pin22", "Pin31", "Pin32", "Pin41" }) Do($"hit Ball | {name}");
		Do("wait 1");
		// Seven of the eight pins do not end the game. The eighth does within 3.5 seconds, with
		// winscore 8 and time stopped.
		Assert.False(Find("winpanel"));
		Do("hit Ball | Pin42", "wait 3.5");
		Assert.Contains("winscore: 8", Do("look"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void JuggleAddsAPlanetAndEndsAfterTwentySeconds()
	{
		Level("Juggle");
		// Juggle adds a second ball with the OtPlanet sprite moving left at 2. The timer shows 00
		// : 19 after the intro, and winpanel appears between 18 and 20 seconds later.
		var planet = Find("Ball(Clone)");
		Assert.Equal("OtPlanet", planet.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(-2, planet.GetComponent<Rigidbody2D>().velocity.x, 4);
		Assert.Contains("timer: 00 : 19", Do("look"));
		Do("wait 18");
		Assert.False(Find("winpanel"));
		Do("wait 2");
		Assert.True(Find("winpanel"));
	}

	[Fact]
	public void HitCrittersSleepForEightSeconds()
	{
		Level("Critters");
		// Critters shows none of these background objects and no star1 stars, and its rubber is
		// drawn red.
		Assert.False(Find("Mbg") || Find("particlebolt") || Find("galaxy") || Find("break1"));
		Assert.Equal(0, Count("star1(Clone)"));
		Draw(640, 360, 740, 360);
		Assert.Equal(Color.red, Get<Image>("rubber(Clone)").color);
		// A hit critter scores 1, swaps its sprite for Aestro11 and spawns critcol. A second hit
		// while it sleeps prints "no contact", and after 8.1 seconds it wakes.
		Do("hit Ball | Aestro1");
		Assert.Equal(1, RopeCreate.score);
		Assert.True(Get<SpriteRenderer>("Aestro11").enabled);
		Assert.False(Get<SpriteRenderer>("Aestro1").enabled);
		Assert.Equal(1, Count("critcol(Clone)"));
		Assert.Contains("no contact", Do("hit Ball | Aestro1"));
		Do("wait 8.1");
		Assert.True(Get<SpriteRenderer>("Aestro1").enabled);
		Assert.False(Get<SpriteRenderer>("Aestro11").enabled);
	}

	[Fact]
	public void AllCrittersAsleepEndTheGameOnABlackPanel()
	{
		Level("Critters");
		for (int i = 1; i <= 5; i++) Do($"hit Ball | Aestro{i}");
		Do("wait 0.5");
		Assert.False(CritterScript.IsOver);
		// Five sleeping critters do not end the game, but the sixth does within 3.5 seconds, on a
		// black winpanel.
		Do("hit Ball | Aestro6", "wait 3.5");
		Assert.True(CritterScript.IsOver);
		Assert.Equal(Color.black, Get<Image>("winpanel").color);
	}

	[Fact]
	public void RogueBelowFiftyShowsTheRestPanelAtOneMinute()
	{
		Level("Rogue");
		// At 58.5 seconds the timer is already red with no rest panel. At 59.5 seconds it reads 01
		// : 00 and rest shows, and then drawing makes no rubber. With no bounces, winpanel still
		// has not appeared 61 seconds later.
		Do("wait 58.5");
		Assert.False(Find("rest"));
		Assert.Equal(Color.red, Get<Text>("timer").color);
		Assert.Contains("timer: 01 : 00", Do("wait 1", "look"));
		Assert.True(Find("rest"));
		Draw(640, 360, 740, 360);
		Assert.Equal(0, Count("rubber(Clone)"));
		Do("wait 61");
		Assert.False(Find("winpanel"));
	}

	[Fact]
	public void RogueWithFiftyBouncesEndsTheGameAtOneMinute()
	{
		Level("Rogue");
		// Fifty bounces, each on a freshly drawn rubber, bring up winpanel by 53 seconds more and
		// no rest panel.
		for (int i = 0; i < 50; i++)
		{
			Draw(640, 360, 740, 360);
			Do("hit Ball | rubber(Clone)");
		}
		Do("wait 53");
		Assert.True(Find("winpanel"));
		Assert.False(Find("rest"));
	}

	[Fact]
	public void BricksScoreAndHittingThePlanetWins()
	{
		Level("Brick");
		var rock = Find("brick(Clone)").transform;
		var turn = rock.rotation;
		// The brick turns, the timer reads 00 : 59 after 0.5 seconds, and BParticle shows.
		Assert.Contains("timer: 00 : 59", Do("wait 0.5", "look"));
		Assert.NotEqual(turn, rock.rotation);
		Assert.True(Find("BParticle"));
		// A hit brick is removed, leaves rockcol and scores 1. After all nine are gone, hitting
		// Planet sets IsWin and shows the win text.
		Do("hit Ball | Brick1", "wait 0.02");
		Assert.False(Find("Brick1"));
		Assert.True(Find("rockcol(Clone)"));
		Assert.Equal(1, RopeCreate.score);
		for (int i = 2; i <= 9; i++) Do("hit Ball | Brick" + i, "wait 0.02");
		Assert.Contains("wintext: Level Completed..!!", Do("hit Ball | Planet", "wait 1", "look"));
		Assert.True(LevelScript.IsWin);
		Assert.True(Find("winpanel"));
	}

	[Fact]
	public void BrickTimeOutLoses()
	{
		Level("Brick");
		// After 60 seconds the timer reads 00 : 00 and winpanel shows, but IsWin stays false.
		var shown = Do("wait 60", "look");
		Assert.Contains("timer: 00 : 00", shown);
		Assert.Contains("winpanel", shown);
		Assert.False(LevelScript.IsWin);
	}

	[Fact]
	public void TouchingItsTrailEndsTheLineGame()
	{
		Level("Line");
		Assert.Equal("trial", Find("Ball trail").tag);
		// The trail carries the tag "trial", and touching it brings up winpanel within 4 seconds.
		Do("hit Ball | Ball trail", "wait 4");
		Assert.True(Find("winpanel"));
	}

	[Fact]
	public void StarsAndFlashesKeepComing()
	{
		Level("Juggle");
		// Every star or flash present before the wait is destroyed within a second. By then 10
		// star1, 8 star2 and 1 Flash are active, and the Mbg texture offset has moved forward.
		var earlier = Engine.objects.Where(g => g.name == "star1(Clone)" || g.name == "star2(Clone)" || g.name == "Flash(Clone)").ToArray();
		var offset = Get<MeshRenderer>("Mbg").material.mainTextureOffset.x;
		Do("wait 1");
		Assert.Equal(10, Count("star1(Clone)"));
		Assert.Equal(8, Count("star2(Clone)"));
		Assert.Equal(1, Count("Flash(Clone)"));
		Assert.DoesNotContain(earlier, g => g);
		Assert.True(Get<MeshRenderer>("Mbg").material.mainTextureOffset.x > offset);
	}

	[Fact]
	public void TheDuckScoresAndTheMeteorLeavesAnAsteroid()
	{
		Level("Juggle");
		// The duck vanishes and scores 1. The ulka vanishes and leaves an asteroid at (3, 2, 0).
		Do("hit Ball | duck", "wait 0.02");
		Assert.False(Find("duck"));
		Assert.Equal(1, RopeCreate.score);
		Do("hit Ball | ulka", "wait 0.02");
		Assert.False(Find("ulka"));
		Assert.Equal(new Vector3(3, 2, 0), Find("aestro(Clone)").transform.position);
	}
}
