/*
 * Drives the chikendemo and GameOverscene scenes through the Play base. Each test loads a scene
 * with Host.Start and advances it with Do commands: wait seconds, mouse x y, down, click, "hit A |
 * B" for object A touching object B, and look for a snapshot of "name: text" lines. It then checks
 * transforms, animations, audio clips, image fills, PlayerPrefs and static fields of moveplayer.
 * Food is served by instantiating an entry of the camera's moveplayer.prefebslist by name, so
 * every clone is called name(Clone). A wait of 0.02 stands for one step, and the numbers checked
 * rest on how many steps each wait covers.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChickenGameTests : Play
{
	/// <summary>
	/// The trailing underscore is part of the object name; the same string is the target of Find
	/// and Get and the second party of hit commands.
	/// </summary>
	const string Chicken = "Chicken animation Correction_";

	// Drops a food of that name, as the "intiprefebs" trigger drops a random one.
	static GameObject Serve(string food) => (GameObject)Object.Instantiate(Camera.main.GetComponent<moveplayer>().prefebslist.First(p => p.name == food));

	/// <summary>
	/// Counts an object as food only while it is active and carries a prefebs component; after a
	/// drop, Foods()[1] is the newly dropped one, as the falling-food test relies on.
	/// </summary>
	static GameObject[] Foods() => Engine.objects.Where(g => g.activeInHierarchy && g.GetComponent<prefebs>()).ToArray();

	[Fact]
	public void ACountdownStartsTheGame()
	{
		Host.Start("chikendemo");
		// One short step lets the scene's start-up run: the background is already scaled to 0.58
		// in x and exactly one food is present.
		Do("wait 0.02");
		Assert.Equal(new Vector3(0.58f, 1, 1), Find("background1").transform.localScale);
		Assert.Single(Foods());
		var counts = new List<string>();
		// Each pass waits a second, then keeps only the counttext line of the snapshot, so four
		// passes read the countdown from 3 down to Go.
		for (int i = 0; i < 4; i++) counts.Add(Do("wait 1", "look").Split('\n').First(l => l.StartsWith("counttext")));
		Assert.Equal(new[] { "counttext: 3", "counttext: 2", "counttext: 1", "counttext: Go" }, counts);
		Assert.True(Find("hand"));
		// About 5.1 s after load the countdown is over: its text is hidden, the jump animation and
		// the platform animator run, and the hand is gone.
		Do("wait 1.1");
		Assert.False(Get<Text>("counttext").enabled);
		Assert.True(Get<Animation>(Chicken).IsPlaying("starting jump"));
		Assert.True(Get<Animator>("animationplatfrom").enabled);
		Assert.False(Find("hand"));
		// The number after "Text:" grows by 80 over the next second, counted from moveplayer.a at
		// this point.
		var score = moveplayer.a;
		Assert.Contains("Text: " + (score + 80), Do("wait 1", "look"));
	}

	[Fact]
	public void HoldingTheButtonDrawsTheChickenTowardThePointer()
	{
		Host.Start("chikendemo");
		// Pressing at pointer x 500 and holding for half a second puts the handle between 1 and
		// 1.1 in x, with y held at -3.5, while the left animation plays.
		Do("wait 5.1", "mouse 500 640", "down", "wait 0.5");
		var handle = Find("handle").transform;
		Assert.InRange(handle.position.x, 1f, 1.1f);
		Assert.Equal(-3.5f, handle.position.y);
		Assert.True(Get<Animation>(Chicken).IsPlaying("left animation"));
		// With the pointer at x 100 for two seconds, the handle reaches -1.4125; the clip name
		// "right move " ends in a space.
		Do("mouse 100 640", "wait 2");
		Assert.Equal(-1.4125f, handle.position.x, 4);
		Assert.True(Get<Animation>(Chicken).IsPlaying("right move "));
	}

	[Fact]
	public void FoodFallsAndIsDroppedRemovedAndEaten()
	{
		Host.Start("chikendemo");
		Do("wait 5.1");
		var food = Foods()[0];
		var y = food.transform.position.y;
		Do("wait 1");
		Assert.True(food.transform.position.y < y);
		// Touching the intiprefebs trigger drops a second food, which one step later sits at y 6
		// to one decimal.
		Do($"hit {food.name} | intiprefebs", "wait 0.02");
		Assert.Equal(6, Foods()[1].transform.position.y, 1);
		// Touching the ground destroys the food, so its reference tests false, yet this single
		// drop leaves the ground sound silent.
		Do($"hit {food.name} | ground", "wait 0.02");
		Assert.False(food);
		Assert.False(Get<AudioSource>("ground").isPlaying);
		// Three tacos eaten in turn start the ground sound and the round animation.
		for (int i = 0; i < 3; i++)
		{
			Serve("taco");
			Do($"hit taco(Clone) | {Chicken}", "wait 0.02");
		}
		Assert.True(Get<AudioSource>("ground").isPlaying);
		Assert.True(Get<Animation>(Chicken).IsPlaying("animation round"));
	}

	[Theory]
	[InlineData("chili dog", 10)]
	[InlineData("bargar", 10)]
	[InlineData("bean rattrio", 20)]
	[InlineData("pizza", 20)]
	[InlineData("taco", 30)]
	[InlineData("pancakes", 30)]
	[InlineData("BBQ Ribs", 50)]
	public void EatingScoresByFoodAndRefillsTheBar(string food, int points)
	{
		Host.Start("chikendemo");
		Do("wait 0.02");
		// The bar is set to half before serving, so any refill shows as a rise above 0.5; with no
		// countdown passed, moveplayer.a ends at exactly the food's points, and one eat(Clone)
		// object appears.
		Get<Image>("bar").fillAmount = 0.5f;
		Serve(food);
		Do($"hit {food}(Clone) | {Chicken}", "wait 0.02");
		Assert.Equal(points, moveplayer.a);
		Assert.Contains("Text: " + points, Do("look"));
		Assert.True(Get<Image>("bar").fillAmount > 0.5f);
		Assert.Equal(1, Count("eat(Clone)"));
	}

	[Fact]
	public void BadFoodTakesEnergyWithThreeSoundsInTurn()
	{
		Host.Start("chikendemo");
		Do("wait 0.02");
		var sounds = new List<string>();
		for (int i = 0; i < 4; i++)
		{
			Serve("bad food");
			Do($"hit bad food(Clone) | {Chicken}", "wait 0.02");
			sounds.Add(Get<AudioSource>(Chicken).clip.name);
		}
		// Four bites take the bar to 0.2, leave four fart(Clone) objects and add nothing to
		// moveplayer.a.
		Assert.Equal(new[] { "fart-4", "Long fart WAV", "Long fart WAV", "fart-4" }, sounds);
		Assert.Equal(0.2f, Get<Image>("bar").fillAmount, 4);
		Assert.True(Get<Animation>(Chicken).IsPlaying("fart animation"));
		Assert.Equal(4, Count("fart(Clone)"));
		Assert.Equal(0, moveplayer.a);
	}

	[Fact]
	public void FoodFallsFasterAsTimeGoesOn()
	{
		Host.Start("chikendemo");
		var steps = new List<float>();
		foreach (var time in new[] { 6, 12, 22, 32, 42, 62, 82 })
		{
			// Waiting the difference to Time.timeSinceLevelLoad puts each serve at the listed
			// second, however far earlier waits overshot.
			Do("wait " + (time - Time.timeSinceLevelLoad));
			var food = Serve("pizza");
			Do("wait 0.02");
			// A served food starts at y 6, so its drop after one 0.02 step is its speed per step:
			// 1/24 at 6 s, rising through seven tiers to 1/6 at 82 s.
			steps.Add(6 - food.transform.position.y);
		}
		var expected = new[] { 1 / 24f, 1 / 21f, 1 / 18f, 1 / 16f, 1 / 13f, 1 / 9f, 1 / 6f };
		for (int i = 0; i < steps.Count; i++) Assert.Equal(expected[i], steps[i], 4);
		Do("wait 0.5");
		Assert.Equal(77, moveplayer.sec);
	}

	[Theory]
	[InlineData(0.06f, false)]
	[InlineData(0.05f, true)]
	public void TheGameEndsWhenTheBarFallsToFivePercent(float fill, bool over)
	{
		Host.Start("chikendemo");
		Do("wait 5.1");
		// The bar is forced after the countdown: at 0.06 play goes on, while at 0.05 one step
		// shows gameover and sets moveplayer.stop. Casting Find to bool turns a missing object
		// into false.
		Get<Image>("bar").fillAmount = fill;
		Do("wait 0.02");
		Assert.Equal(over, (bool)Find("gameover"));
		Assert.Equal(over, moveplayer.stop);
	}

	[Fact]
	public void OutOfEnergyEndsTheGameAndShowsTheScores()
	{
		PlayerPrefs.SetInt("hignscore", 5);
		Host.Start("chikendemo");
		Do("wait 5.1");
		Serve("pizza");
		// Five bad foods in a row empty the bar; gameover appears and the camera's moveplayer
		// stops moving.
		for (int i = 0; i < 5; i++)
		{
			Serve("bad food");
			Do($"hit bad food(Clone) | {Chicken}", "wait 0.02");
		}
		Assert.True(Find("gameover"));
		Assert.False(Camera.main.GetComponent<moveplayer>().ismove);
		var score = moveplayer.a;
		var y = Find(Chicken).transform.position.y;
		// During the next second the score stays frozen and the chicken rises more than 5 units.
		Do("wait 1");
		Assert.Equal(score, moveplayer.a);
		Assert.True(Find(Chicken).transform.position.y > y + 5);
		// About 2.25 s after game over, GameOverscene is loaded and shows that score in both
		// scoretext and hignscore.
		var shown = Do("wait 1.2", "wait 0.05", "look");
		Assert.Equal("GameOverscene", Application.loadedLevelName);
		Assert.Contains("scoretext: " + score, shown);
		Assert.Contains("hignscore: " + score, shown);
	}

	[Fact]
	public void TheBestScoreIsKeptAtNoLessThanTheScore()
	{
		// A stored 1000 is shown against a score of 30. Raising moveplayer.a to 1200 replaces both
		// the shown and the saved best, so the larger of the two is kept.
		PlayerPrefs.SetInt("hignscore", 1000);
		Host.Start("GameOverscene");
		moveplayer.a = 30;
		var shown = Do("wait 0.05", "look");
		Assert.Contains("scoretext: 30", shown);
		Assert.Contains("hignscore: 1000", shown);
		moveplayer.a = 1200;
		Assert.Contains("hignscore: 1200", Do("wait 0.05", "look"));
		Assert.Equal(1200, PlayerPrefs.GetInt("hignscore"));
	}

	[Fact]
	public void PauseStopsEverythingUntilPressedAgain()
	{
		Host.Start("chikendemo");
		// Clicking pause1 on Main Camera sets timeScale to 0 and swaps the stop button's image to
		// Play_1.
		Do("wait 5.5", "click pause1 Main Camera");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("stop button: Play_1", Do("look"));
		var offset = Get<MeshRenderer>("background").material.mainTextureOffset;
		var cloud = Find("cloud1").transform.position;
		var food = Foods()[0].transform.position;
		// A full second of waiting then moves neither the background texture, cloud1 nor the first
		// food.
		Do("wait 1");
		Assert.Equal(offset, Get<MeshRenderer>("background").material.mainTextureOffset);
		Assert.Equal(cloud, Find("cloud1").transform.position);
		Assert.Equal(food, Foods()[0].transform.position);
		// A second click restores timeScale 1, restarts the camera's audio and brings the pause1
		// image back, and cloud1 moves again.
		Do("click pause1 Main Camera");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Get<AudioSource>("Main Camera").isPlaying);
		Assert.Contains("stop button: pause1", Do("wait 0.1", "look"));
		Assert.NotEqual(cloud, Find("cloud1").transform.position);
	}

	[Fact]
	public void BackgroundAndCloudsScrollFromFiveSecondsFasterInTiers()
	{
		Host.Start("chikendemo");
		// Before 5 s the texture offset is 0 and cloud1 stays at (2, 3, 2).
		Do("wait 4.9");
		var background = Get<MeshRenderer>("background").material;
		Assert.Equal(0, background.mainTextureOffset.y);
		Assert.Equal(new Vector3(2, 3, 2), Find("cloud1").transform.position);
		Do("wait 0.5");
		var y = background.mainTextureOffset.y;
		// Just after 5 s the offset grows by 0.005 per 0.02 step.
		Do("wait 0.02");
		Assert.Equal(y + 0.005f, background.mainTextureOffset.y, 4);
		// Clones appear: cloud1(Clone) near x 4.5 to 5 about 8.4 s in, and cloud2(Clone) between
		// -11.79 and -9 about 12.4 s in, by which time each step adds 0.007.
		Do("wait 3");
		Assert.InRange(Find("cloud1(Clone)").transform.position.x, 4.5f, 5);
		Do("wait 4");
		Assert.InRange(Find("cloud2(Clone)").transform.position.x, -11.79f, -9);
		y = background.mainTextureOffset.y;
		Do("wait 0.02");
		Assert.Equal(y + 0.007f, background.mainTextureOffset.y, 4);
	}

	[Fact]
	public void PlayAgainLoadsTheChickenGame()
	{
		Host.Start("GameOverscene");
		// Clicking the level menu object on the game over scene loads chikendemo one step later.
		Do("click level menu", "wait 0.02");
		Assert.Equal("chikendemo", Application.loadedLevelName);
	}
}
