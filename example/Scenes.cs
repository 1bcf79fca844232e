using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds the scenes that the scripts load by name. Scene files and art are not
/// part of this project, so each scene is built in code from the scripts, with blank objects where
/// a prefab is only a picture.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["TitlePage"] = () => UI();
		Engine.scenes["menu"] = Menu;
		Engine.scenes["GameACC"] = Game;
	}

	static GameObject Make(string name, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}

	static void Sounds(GameObject go, params string[] clips)
	{
		foreach (string clip in clips)
			go.AddComponent<AudioSource>().clip = clip;
	}

	// A script with the Text, Image or Animator that it shows itself through.
	static T Shown<T, TView>(string name) where T : Component, new() where TView : Component, new()
	{
		GameObject go = Make(name);
		go.AddComponent<TView>();
		return go.AddComponent<T>();
	}

	// The buttons' object: each button calls one of its public methods.
	static void UI()
	{
		GameObject ui = Make("UI");
		Sounds(ui, "confirm", "click");
		ui.AddComponent<UiControllerCS>();
	}

	static void Menu()
	{
		UI();
		Make("MenuControl").AddComponent<CS_MenuControl>();
		Shown<CS_MenuPanel, Animator>("MenuPanel");
		Shown<CS_DialogPanelReset, Animator>("ResetDialog");
		Shown<CS_DialogPanelExit, Animator>("ExitDialog");
		Shown<CS_ShowBestScore1, Text>("BestScore1");
		Shown<CS_ShowBestScore2, Text>("BestScore2");
		Shown<CS_ShowBestScore3, Text>("BestScore3");
		Shown<CS_ShowBestName1, Text>("BestName1");
		Shown<CS_ShowBestName2, Text>("BestName2");
		Shown<CS_ShowBestName3, Text>("BestName3");
		Sprite[] icons = new Sprite[13];
		for (int i = 0; i < icons.Length; i++)
			icons[i] = new Sprite { name = "icon" + i };
		Shown<CS_IconShow1, Image>("BestIcon1").mysprite = icons;
		Shown<CS_IconShow2, Image>("BestIcon2").mysprite = icons;
		Shown<CS_IconShow3, Image>("BestIcon3").mysprite = icons;
	}

	// Worms, big worms and snakes: CS_WormAction is the only script for a carried item.
	static GameObject Crawler(string name, string tag, float direction)
	{
		GameObject go = Engine.Prefab(name);
		go.tag = tag;
		go.AddComponent<CS_WormAction>().pDirection = direction;
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<Collider2D>().radius = 0.2f;
		Sounds(go, "worm1", "worm2", "worm3");
		return go;
	}

	// The view is 10 high and about 17.8 wide, centred on (0, 0).
	static void Game()
	{
		GameObject cam = Make("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();

		GameObject dropping = Engine.Prefab("Dropping");
		GameObject feather = Engine.Prefab("Feather");
		GameObject effect = Engine.Prefab("Effect");

		GameObject magpie = Engine.Prefab("Magpie");
		magpie.tag = "bird";
		magpie.AddComponent<Collider2D>().radius = 0.4f;
		Sounds(magpie, "call");
		CS_Player player = magpie.AddComponent<CS_Player>();
		player.rb = magpie.AddComponent<Rigidbody2D>();
		player.rb.isKinematic = true;
		player.poop = dropping;
		CS_startGameACC start = Make("GameStart").AddComponent<CS_startGameACC>();
		start.magpie = magpie;
		start.msp = Make("MagpieSpawn").transform;

		CS_WormSpawner spawner = Make("Spawner").AddComponent<CS_WormSpawner>();
		for (int row = 1; row <= 5; row++)
		{
			// Five ground rows, the first the highest, at the view's left and right edges.
			typeof(CS_WormSpawner).GetField("LSP" + row).SetValue(spawner, Make("LSP" + row, -8.5f, -0.25f - 0.75f * row).transform);
			typeof(CS_WormSpawner).GetField("RSP" + row).SetValue(spawner, Make("RSP" + row, 8.5f, -0.25f - 0.75f * row).transform);
		}
		spawner.wormLeft = Crawler("Worm", "worm", -1f);
		spawner.wormRight = Crawler("Worm", "worm", 1f);
		spawner.BwormLeft = Crawler("BigWorm", "blackworm", 1f);
		spawner.BwormRight = Crawler("BigWorm", "blackworm", -1f);
		spawner.snakeLeft = Crawler("Snake", "snake", 1f);
		spawner.snakeRight = Crawler("Snake", "snake", -1f);
		spawner.DogA = Engine.Prefab("Dog");
		spawner.DogB = Engine.Prefab("Dog");

		GameObject rock = Engine.Prefab("Rock");
		GameObject rockL = Engine.Prefab("Rock");
		CS_PropelRock propel = rock.AddComponent<CS_PropelRock>();
		propel.magSP = rock.transform;
		propel.feather = feather;
		propel.effect = effect;
		CS_PropelRockL propelL = rockL.AddComponent<CS_PropelRockL>();
		propelL.magSP = rockL.transform;
		propelL.feather = feather;
		propelL.effect = effect;
		spawner.truck = Engine.Prefab("Truck");
		spawner.truckL = Engine.Prefab("Truck");
		foreach (GameObject go in new[] { rock, rockL })
		{
			go.AddComponent<Rigidbody2D>();
			go.AddComponent<Collider2D>().radius = 0.2f;
			Sounds(go, "rock");
		}
		foreach (GameObject go in new[] { spawner.truck, spawner.truckL })
		{
			go.AddComponent<Collider2D>().radius = 1f;
			go.AddComponent<Animator>();
			Sounds(go, "truck", "throw", "boy");
			CS_Truck truck = go.AddComponent<CS_Truck>();
			truck.magSP = go.transform;
			truck.feather = feather;
			truck.effect = effect;
			CS_boy boy = go.AddComponent<CS_boy>();
			boy.rock = go == spawner.truck ? rock : rockL;
			boy.rSp = go.transform;
		}
		// Both trucks drive left from beyond the right edge, on the lowest rows.
		spawner.TSP = Make("TSP", 10f, -4f).transform;
		spawner.TSPL = Make("TSPL", 10f, -3.25f).transform;

		GameObject nest = Make("Nest", 0f, 2.5f);
		nest.tag = "chicks";
		nest.AddComponent<Collider2D>().radius = 0.6f;
		Sounds(nest, "chicks");
		CS_Nest chicks = nest.AddComponent<CS_Nest>();
		chicks.plus2 = Engine.Prefab("Plus2");
		chicks.plus5 = Engine.Prefab("Plus5");
		chicks.stars = Engine.Prefab("Stars");
		chicks.starsSP = Make("StarsPoint", 0f, 3.5f).transform;

		Shown<CS_WDText, Text>("WormsDelivered");
		Shown<CS_PBText, Text>("PoopBonus");
		Shown<CS_SDText, Text>("SnakesDelivered");
		Shown<CS_YourScoreText, Text>("YourScore");
		Sounds(Shown<CS_ShowHighScorePanel, Animator>("HighScorePanel").gameObject, "close", "fanfare");
		GameObject buttons = Make("Buttons");
		Sounds(buttons, "button");
		buttons.AddComponent<CS_MouseClickManager>().poop = dropping;
		GameObject ambient = Make("Ambient");
		Sounds(ambient, "wind", "cerfam", "cowMoo", "crow", "kooka", "sheep");
		ambient.AddComponent<CS_rSndManager>();
		UI();
	}
}
