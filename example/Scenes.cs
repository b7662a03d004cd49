/*
 * Each helper creates GameObjects, which join Host's scene as soon as they are made, adds
 * components and fills public fields, so the scripts wake on the next Host.Step. Prefabs made
 * through Host.Prefab stay out of the scene until cloned. RunScene wires the player, its shot
 * prefab and the obstacle sets together and returns the main pieces in a Run for the caller to
 * drive.
 */
using System.Linq;
using UnityEngine;

// Builds the objects that a scene of the game would hold for the scripts that run, with their
// public fields set as the Inspector would. The example and the tests both use it.
public static class Scenes
{
	/// <summary>
	/// With no name the object takes the type's name, so Add&lt;Game&gt;() gives an object named
	/// "Game" that GameObject.Find can reach.
	/// </summary>
	public static T Add<T>(string name = null) where T : Component, new()
	{
		return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
	}

	public static GameObject[] Objects(string name, int count)
	{
		// The index is appended to each name: Objects("UI_", 5) gives five separate objects, UI_0
		// to UI_4.
		return Enumerable.Range(0, count).Select(i => new GameObject(name + i)).ToArray();
	}

	public static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	// A prefab with a tag and a collider, as the pickups, obstacles and shots have.
	public static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject prefab = Host.Prefab(name);
		prefab.tag = tag;
		// This SphereCollider is what Host.Contact picks as the hitbox; an object with no enabled
		// collider has its contacts dropped.
		prefab.AddComponent<SphereCollider>();
		return prefab;
	}

	// The first launch's Data_First with the arrays of a new install.
	public static Data_First FirstRun()
	{
		Data_First data = Add<Data_First>();
		data.SKIN_HAVE = new bool[10];
		// Levels start at 1 for all 10 skins and 7 weapons, while the owned and cleared flags
		// start false.
		data.SKIN_LV = Enumerable.Repeat(1, 10).ToArray();
		data.WEAPON_HAVE = new bool[7];
		data.WEAPON_LV = Enumerable.Repeat(1, 7).ToArray();
		data.STAGE_CLEAR = new bool[31];
		// The chained assignment marks only the first skin, the first weapon and the first of the
		// 31 stages as owned or cleared.
		data.SKIN_HAVE[0] = data.WEAPON_HAVE[0] = data.STAGE_CLEAR[0] = true;
		return data;
	}

	public static Main_Scirpt Splash()
	{
		Main_Scirpt splash = Add<Main_Scirpt>();
		splash.nexttime = 2;
		splash.UI_LOADING = new GameObject("UI_LOADING");
		splash.UI_ERROR = new GameObject("UI_ERROR");
		splash.UI_ERROR.SetActive(false);
		Add<Google_Login>();
		return splash;
	}

	public static Robby_Script Lobby()
	{
		Robby_Script lobby = Add<Robby_Script>();
		lobby.UI_NORMAL = new GameObject("UI_NORMAL");
		lobby.UI_EXIT = new GameObject("UI_EXIT");
		lobby.OB_PLAYER = new GameObject("OB_PLAYER");
		// Each label script gets its own UILabel on a separate object named gold, gem or score.
		Add<Label_Gold>().label_this = Add<UILabel>("gold");
		Add<Label_Gem>().label_this = Add<UILabel>("gem");
		Add<Label_Score>().label_this = Add<UILabel>("score");
		return lobby;
	}

	public class Run
	{
		public Game game;
		public Player_Script player;
		public Map_Move segment;
		public ObManager obstacles;
	}

	// The run scene: Game and its UI, the Player, one map segment with MapManager and ObManager.
	public static Run RunScene()
	{
		Run run = new Run();
		run.game = Add<Game>();
		run.game.hpbar = Add<UISlider>("hpbar");
		run.game.gold_text = Add<UILabel>("gold_text");
		run.game.score_text = Add<UILabel>("score_text");
		run.game.gold_text_over = Add<UILabel>("gold_text_over");
		run.game.score_text_over = Add<UILabel>("score_text_over");
		GameObject[] ui = Objects("UI_", 5);
		run.game.UI_GAME = ui[0];
		run.game.UI_PAUSE = ui[1];
		run.game.UI_OVER = ui[2];
		run.game.UI_CLEAR = ui[3];
		run.game.UI_NEWSCORE = ui[4];
		// Skip(1) leaves ui[0], the UI_GAME panel, active, while the pause, over, clear and
		// new-score panels start hidden.
		foreach (GameObject panel in ui.Skip(1))
			panel.SetActive(false);
		run.game.UI_OVERSTART = Host.Prefab("UI_OVERSTART");

		Player_Script player = run.player = Add<Player_Script>("Player");
		GameObject body = player.gameObject;
		body.tag = "Player";
		player.playercontroll = body.AddComponent<CharacterController>();
		// One Animator on the player body is shared by Player_Script and Game.
		player.playerani = run.game.playerani = body.AddComponent<Animator>();
		body.AddComponent<AudioSource>();
		player.EF_DUST = body.AddComponent<ParticleSystem>();
		player.camani = Add<Animator>("Camera");
		player.redimg = new GameObject("redimg");
		player.firepos = new GameObject("firepos");
		player.firepos.transform.position = new Vector3(1, 1, 0);
		// The position is set while firepos has no parent, so it stays at (1, 1, 0); once
		// parented, every later move of the body moves it by as much.
		player.firepos.transform.parent = body.transform;
		player.gravity = 1;
		player.jumppower = 0.3f;
		player.playerob = Objects("part", 6);
		// Each of the six parts gets its own Material, so a colour set on one part leaves the
		// others unchanged.
		foreach (GameObject part in player.playerob)
			part.AddComponent<Renderer>().material = new Material();
		player.SFX_GUN = Enumerable.Range(0, 7).Select(i => Clip("gun" + i)).ToArray();
		player.SFX_COIN = Clip("coin");
		player.SFX_HEART = Clip("heart");
		player.SFX_JUMP = Clip("jump");
		player.SFX_DAMAGED = Clip("damaged");
		player.ef_gold = Host.Prefab("ef_gold");
		player.ef_heart = Host.Prefab("ef_heart");
		player.ef_hit = Host.Prefab("ef_hit");
		// Seven gunfire effects, like the seven SFX_GUN clips and bullet slots, the same count as
		// FirstRun's weapon arrays.
		player.ef_gunfire = Enumerable.Range(0, 7).Select(i => Host.Prefab("ef_gunfire" + i)).ToArray();
		GameObject shot = Prefab("Bullet");
		// The Rigidbody lets Host move each clone of the shot by its velocity every frame.
		shot.AddComponent<Rigidbody>();
		Bullet bullet = shot.AddComponent<Bullet>();
		bullet.speed = 1000;
		bullet.pass = 1;
		bullet.destime = 2;
		bullet.EF_BLOOD = Host.Prefab("EF_BLOOD");
		bullet.EF_OBSTACLE = Host.Prefab("EF_OBSTACLE");
		// All seven slots hold the same prefab; each Instantiate of it makes a separate shot
		// object.
		player.bullet = Enumerable.Repeat(shot, 7).ToArray();

		Add<MapManager>();
		Add<FPS60>();
		Sound_Manager sounds = Add<Sound_Manager>();
		// The AudioSource sits on Sound_Manager's own object, where Component.audio looks for it.
		sounds.gameObject.AddComponent<AudioSource>();
		sounds.SFX_ZOMDIE = Clip("SFX_ZOMDIE");
		run.obstacles = Add<ObManager>();
		// Obstacle gives each set two prefabs, all tagged Obstacle.
		run.obstacles.obset1 = new[] { Obstacle("set1a"), Obstacle("set1b") };
		run.obstacles.obset2 = new[] { Obstacle("set2a"), Obstacle("set2b") };
		run.obstacles.obset3 = new[] { Obstacle("set3a"), Obstacle("set3b") };
		run.obstacles.Heartob = Prefab("Heart", "Heart");
		run.obstacles.Heartob.AddComponent<Out_Delete>();
		run.obstacles.maxnum = 3;
		run.obstacles.heart_term = 20;
		run.segment = Add<Map_Move>("Map");
		run.segment.Mapob = Objects("theme", 3);
		return run;
	}

	public static GameObject Obstacle(string name)
	{
		GameObject prefab = Prefab(name, "Obstacle");
		Obstacle obstacle = prefab.AddComponent<Obstacle>();
		obstacle.coll = prefab.AddComponent<MeshCollider>();
		// Prefab added the SphereCollider before this MeshCollider, so coll2 is the sphere;
		// Host.Contact takes the first enabled collider, so it reports the sphere while coll2 is
		// enabled.
		obstacle.coll2 = prefab.GetComponent<SphereCollider>();
		prefab.AddComponent<Out_Delete>();
		return prefab;
	}
}
