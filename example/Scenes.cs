/*
 * The scenes that the scripts load, made as the editor makes them: the objects, components,
 * names, tags and field values that the scripts use or look up, blank placeholders for art, and
 * every prefab under one inactive root so that only its copies run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
	static GameObject prefabs;

	public static void Register()
	{
		Engine.scenes["Logo"] = Logo;
		Engine.scenes["SelectLevel"] = SelectLevel;
		Engine.scenes["Level1_Quack"] = Level;
		Engine.scenes["chikendemo"] = Chicken;
		Engine.scenes["GameOverscene"] = GameOver;
	}

	static void Begin(int width, int height)
	{
		Screen.width = width;
		Screen.height = height;
		prefabs = Hidden("Prefabs", null);
	}

	static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		var g = new GameObject(name, components);
		if (parent) g.transform.parent = parent.transform;
		return g;
	}

	static T Add<T>(string name, GameObject parent) where T : Component => Make(name, parent, typeof(T)).GetComponent<T>();

	static GameObject Hidden(string name, GameObject parent, params Type[] components)
	{
		var g = Make(name, parent, components);
		g.SetActive(false);
		return g;
	}

	static GameObject Prefab(string name, params Type[] components) => Make(name, prefabs, components);

	// An effect that ends itself once its particles are gone.
	static GameObject Effect(string name) => Prefab(name, typeof(CFX_AutoDestructShuriken));

	static GameObject MainCamera(params Type[] components)
	{
		var camera = Make("Main Camera", null, components);
		camera.AddComponent<Camera>();
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	// Sets the fields prefix1 to prefixN of a script.
	static void Series(object script, string prefix, int count, Func<int, object> make)
	{
		for (int i = 1; i <= count; i++) script.GetType().GetField(prefix + i).SetValue(script, make(i));
	}

	static void Logo()
	{
		Begin(1280, 720);
		var canvas = Make("Canvas", null, typeof(Canvas));
		var logo = Add<MainLogoScript>("MainLogo", null);
		logo.bg = new Sprite { name = "logo" };
		logo.back = Make("back", canvas, typeof(Image));
		Add<temp>("temp", null).temptext = Add<Text>("temptext", canvas);
	}

	static void SelectLevel()
	{
		Begin(1280, 720);
		var canvas = Make("Canvas", null, typeof(Canvas));
		var high = Add<Text>("highScoreText", canvas);
		foreach (var level in new[] { "Aestroid Hit", "Pinball", "Juggle", "Critters", "Rogue", "Brick", "Line" })
			Make(level, canvas, typeof(Image), typeof(Button), typeof(InputScale)).GetComponent<InputScale>().highScoreText = high;
		Make("Interactive Console", null, typeof(InteractiveConsole));
		var fb = Add<Facebookconnect>("Facebook", null);
		fb.IMG = Add<RawImage>("IMG", canvas);
		fb.userName = Add<Text>("userName", canvas);
		fb.IMG.enabled = fb.userName.enabled = false;
	}

	static void Level()
	{
		Begin(1280, 720);
		var level = MainCamera(typeof(LevelScript), typeof(RopeCreate)).GetComponent<LevelScript>();
		var rope = level.GetComponent<RopeCreate>();
		var ball = Make("Ball", null, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer), typeof(AudioSource), typeof(ParticleSystem), typeof(BallScript), typeof(TrailRendererWith2DCollider));
		ball.tag = "Ball";
		ball.GetComponent<TrailRendererWith2DCollider>().enabled = false;
		var hit = ball.GetComponent<BallScript>();
		level.ball = rope.ball = ball;
		rope.ballBody = hit.ballBody = ball.GetComponent<Rigidbody2D>();
		foreach (var wall in new[] { "UpWall", "DownWall", "LeftWall", "RightWall" }) Make(wall, null, typeof(BoxCollider2D)).tag = "Wall";

		var canvas = rope.canvas = Make("Canvas", null, typeof(Canvas), typeof(CanvasScaler), typeof(GraphicRaycaster));
		hit.HudCanvas = canvas.GetComponent<Canvas>();
		rope.Mhud = Make("Mhud", canvas);
		rope.RubValue = Add<Slider>("RubValue", canvas);
		rope.score_text = Add<Text>("score_text", canvas);
		rope.highScoreText = hit.highScoreText = Add<Text>("highScoreText", canvas);
		level.timer = Add<Text>("timer", canvas);
		level.levelName = Add<Text>("levelName", canvas);
		level.pausebtn = Make("pausebtn", canvas, typeof(Image), typeof(Button));
		level.playbtn = Hidden("playbtn", canvas, typeof(Image), typeof(Button));
		hit.restart = Make("restart", canvas, typeof(Image), typeof(Button));
		hit.BackBtn = Make("BackBtn", canvas, typeof(Image), typeof(Button));
		level.dashline = rope.dashline = Hidden("dashline", canvas, typeof(Image));
		level.hand = rope.hand = Hidden("hand", canvas, typeof(Image));
		level.msg = rope.msg = Hidden("msg", canvas, typeof(Text));
		level.rest = Hidden("rest", canvas, typeof(Image));
		Series(level, "in_level", 7, i => Hidden("in_level" + i, canvas, typeof(Image)));
		var win = hit.winpanel = Hidden("winpanel", canvas, typeof(Image));
		rope.winscore = hit.winscore = Add<Text>("winscore", win);
		hit.Whighscore = Add<Text>("Whighscore", win);
		hit.wintext = Add<Text>("wintext", win);

		level.Mbg = Make("Mbg", null, typeof(MeshRenderer), typeof(BgMove));
		level.Main_bg1 = Make("Main_bg1", null, typeof(SpriteRenderer));
		level.Main_bg1.transform.localScale = new Vector3(54.15f, 52.4f, 1);
		level.particlebolt = Make("particlebolt", null, typeof(ParticleSystem));
		level.galaxy = Make("galaxy", null, typeof(SpriteRenderer));
		level.break1 = Make("break1", null, typeof(SpriteRenderer));
		level.break2 = Make("break2", null, typeof(SpriteRenderer));
		level.BParticle = Hidden("BParticle", null, typeof(ParticleSystem));
		level.OtPlanet = new Sprite { name = "OtPlanet" };
		Series(level, "ae", 5, i => new Sprite { name = "ae" + i });
		Make("duck", null, typeof(CircleCollider2D), typeof(DuckScript)).GetComponent<CircleCollider2D>().isTrigger = true;

		var rubber = level.rubber = rope.rubber = Prefab("rubber", typeof(RectTransform), typeof(Image), typeof(BoxCollider2D), typeof(RubberScript));
		rubber.tag = "Rubber";
		((RectTransform)rubber.transform).pivot = new Vector2(0.5f, 1);
		var aestro = level.aestro = Prefab("aestro", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(AestroidScript));
		var rock = aestro.GetComponent<AestroidScript>();
		rock.aestroid = Prefab("aestroid", typeof(MeshRenderer));
		Series(rock, "a", 5, i => new Material { name = "a" + i });
		var meteor = Make("ulka", null, typeof(CircleCollider2D), typeof(UlkaScript));
		meteor.transform.position = new Vector3(3, 2);
		meteor.GetComponent<UlkaScript>().ulka = level.ulka = meteor;
		meteor.GetComponent<UlkaScript>().aestro1 = aestro;
		level.star1 = Prefab("star1", typeof(SpriteRenderer));
		level.star2 = Prefab("star2", typeof(SpriteRenderer));
		level.Flash = Prefab("Flash", typeof(SpriteRenderer));
		Series(level, "smoke", 5, i => Effect("smoke" + i));
		rope.smokepuff = Effect("smokepuff");
		hit.colrope = Effect("colrope");
		hit.Wallco = Effect("Wallco");
		hit.Opln = Effect("Opln");

		level.pinball = Prefab("pinball");
		var star = Effect("starc");
		for (int s = 1; s <= 4; s++)
		{
			var spring = Make("Spring_" + s, level.pinball);
			for (int p = 1; p <= 2; p++) Make("Pin" + s + p, spring, typeof(CircleCollider2D), typeof(PinballScript)).GetComponent<PinballScript>().starc = star;
		}
		level.critter = Prefab("critter");
		var sleep = Effect("critcol");
		for (int i = 1; i <= 6; i++)
		{
			var critter = Make("Aestro" + i, level.critter, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(CritterScript)).GetComponent<CritterScript>();
			critter.critter = level.critter;
			critter.ColPrefab = sleep;
			Make("Aestro" + i + i, level.critter, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
		}
		level.brick = Prefab("brick");
		level.brick.tag = "rock";
		var debris = Effect("rockcol");
		for (int i = 1; i <= 9; i++)
		{
			var brick = Make("Brick" + i, level.brick, typeof(BoxCollider2D), typeof(BrickScript));
			brick.tag = "brick0";
			brick.GetComponent<BrickScript>().rockcol = debris;
		}
		Make("Planet", level.brick, typeof(CircleCollider2D), typeof(BrickScript));
	}

	static void Chicken()
	{
		Begin(720, 1280);
		var move = MainCamera(typeof(AudioSource), typeof(moveplayer)).GetComponent<moveplayer>();
		move.handle = Make("handle", null);
		Make("Chicken animation Correction_", move.handle, typeof(Animation), typeof(AudioSource), typeof(BoxCollider)).tag = "Player";
		move.handle.transform.position = new Vector3(0, -3.5f, -2);
		Make("ground", null, typeof(AudioSource), typeof(BoxCollider)).transform.position = new Vector3(0, -5.5f);
		Make("intiprefebs", null, typeof(BoxCollider)).GetComponent<BoxCollider>().isTrigger = true;
		move.animationplatfrom = Make("animationplatfrom", null, typeof(Animator));
		move.animationplatfrom.GetComponent<Animator>().enabled = false;
		move.background1 = Make("background1", null);
		move.backgroundimage = Make("backgroundimage", null);
		move.background = Make("background", null, typeof(MeshRenderer), typeof(backtiling));

		var canvas = Make("Canvas", null, typeof(Canvas));
		Add<Text>("Text", canvas).text = "0";
		Make("bar", canvas, typeof(Image));
		Make("hand", canvas, typeof(Image));
		Add<RawImage>("stop button", canvas).texture = Resources.Load("pause1") as Texture;
		move.counttext = Add<Text>("counttext", canvas);
		move.gameover = Hidden("gameover", canvas, typeof(Image));

		var left = Prefab("cloud1", typeof(Cloudscript));
		left.GetComponent<Cloudscript>().could1 = left;
		GameObject.Instantiate(left, new Vector3(2, 3, 2), Quaternion.identity).name = "cloud1";
		var right = Prefab("cloud2", typeof(colud2));
		right.GetComponent<colud2>().could2 = right;
		GameObject.Instantiate(right, new Vector3(-5, -1, 2), Quaternion.identity).name = "cloud2";

		var eat = Effect("eat");
		var fart = Effect("fart");
		GameObject Food(string name)
		{
			var food = Prefab(name, typeof(BoxCollider), typeof(prefebs));
			food.GetComponent<BoxCollider>().isTrigger = true;
			food.transform.position = new Vector3(0, 6, -2);
			food.transform.rotation = Quaternion.Euler(90, 0, 0);
			food.GetComponent<prefebs>().aniamtion = eat;
			food.GetComponent<prefebs>().fartpartical = fart;
			return food;
		}
		move.badfood = Food("bad food");
		move.pizza = Food("pizza");
		move.bargar = Food("bargar");
		move.chilidog = Food("chili dog");
		move.beanrattrio = Food("bean rattrio");
		move.taco = Food("taco");
		move.BBQribs = Food("BBQ Ribs");
		move.panckes = Food("pancakes");
	}

	static void GameOver()
	{
		Begin(720, 1280);
		var canvas = Make("Canvas", null, typeof(Canvas));
		var menu = Add<menuscript>("menu", null);
		menu.scoretext = Add<Text>("scoretext", canvas);
		menu.hignscore = Add<Text>("hignscore", canvas);
		Make("Interactive Console", null, typeof(InteractiveConsole));
		Make("character", null, typeof(Animation), typeof(MenuAnimation));
	}
}
