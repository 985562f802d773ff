// The scene "Runner" (the game itself), its world: managers, player, camera, level data, road, scenery, coins,
// power-ups, traffic, sound and ads. The screens are in RunnerScreens.cs. The player starts at z -70, where the
// shown distance (z + 70) is 0, and the first vehicle (z 70) is 140 ahead. Lanes: x -4.5 / 0 / 4.5 (the player's
// start x 0 and _HorizontalRangeToShift 4.5 meet the coins' and power-ups' x); the road's top is y 0, so the
// player's box (y 0..3.84 at its run height 1.92) holds coins (y 1) and low power-ups (y 2), not raised ones (y 4).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GreedyGame.Runtime.Common;
using M = Make;

public static partial class RunnerScene
{
	static readonly string[] AdSlots = { "Truck", "Cafeteria", "BuildingArch", "Briberix", "SignBoards", "BusStop",
		"PowerUpAuto", "PowerUpScooter", "PowerUpCar", "TalletoBuilding", "TalletoSmallBuilding" };

	static GameObject Shape(string name, Transform parent, Vector3 pos, Material mat = null)
	{
		GameObject go = M.Obj(name, parent, typeof(MeshRenderer));
		go.transform.localPosition = pos;
		go.GetComponent<MeshRenderer>().sharedMaterial = mat ?? M.Mat(name);
		return go;
	}

	static T With<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	static AudioClip[] Clips(params string[] names) { return names.Select(M.Clip).ToArray(); }

	static Rigidbody Kinematic(GameObject go)
	{
		Rigidbody r = With<Rigidbody>(go);
		r.useGravity = false;
		r.isKinematic = true;
		return r;
	}

	public static void Build()
	{
		GameManager gm = M.Add<GameManager>("GameManager");
		With<GarbageCollectorScript>(gm.gameObject);
		Material[] ad = AdSlots.Select(M.Mat).ToArray();

		// The player: body, box, models (the human's Animator plays every state), shield, magnet glow.
		GameObject player = M.Obj("Player", null, typeof(Rigidbody), typeof(AudioSource));
		Transform pt = player.transform;
		pt.position = new Vector3(0, 1.92f, -70);
		M.Box(player, Vector3.zero, new Vector3(2, 3.84f, 2));
		PlayerController pc = With<PlayerController>(player);
		CollisionManager cm = With<CollisionManager>(player);
		With<SuperHeroPowerUpHandler>(player);
		pc._PlayerMovementValues = new PlayerMovementValues { _PlayerSpeed = 0.36f, _JumpHeight = 8, _HorizontalRangeToShift = 4.5f };
		M.Set(pc, "mfCountdownValue", 4f);
		GameObject[] models = new GameObject[4];
		Material[] bodyMats = new Material[8];
		string[] modelNames = { "Human", "Car", "Scooter", "Auto" };
		for (int i = 0; i < 4; i++)
		{
			models[i] = M.Obj(modelNames[i], pt, typeof(Animator));
			models[i].SetActive(i == 0);
			bodyMats[2 * i] = M.Mat(modelNames[i] + "Body");
			bodyMats[2 * i + 1] = M.Mat(modelNames[i] + "Blink");
		}
		Renderer Body(int model, string name) { return Shape(name, models[model].transform, Vector3.zero, bodyMats[2 * model]).GetComponent<Renderer>(); }
		pc._PlayerFBX = cm._Human = models[0];
		cm._Car = models[1];
		cm._Scooter = models[2];
		cm._Auto = models[3];
		pc._PlayerRenderer = Body(0, "Body");
		pc._CarRenderer0 = Body(1, "Body0");
		pc._CarRenderer1 = Body(1, "Body1");
		pc._CarRenderer2 = Body(1, "Body2");
		pc._scooterRenderer = Body(2, "Body");
		pc._autoRenderer = Body(3, "Body");
		pc._playerBodyMat = pc._NormalMaterial = bodyMats[0];
		pc._heroBodyMat = pc._GodModeMaterial = bodyMats[1];
		pc.carMat0 = bodyMats[2];
		pc.carMat1 = bodyMats[3];
		pc.scooterMat0 = bodyMats[4];
		pc.scooterMat1 = bodyMats[5];
		pc.autoMat0 = bodyMats[6];
		pc.autoMat1 = bodyMats[7];
		pc.ShieldMaterial = Shape("Shield", pt, Vector3.zero);
		OffsetAnimation shine = With<OffsetAnimation>(pc.ShieldMaterial);
		shine.Axis = eTileAxis.XY;
		shine._PingPong = true;
		pc.MagnetMaterial = Shape("MagnetGlow", pt, Vector3.zero);
		With<TilingAnimation>(pc.MagnetMaterial)._YTilling = true;
		pc._ShadowObject = Shape("Shadow", null, new Vector3(0, 0.05f, -70)).transform;
		pc._CountDownText = M.Text("CountDownText", null, "3");
		pc._CountDownText.gameObject.SetActive(false);

		// The near-miss trigger: a box beside the player on each side at vehicle height (no coin, power-up or
		// player box reaches into it); its own kinematic body keeps its messages to itself.
		GameObject near = M.Obj("Closecall", pt);
		near.transform.localPosition = new Vector3(0, 1.08f, 0);
		Kinematic(near);
		With<Closecall>(near);
		M.Box(near, new Vector3(-3.6f, 0, 0), new Vector3(4, 1, 4), true);
		M.Box(near, new Vector3(3.6f, 0, 0), new Vector3(4, 1, 4), true);

		// The magnet trigger: every lane from the player to 20 ahead (the player moves it).
		GameObject magnet = M.Obj("MagnetTrigger");
		magnet.transform.position = new Vector3(0, 2, -60);
		Kinematic(magnet);
		cm._MagnetTrigger = M.Box(magnet, Vector3.zero, new Vector3(14, 6, 20), true);
		pc._MagnetTriggerGO = magnet;
		gm._Magnet = With<Magnet>(magnet);

		// The camera, behind and above the player, with the two image effects; rain and sky go with it.
		GameObject cam = M.Obj("Main Camera", null, typeof(Camera), typeof(AudioSource));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 6, -95);
		cam.transform.eulerAngles = new Vector3(10, 0, 0);
		pc._CameraObject = cam.transform;
		ColorCorrectionEffect cc = With<ColorCorrectionEffect>(cam);
		cc.shader = Shader.Find("Hidden/Color Correction Effect");
		cc.textureRamp = M.Tex("ColorRamp");
		FXMakerGrayscaleEffect gray = With<FXMakerGrayscaleEffect>(cam);
		gray.shader = Shader.Find("Hidden/Grayscale Effect");
		gray.textureRamp = M.Tex("GrayscaleRamp");
		RainRandomisationScript weather = M.Add<RainRandomisationScript>("Weather", cam.transform);
		weather._CloudMat = M.Mat("Clouds");
		weather._CloudTexture = new Texture[] { weather._CloudMat.mainTexture, M.Tex("RainClouds") };
		GameObject sky = Shape("Sky", cam.transform, new Vector3(0, 20, 300), weather._CloudMat);
		With<OffsetAnimation>(sky)._Speed = 0.02f;
		weather._RainEffect = M.Obj("Rain", cam.transform);
		With<ActiveSelf>(weather._RainEffect);
		OffsetAnimation drops = With<OffsetAnimation>(Shape("Drops", weather._RainEffect.transform, new Vector3(0, 0, 10)));
		drops.Axis = eTileAxis.Y;
		drops._Speed = 2;
		With<DestroySelf>(Shape("Splash", weather._RainEffect.transform, new Vector3(0, -5, 10)));
		With<AutoDestruct1>(Shape("StartSmoke", null, new Vector3(0, 1, -60))).duration = 3;

		// Sound: the music plays on the camera's source, the player's sounds on the player's, the menu's on its own.
		AudioHandler audio = M.Add<AudioHandler>("AudioHandler");
		audio.MainCameraAudioSource = cam.GetComponent<AudioSource>();
		audio.MainCameraAudioSource.loop = true;
		audio.PlayerAudioSource = player.GetComponent<AudioSource>();
		audio.UIAudioSource = With<AudioSource>(audio.gameObject);
		audio._AudiuoClip = Clips("MenuMusic", "GameMusic");
		audio._PLayerAudioClip = Clips("Crash", "ReachOnTime", "CountDown", "Cheer1", "Cheer2", "Cheer3", "Cheer4", "Cheer5", "Cheer6");
		audio._UIAudioClip = Clips("ButtonClick", "CoinCollect", "CoinGlimpse");
		gm._AudioHandler = audio;
		MusicPlayer music = M.Add<MusicPlayer>("MusicBox");
		With<AudioSource>(music.gameObject).loop = true;
		music._BGMusicArray = Clips("MenuMusic", "GameMusic");
		SFXPlayer sfx = M.Add<SFXPlayer>("SoundFXBox");
		With<AudioSource>(sfx.gameObject);
		sfx._SFXArray = Clips("ButtonClick", "CoinCollect", "Crash", "Cheer1");
		M.Add<RawImage>("RawImage");

		// The ads: eleven materials, each shown by a scenery, vehicle or power-up renderer below.
		GreedyGameHandler ads = M.Add<GreedyGameHandler>("GreedyGameHandler");
		GreedyGamesMaterialHandler[] slots = new GreedyGamesMaterialHandler[11];
		for (int i = 0; i < 11; i++)
		{
			slots[i] = M.Add<GreedyGamesMaterialHandler>("Ad" + AdSlots[i], ads.transform);
			slots[i]._MatObj = ad[i];
			slots[i]._strUnitId = "unit-" + (1437 + i);
		}
		M.Set(ads, "_arrGreedyObjects", slots);

		// The road: four sections of 260 from z 0, each with the PathEnd trigger across its far end; the start line's
		// ground before them.
		PathPoolManager paths = M.Add<PathPoolManager>("PathPoolManager");
		Material roadMat = M.Mat("Road");
		M.Box(Shape("StartGround", null, Vector3.zero, roadMat), new Vector3(0, -0.5f, -50), new Vector3(16, 1, 100));
		for (int i = 0; i < 4; i++)
		{
			GameObject road = Shape("Road" + i, null, new Vector3(0, 0, 260 * i), roadMat);
			M.Box(road, new Vector3(0, -0.5f, 130), new Vector3(16, 1, 260));
			GameObject end = M.Obj("PathEnd", road.transform);
			end.transform.localPosition = new Vector3(0, 0, 260);
			end.tag = "PathEnd";
			M.Box(end, new Vector3(0, 2, 0), new Vector3(16, 6, 2), true);
			paths._Paths.Add(road.transform);
		}

		// The scenery tiles (260 long, from their z on; the level-end one has the finish wall just inside): buildings wearing the ads, a tree facing the camera.
		EnvirornmentHandler envi = M.Add<EnvirornmentHandler>("EnvirornmentHandler");
		GameObject Tile(string name, int a, int b)
		{
			GameObject tile = M.Prefab(M.Obj(name));
			Shape("BuildingLeft", tile.transform, new Vector3(-14, 5, 60), ad[a]);
			Shape("BuildingRight", tile.transform, new Vector3(14, 5, 190), ad[b]);
			With<BillBoard>(Shape("Tree", tile.transform, new Vector3(-10, 3, 130)));
			return tile;
		}
		int[][] tileAds = { new[] { 1, 2 }, new[] { 3, 4 }, new[] { 5, 9 }, new[] { 10, 1 } };
		for (int i = 0; i < 4; i++) envi.EnvirornmentSet.Add(Tile("Envi" + i, tileAds[i][0], tileAds[i][1]).transform);
		GameObject finish = Tile("EnviLevelEnd", 4, 9);
		GameObject wall = Shape("FinishWall", finish.transform, new Vector3(0, 0, 10));
		wall.tag = "End";
		M.Box(wall, new Vector3(0, 4, 0), new Vector3(16, 8, 4));
		envi._LevelEndEnvi = finish.transform;

		// The level length and its finish trigger (LevelEdit puts it at the level's length).
		LevelEdit edit = M.Add<LevelEdit>("LevelEdit");
		GameObject endTrigger = M.Prefab(M.Obj("EndTrigger"));
		endTrigger.tag = "End";
		M.Box(endTrigger, new Vector3(0, 2, 0), new Vector3(16, 6, 2), true);
		edit._EndTrigger = endTrigger.transform;

		// Traffic: vehicle prefabs (root at road level), the levels' vehicle types, the spawner.
		Transform Vehicle(string name, float height, Material mat, float turn = 0)
		{
			GameObject v = M.Prefab(Shape(name, null, Vector3.zero, mat));
			v.tag = "Obstacles";
			v.transform.eulerAngles = new Vector3(0, turn, 0);
			M.Box(v, new Vector3(0, height / 2, 0), new Vector3(3, height, 6));
			With<VehiclesHandler>(v);
			return v.transform;
		}
		Transform[] vehicles = { Vehicle("Taxi", 2.8f, null), Vehicle("Bus", 3.5f, null, 180), Vehicle("Truck", 3.5f, ad[0]) };
		ObstacleManager obstacles = M.Add<ObstacleManager>("ObstacleManager");
		LevelManager levels = M.Add<LevelManager>("LevelManager");
		for (int i = 0; i < 16; i++)
		{
			levels._Levels.Add(new Levels { _LevelTime = 10 + 3 * i, _VehTypesList = new List<LevelEditor> {
				new LevelEditor { _Vehicle = vehicles[0], _iCount = 1 + i % 3, _fSpeed = i < 5 ? 0 : 10 },
				new LevelEditor { _Vehicle = vehicles[1], _iCount = 1, _fSpeed = i < 10 ? 0 : 15 },
				new LevelEditor { _Vehicle = vehicles[2], _iCount = 1 + i / 8, _fSpeed = i < 3 ? 0 : 5 } } });
		}
		Level_0 spawner = M.Add<Level_0>("Level_0");
		spawner.transform.position = new Vector3(4.5f, 0, 0);
		spawner._Level = 2;
		spawner._ObstacleManager = obstacles;
		spawner._VehToBeUsed = vehicles;
		spawner._FreqOfGenerarion = new float[] { 3600, 4800, 6000 };

		// Coins (a quad facing the camera) and power-ups (tagged root with a trigger, a glow child).
		CoinsGenerator coins = M.Add<CoinsGenerator>("CoinsGenerator");
		GameObject coin = M.Prefab(Shape("Coin", null, Vector3.zero));
		coin.tag = "Coins";
		M.Box(coin, Vector3.zero, Vector3.one, true);
		coins._CoinQuad = coin;
		PowerUpGenerator powerUps = M.Add<PowerUpGenerator>("PowerUpGenerator");
		string[][] kinds = { new[] { "Magnet", "MagnetPowerUp" }, new[] { "Radio", "RadioTransistesPowerUp" },
			new[] { "SuperHero", "SuperHeroPowerUp" }, new[] { "Car", "CarPowerUp" }, new[] { "Scooter", "ScooterPowerUp" },
			new[] { "Auto", "AutoRickshawPowerUp" } };
		for (int i = 0; i < 6; i++)
		{
			GameObject p = M.Prefab(Shape("D_" + kinds[i][0] + " powerup_01", null, Vector3.zero, i < 3 ? null : ad[11 - i]));
			p.tag = kinds[i][1];
			M.Box(p, Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f), true);
			Shape("Glow", p.transform, Vector3.zero);
			powerUps._PowerUpList.Add(p.transform);
		}

		ScoresHandler scores = M.Add<ScoresHandler>("ScoresHandler");
		scores._powerUpTimerValues = new[] { 300, 400, 500, 600, 700, 800, 900 };

		gm._PlayerController = pc;
		gm._CollisionManager = cm;
		gm._PathPoolManager = paths;
		gm._EnvirornmentHandler = envi;
		gm._ObstacleManager = obstacles;
		gm._CoinsGenerator = coins;
		gm._PowerUpGenerator = powerUps;
		gm._ScoreHandler = scores;
		gm._LevelManager = levels;
		gm._LevelEdit = edit;
		BuildScreens(gm);
	}
}
