// The host's part (what Unity's scene files, inspector and Resources folder hold): the wave mode and
// survival mode scenes and the prefabs the scripts load, built in code as blank placeholders with only
// the names, tags, colliders, components and inspector values the game's scripts use. The player
// stands at the origin looking along +z; the enemies come from ahead.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
	static readonly string[] Kinds = { "rifle", "gun", "sniper" };

	/// <summary>Scene 2: six waves of soldiers in five groups, the tank in wave 5 and the drone in wave 6.</summary>
	static void WaveMode()
	{
		WaveController waves = Gameplay(false);
		GameObject player = waves.Player, actionCamera = waves.actionCamera;
		DynamicButtonClick click = Make.Object("DynamicButtonClick").GetComponent<DynamicButtonClick>();

		// Each group's soldiers stand at their own bearing (degrees) and distance, so no one hides another.
		float[][] bearings = { new float[] { 0, -8, 8 }, new float[] { -4, 4, -16, 16, -24 },
			new float[] { 12, -12, 20, -20, 24 }, new float[] { -28, 28, 32 }, new float[] { -32, 36, -36 } };
		float[] distances = { 40, 45, 50, 38, 42 };
		string[] groups = { "WavePoint1", "WavePoint2", "WavePoint3", "WavePoint5", "WavePoint6" };
		GameObject[][] troops = new GameObject[groups.Length][];
		for (int g = 0; g < groups.Length; g++)
		{
			troops[g] = new GameObject[bearings[g].Length];
			for (int i = 0; i < bearings[g].Length; i++)
			{
				troops[g][i] = Troop(groups[g], Kinds[i % 3], i, bearings[g][i], distances[g], player, actionCamera);
			}
		}

		// The tank drives up from the south-west in wave 5, the drone passes over in wave 6.
		Vector3 tankStart = new Vector3(-177, 0, 177);
		GameObject tank = Tank("WavePoint5/TankPivot", tankStart);
		GameObject drone = Drone("WavePoint6/Drone");
		foreach (string group in groups)
		{
			Make.Object(group).SetActive(false);
		}

		waves.wavePoint1 = Make.Object(groups[0]);
		waves.wavePoint2 = Make.Object(groups[1]);
		waves.wavePoint3 = Make.Object(groups[2]);
		waves.wavePoint5 = Make.Object(groups[3]);
		waves.wavePoint6 = Make.Object(groups[4]);
		waves.enemyArrayWave4 = Join(troops[0], troops[1], troops[2]);
		waves.enemyArrayWave5 = Join(troops[0], troops[1], troops[3]);
		waves.enemyArrayWave6 = Join(troops[0], troops[1], troops[2], troops[4]);
		waves.tank = tank;
		waves.tankPivot = tank;
		waves.tankPos = Make.At("TankPosition", tankStart);
		waves.drone = drone;
		waves.Rocket = Resources.Load<GameObject>("Prefab/Rocket");

		// The wave select panel with the scene's wave buttons, the wave complete panel and the banners.
		Panel("SelectWavePanel", click, "menu");
		WaveUnlocking unlocking = Make.Add<WaveUnlocking>("Canvas/SelectWavePanel");
		UnityAction[] starts = { waves.GameplayStartWave1, waves.GameplayStartWave2, waves.GameplayStartWave3,
			waves.GameplayStartWave4, waves.GameplayStartWave5, waves.GameplayStartWave6 };
		unlocking.waveButtons = new Button[starts.Length];
		for (int i = 0; i < starts.Length; i++)
		{
			unlocking.waveButtons[i] = AddButton("Canvas/SelectWavePanel/Wave" + (i + 1), "bttn", starts[i]);
		}
		GameObject select = Make.Object("Canvas/SelectWavePanel");
		GameObject complete = Make.Object("Canvas/WaveCompletePanel", null, typeof(Image));
		complete.SetActive(false);
		Make.Add<Text>("Canvas/WaveCompletePanel/Text").text = "WAVE COMPLETED";
		NewButtons next = Make.Add<NewButtons>("Canvas/WaveCompletePanel");
		next.waveCompletePanel = complete;
		AddButton("Canvas/WaveCompletePanel/NextWave", "bttn", () => { next.NextWave(); select.SetActive(true); });
		WaveCompletePanel panel = Make.Add<WaveCompletePanel>("Canvas/WaveCompletePanel");
		panel.actionCamera = actionCamera;
		panel.WaveComplete = complete;
		panel.wavePoint1 = waves.wavePoint1;
		panel.wavePoint2 = waves.wavePoint2;
		panel.wavePoint3 = waves.wavePoint3;
		panel.wavePoint5 = waves.wavePoint5;
		panel.wavePoint6 = waves.wavePoint6;
		panel.wave4DisabledObjects = panel.wave5DisabledObjects = panel.wave6DisabledObjects = new GameObject[0];
		panel.enemyArrayWave4 = waves.enemyArrayWave4;
		panel.enemyArrayWave5 = waves.enemyArrayWave5;
		panel.enemyArrayWave6 = waves.enemyArrayWave6;
		waves.newWaveObj = Banner("NewWave", "NEXT WAVE UNLOCKED");
		waves.finalWaveObj = Banner("FinalWave", "LAST ENEMY OF THE WAVE MODE");
		waves.WaveCompletePanel = select;
		waves.WCPanel = complete;
		GunHanddle guns = player.GetComponent<GunHanddle>();
		guns.sniper.GetComponent<Sniper>().waveCompletePanel = complete;
		guns.machineGun.GetComponent<MGun>().waveCompletePanel = complete;
		guns.rocketLauncher.GetComponent<RLauncher>().waveCompletePanel = complete;

		// The player dies: the text, then the waiting panel, then the game over panel.
		GameObject waiting = Make.Object("Canvas/WaitingPanel", null, typeof(Image));
		waiting.SetActive(false);
		Make.Add<Text>("Canvas/WaitingPanel/Text").text = "PLEASE WAIT...";
		FailedPanel failed = Make.Add<FailedPanel>("Canvas/DiedText");
		failed.adManager = waves.adManager;
		failed.WFPanel = waiting;
		failed.gameOverPanel = Make.Object("Canvas/GameOverPanel");
	}

	/// <summary>Scene 3: soldiers keep coming from the spawn points; the drone and the tank come later.</summary>
	static void InfinityMode()
	{
		WaveController waves = Gameplay(true);
		waves.Player.GetComponent<Player>().enabled = true;
		waves.wavePoint1 = Make.Object("WavePoint1");
		waves.wavePoint2 = Make.Object("WavePoint2");
		waves.wavePoint3 = Make.Object("WavePoint3");
		waves.wavePoint5 = Make.Object("WavePoint5");
		waves.wavePoint6 = Make.Object("WavePoint6");
		waves.enemyArrayWave4 = waves.enemyArrayWave5 = waves.enemyArrayWave6 = new GameObject[0];
		Make.Add<HideInfBanners>("AdManager").adManager = waves.adManager;

		EnemyGenerator generator = Make.Add<EnemyGenerator>("EnemyGenerator");
		generator.soldiers = new GameObject[] { Resources.Load<GameObject>("Prefab/Soldier_rifle"), Resources.Load<GameObject>("Prefab/Soldier_gun") };
		float[] spawns = { -20, -7, 7, 20 };
		generator.spawnPoints = new Transform[spawns.Length];
		for (int i = 0; i < spawns.Length; i++)
		{
			generator.spawnPoints[i] = Make.At("SpawnPoints/Spawn" + (i + 1), Ahead(spawns[i], 40)).transform;
			generator.spawnPoints[i].rotation = Quaternion.LookRotation(-Ahead(spawns[i], 40));
		}
		// A barrel stands in the line of fire of the first spawn point.
		Make.At("Barrel", Ahead(spawns[0], 37), "Drum", typeof(CapsuleCollider), typeof(Explodable))
			.GetComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
		float[] packs = { -30, -14, -3, 3, 14, 30 };
		for (int i = 0; i < packs.Length; i++)
		{
			Make.At("HealthPositions/Position" + (i + 1), Ahead(packs[i], 20) + Vector3.up);
		}

		GameObject drone = Drone("Drone");
		GameObject tank = Tank("TankPivot", new Vector3(0, 0, 250));
		tank.transform.rotation = Quaternion.Euler(0, 180, 0);
		drone.SetActive(false);
		tank.SetActive(false);
		generator.nextGroups = new GameObject[] { drone, tank };
		waves.tank = waves.tankPivot = tank;
		waves.drone = drone;

		FailedPanel1 failed = Make.Add<FailedPanel1>("Canvas/DiedText");
		failed.adManager = waves.adManager;
		failed.gameOverPanel = Make.Object("Canvas/GameOverPanel");
		failed.restart = Make.Object("Canvas/GameOverPanel/restart");
		failed.menu = Make.Object("Canvas/GameOverPanel/menu");
	}

	/// <summary>What both modes share: the HUD and screens, the player with the three weapons, the action camera.</summary>
	static WaveController Gameplay(bool infinity)
	{
		Make.Begin();
		SimpleGoogleAdmobScript ads = Make.Add<SimpleGoogleAdmobScript>("AdManager");
		Make.Add<AudioSource>("Audio1").clip = Sound("click", 0.2f);
		Make.Object("Developer", null, typeof(Developer));
		DynamicButtonClick click = Make.Add<DynamicButtonClick>("DynamicButtonClick");
		click.adManager = ads;

		Panel("HudPanel", click, "pause");
		Make.Object("Canvas/HudPanel").SetActive(true);
		Make.Add<Image>("Canvas/HudPanel/HealthBar");
		Holder("CurrencyTextHolder", "CurrencyText", "0");
		Holder("ScoreTextHolder", "ScoreText", "0");
		Text ammo = Holder("BulletTextHolder", "Text", "6");
		AddButton("Canvas/HudPanel/FireButton", "bttn", click.Shoot);
		EventTrigger trigger = Make.Add<EventTrigger>("Canvas/HudPanel/FireButton");
		trigger.pointerDown.AddListener(click.OnPointerDown);
		trigger.pointerUp.AddListener(click.OnPointerUp);
		AddButton("Canvas/HudPanel/ZoomButton", "bttn", click.Zoom);
		AddButton("Canvas/HudPanel/WeaponSwapButton", "bttn", click.WeaponSwitch);
		AddButton("Canvas/HudPanel/PositionSwapButton", "bttn", click.PositionSwap);
		Make.Add<Text>("Canvas/HudPanel/WeaponInfo").text = "SWAP WEAPONS: MACHINE GUN AND ROCKET LAUNCHER";
		Make.Add<Text>("Canvas/HudPanel/DroneInfo").text = "WATCH OUT FOR THE DRONE";
		Make.Object("Canvas/HudPanel/WeaponInfo").SetActive(false);
		Make.Object("Canvas/HudPanel/DroneInfo").SetActive(false);
		Make.Object("Canvas/Scope", null, typeof(Image)).SetActive(false);
		Make.Object("Canvas/Dot", null, typeof(Image));
		Make.Add<Text>("Canvas/DiedText").text = "YOU ARE DEAD";
		Make.Object("Canvas/DiedText").SetActive(false);
		Panel("PausedPanel", click, "resume", "restart", "menu");
		Panel("GameOverPanel", click, "restart", "menu");
		Make.Add<Text>("Canvas/GameOverPanel/Text").text = "GAME OVER";
		Totals("GameOverPanel", typeof(CoinScore1));
		Panel("GameCompletedPanel", click, "menu");
		Make.Add<Image>("Canvas/GameCompletedPanel/TextHolder");
		Make.Add<Text>("Canvas/GameCompletedPanel/TextHolder/Text");
		Totals("GameCompletedPanel", typeof(CoinScore1));
		Panel("LoadingPanel", click);
		Make.Add<Image>("Canvas/LoadingPanel/LoadingImage").fillAmount = 0f;

		// The player: the cover positions for Player, the wave positions for PlayerPosition.
		GameObject player = Make.Object("Player", "Player", typeof(BoxCollider), typeof(FPSController), typeof(PlayerPosition), typeof(Player), typeof(GunHanddle));
		Box(player, new Vector3(0, 0.8f, 0), new Vector3(2, 1.6f, 2));
		GameObject camera = Make.Object("Player/FPSCamera", "MainCamera", typeof(Camera), typeof(AudioListener));
		camera.transform.localPosition = new Vector3(0, 1.7f, 0);
		Clips("Player/FPSCamera", "CamAnimation");
		Transform[] positions = { Make.At("PlayerPositions/Position1", Vector3.zero).transform,
			Make.At("PlayerPositions/Position2", new Vector3(5, 0, 0)).transform, Make.At("PlayerPositions/Position3", new Vector3(-5, 0, 0)).transform };
		player.GetComponent<PlayerPosition>().positions = new GameObject[] { positions[0].gameObject, positions[1].gameObject, positions[2].gameObject };
		player.GetComponent<Player>().Positions = new GameObject[] { positions[0].gameObject,
			Make.At("CoverPositions/Cover1", new Vector3(4, 0, -4)), Make.At("CoverPositions/Cover2", new Vector3(-4, 0, -4)) };
		player.GetComponent<Player>().enabled = false;

		GameObject actionCamera = Make.Object("ActionCamera", null, typeof(Camera), typeof(AS_ActionCamera));
		Make.Add<AP_BulletFollowPreset>("ActionCamera").ActionCam = actionCamera.GetComponent<AS_ActionCamera>();
		actionCamera.SetActive(false);

		// The weapons: each with its game script and the kit Gun that F fires.
		GameObject blood = Resources.Load<GameObject>("Prefab/BloodSplatter1");
		Sniper sniper = Weapon<Sniper>("Player/Sniper 40A3", "Prefab/KitBullet", 5, "Fire", "Reload");
		sniper.impact = blood;
		sniper.fireRate = 1f;
		sniper.fireClip = Sound("sniper shot", 0.8f);
		sniper.remainingBullets = ammo;
		sniper.adManager = ads;
		sniper.mCamera = camera.GetComponent<Camera>();
		sniper.HUDPanel = Make.Object("Canvas/HudPanel");
		sniper.bulletPrefab = Resources.Load<GameObject>("Prefab/KitBullet");
		sniper.FirePos = Make.Object("Player/Sniper 40A3/FirePos");
		MGun machineGun = Weapon<MGun>("Player/MachineGun", "Prefab/KitBullet", 100, "Shoot");
		machineGun.impact = blood;
		machineGun.fireRate = 0.1f;
		machineGun.fireClip = Sound("machine gun shot", 0.1f);
		machineGun.remainingBullets = ammo;
		machineGun.adManager = ads;
		RLauncher launcher = Weapon<RLauncher>("Player/RocketLauncher", "Prefab/KitRocket", 15, "Shoot");
		launcher.impact = Resources.Load<GameObject>("Prefab/Explosion");
		launcher.fireRate = 1f;
		launcher.fireClip = Sound("rocket launch", 1f);
		launcher.remainingBullets = ammo;
		launcher.adManager = ads;
		machineGun.rocketLauncher = launcher.gameObject;
		launcher.machineGun = machineGun.gameObject;
		machineGun.gameObject.SetActive(false);
		launcher.gameObject.SetActive(false);
		GunHanddle guns = player.GetComponent<GunHanddle>();
		guns.sniper = click.snp = sniper.gameObject;
		guns.machineGun = click.mGun = machineGun.gameObject;
		guns.rocketLauncher = click.rLauncher = launcher.gameObject;

		WaveController waves = Make.Add<WaveController>("WaveController");
		waves.InfinityMode = infinity;
		waves.Player = player;
		waves.adManager = ads;
		waves.actionCamera = actionCamera;
		waves.SniperGun = sniper.gameObject;
		waves.rifle = machineGun.gameObject;
		waves.RLauncher = launcher.gameObject;
		waves.pos1 = positions[0];
		waves.pos2 = positions[1];
		waves.pos3 = positions[2];
		waves.diedObj = Make.Object("Canvas/DiedText");
		waves.completedObj = Make.Object("Canvas/GameCompletedPanel");
		waves.wave4DisabledObjects = waves.wave5DisabledObjects = waves.wave6DisabledObjects = new GameObject[0];
		return waves;
	}

	/// <summary>A wave-mode soldier of a group: body box, a sphere above it, the head bone, walking 4 units toward the player.</summary>
	static GameObject Troop(string group, string kind, int index, float bearing, float distance, GameObject player, GameObject actionCamera)
	{
		// Each soldier is made on its own path and then renamed.
		string path = group + "/" + kind + index;
		GameObject troop = Make.At(path, Ahead(bearing, distance), "Enemy", typeof(BoxCollider), typeof(SphereCollider),
			typeof(AudioSource), typeof(iMove), typeof(Test), typeof(Hit_Body), typeof(WaveReset));
		troop.transform.rotation = Quaternion.LookRotation(-troop.transform.position);
		Clips(path, "Run", "Idle", "Fire_standing", "Fire_squat", "Point", "MG_OneHand_shooting_Squat", "Daying_on_belt", "MG_Die_on_belt", "Die");
		troop.GetComponent<iMove>().wayPoints = new Transform[] { Make.At("WayPoints/" + path, Ahead(bearing, distance - 4)).transform };
		// It fires back only once hit.
		Test test = Armed(troop, path, "Die");
		test.player = player;
		test.enabled = false;
		Hit_Body body = troop.GetComponent<Hit_Body>();
		body.actionCamera = actionCamera;
		body.player = player;
		body.playPlayerSound = Sound("kill", 0.5f);
		body.ParticleHit = Resources.Load<GameObject>("Prefab/BloodSplatter1");

		// The head bone takes the sniper's head shots; the neck bone marks the sphere for aiming.
		string head = "Bip01 Head" + (kind == "rifle" ? "" : kind == "gun" ? "1" : "2");
		GameObject bone = Make.Object(path + "/" + head, "Head", typeof(SphereCollider), typeof(Hit_Head));
		bone.transform.localPosition = new Vector3(0, 2.5f, 0);
		bone.GetComponent<SphereCollider>().radius = 0.2f;
		bone.GetComponent<Hit_Head>().RootObject = troop;
		Make.Object(path + "/Bip01 Neck").transform.localPosition = new Vector3(0, 2.05f, 0);
		// A group's second soldier of a kind is named as Unity names a copy.
		troop.name = "Marine_Troop_" + kind + (index < 3 ? "" : " (1)");
		return troop;
	}

	/// <summary>The tank at its start, with the turret's firing position.</summary>
	static GameObject Tank(string path, Vector3 position)
	{
		GameObject tank = Make.At(path, position, "Tank", typeof(BoxCollider), typeof(Tank), typeof(Hit_Normal1));
		Box(tank, new Vector3(0, 1.5f, 0), new Vector3(4, 3, 6));
		Make.Object(path + "/Tiger/Turret/FiringPosition").transform.localPosition = new Vector3(0, 2.5f, 4);
		return tank;
	}

	/// <summary>The drone at its start above the field, flying west, with its firing position.</summary>
	static GameObject Drone(string path)
	{
		GameObject drone = Make.At(path, new Vector3(370.9818f, 46.32749f, 19.6437f), "Drone", typeof(BoxCollider), typeof(Drone), typeof(Hit_Normal1));
		drone.transform.rotation = Quaternion.Euler(0, 270, 0);
		Box(drone, Vector3.zero, new Vector3(3, 1, 3));
		Make.Object(path + "/Drone/FiringPosition").transform.localPosition = new Vector3(0, -1, 2);
		return drone;
	}

	/// <summary>A weapon of the player: its game script, the kit Gun with its bullet, animation clips and a sound source.</summary>
	static T Weapon<T>(string path, string bullet, int rounds, params string[] clips) where T : MonoBehaviour
	{
		Gun gun = Make.Add<Gun>(path);
		gun.Bullets = Resources.Load<GameObject>(bullet);
		gun.AmmoIn = rounds;
		gun.Clip = 1000;
		Make.Add<AudioSource>(path);
		Clips(path, clips);
		return Make.Add<T>(path);
	}

	/// <summary>A new-wave banner that FadeOut fades away.</summary>
	static GameObject Banner(string name, string text)
	{
		GameObject banner = Make.Object("Canvas/" + name, null, typeof(Image), typeof(FadeOut));
		Make.Add<Text>("Canvas/" + name + "/Text").text = text;
		banner.SetActive(false);
		return banner;
	}

	/// <summary>A HUD holder image with its text.</summary>
	static Text Holder(string holder, string child, string text)
	{
		Make.Add<Image>("Canvas/HudPanel/" + holder);
		Text t = Make.Add<Text>("Canvas/HudPanel/" + holder + "/" + child);
		t.text = text;
		return t;
	}

	static Animation Clips(string path, params string[] names)
	{
		Animation animation = Make.Add<Animation>(path);
		foreach (string name in names)
		{
			WrapMode wrap = name == "Run" || name == "Idle" ? WrapMode.Loop : WrapMode.Once;
			animation.AddClip(new AnimationClip { name = name, length = name == "Reload" ? 1.5f : 0.8f, wrapMode = wrap }, name);
		}
		return animation;
	}

	static AudioClip Sound(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}

	static void Box(GameObject obj, Vector3 center, Vector3 size)
	{
		obj.GetComponent<BoxCollider>().center = center;
		obj.GetComponent<BoxCollider>().size = size;
	}

	/// <summary>The ground point at a bearing (degrees from +z toward +x) and distance from the origin.</summary>
	static Vector3 Ahead(float bearing, float distance)
	{
		float a = bearing * Mathf.Deg2Rad;
		return new Vector3(distance * Mathf.Sin(a), 0, distance * Mathf.Cos(a));
	}

	static GameObject[] Join(params GameObject[][] parts)
	{
		System.Collections.Generic.List<GameObject> all = new System.Collections.Generic.List<GameObject>();
		foreach (GameObject[] part in parts)
		{
			all.AddRange(part);
		}
		return all.ToArray();
	}

	/// <summary>The prefabs and materials Resources.Load asks for, and the ones the scenes hand to scripts.</summary>
	static void Prefabs()
	{
		foreach (string name in new[] { "Explosion", "BloodSplatter1", "large flames" })
		{
			Host.BuildAsset("Prefab/" + name, () => { Make.Begin(); return Make.Object(name); });
		}
		Host.BuildAsset("Prefab/HealthPack", () =>
		{
			Make.Begin();
			return Make.Object("HealthPack", "HealthPack", typeof(BoxCollider), typeof(HealthPack), typeof(Hit_Normal1));
		});
		// The soldiers' bullets and the tank's and drone's rockets fly by force toward the player.
		Host.BuildAsset("Bullet", () => Shot("Bullet", "Bullet", typeof(SphereCollider)));
		Host.BuildAsset("Prefab/Rocket", () => Shot("Rocket", "Rocket", typeof(CapsuleCollider), typeof(BazookaRocketOnHit)));
		// The kit Gun's bullets (the rocket launcher's is a rocket to the hit scripts).
		Host.BuildAsset("Prefab/KitBullet", () => { Make.Begin(); return Make.Object("KitBullet", null, typeof(AS_Bullet)); });
		Host.BuildAsset("Prefab/KitRocket", () =>
		{
			Make.Begin();
			GameObject rocket = Make.Object("KitRocket", "BazookaRocket", typeof(AS_Bullet), typeof(SphereCollider), typeof(Rigidbody));
			rocket.GetComponent<SphereCollider>().radius = 0.2f;
			rocket.GetComponent<Rigidbody>().useGravity = false;
			return rocket;
		});
		Host.BuildAsset("Prefab/Terrain", () =>
		{
			Make.Begin();
			foreach (string tile in new[] { "mountain_tile", "grass_tile", "grass_tile 1" })
			{
				Make.Object("Terrain/" + tile, null, typeof(MeshRenderer));
			}
			return Make.Object("Terrain");
		});
		foreach (string level in ColorList.levelNames)
		{
			Host.RegisterResource(MaterialList.TERRAIN_MATERIAL_PATH + level, new Material { name = level });
		}
		foreach (string kind in new[] { "rifle", "gun" })
		{
			Host.BuildAsset("Prefab/Soldier_" + kind, () => SurvivalTroop("Marine_Troop_" + kind));
		}
	}

	static GameObject Shot(string name, string tag, params System.Type[] parts)
	{
		Make.Begin();
		GameObject shot = Make.Object(name, tag, typeof(Rigidbody), typeof(BulletScript), typeof(TrailRenderer));
		shot.GetComponent<Rigidbody>().useGravity = false;
		foreach (System.Type part in parts)
		{
			shot.AddComponent(part);
		}
		if (shot.GetComponent<SphereCollider>() != null)
		{
			shot.GetComponent<SphereCollider>().radius = 0.05f;
		}
		else
		{
			shot.GetComponent<CapsuleCollider>().direction = 2;
			shot.GetComponent<CapsuleCollider>().radius = 0.2f;
		}
		return shot;
	}

	/// <summary>A survival soldier that the EnemyGenerator brings: two hits kill it, it fires at the player at once.</summary>
	static GameObject SurvivalTroop(string name)
	{
		Make.Begin();
		GameObject troop = Make.Object(name, "Soldier", typeof(BoxCollider), typeof(SphereCollider), typeof(AudioSource),
			typeof(Soldier), typeof(Test), typeof(Hit_Normal));
		Clips(name, "Idle", "Daying_on_belt", "Daying_on_back");
		Armed(troop, name, "Daying_on_belt");
		return troop;
	}

	/// <summary>A soldier's body box, the sphere above it, and its gun (Test) firing the "Bullet" prefab.</summary>
	static Test Armed(GameObject troop, string path, string death)
	{
		Box(troop, new Vector3(0, 0.9f, 0), new Vector3(0.8f, 1.8f, 0.8f));
		troop.GetComponent<SphereCollider>().center = new Vector3(0, 2.05f, 0);
		troop.GetComponent<SphereCollider>().radius = 0.25f;
		Test test = troop.GetComponent<Test>();
		test.bullet = Resources.Load<GameObject>("Bullet");
		test.bulletPosition = Make.Object(path + "/FirePoint").transform;
		test.bulletPosition.localPosition = new Vector3(0, 1.5f, 1);
		test.fireRate = 3;
		test.accuracy = 1;
		test.fire_sound = Sound("enemy shot", 0.3f);
		test.deathAnim = death;
		return test;
	}
}
