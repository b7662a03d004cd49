/*
 * Checks the run scene through the test host. Each test builds a seeded save and a running scene
 * with Run, spawns tagged prefabs or scripted objects, and drives frames and contacts. It then
 * checks Game's static state, saved prefs, the encrypted wallet and the objects in the scene. Run
 * fixes the order these checks rely on: Seed, then the Mode and Stage keys, then the scene, then
 * 150 frames until state 4, then one more frame. The assembly disables test parallelization, so
 * these static values and the shared scene are never touched by two tests at once.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 1 to 10: the run scene.
public class RunTests : Base
{
	// A seeded save, the run scene, and its three seconds of state 4 gone by.
	static Scenes.Run Run(int mode = 0, int stage = 0)
	{
		// Seeding first gives the first-launch save; Mode and Stage are then set on top of it
		// before the scene is built.
		Seed();
		PlayerPrefs.SetInt("Mode", mode);
		PlayerPrefs.SetInt("Stage", stage);
		Scenes.Run run = Scenes.RunScene();
		// At the default 0.02 s step, 150 frames is three seconds. The assertion stops the test
		// right here if state 4 has not been reached by then.
		Frames(150);
		Assert.Equal(4, Game.game_state);
		Frames(1);
		return run;
	}

	/// <summary>
	/// Instantiates the prefab Scenes gives for this name and tag. The tests later find such clones
	/// by names ending in (Clone).
	/// </summary>
	static GameObject Spawn(string name, string tag)
	{
		return (GameObject)Object.Instantiate(Scenes.Prefab(name, tag));
	}

	[Fact]
	public void Survival_run_drains_hp_and_ends_in_game_over_with_its_rewards()
	{
		// Signed in before the scene is built, so that the score checked on the leaderboard at the
		// end can be posted.
		PlayGameServices.signedIn = true;
		Scenes.Run run = Run();
		Assert.True(run.game.playerani.bools["run"]);
		Host.Contact(run.player.gameObject, Spawn("Gold", "Gold"));
		// At 0.05 s per frame, 2010 frames is 100.5 seconds, which is why the saved run time may
		// be from 99 to 101. The single Gold contact above must leave exactly 1 in the wallet and
		// as the best gold haul.
		Frames(2010, 0.05f);
		Assert.Equal(9, Game.game_state);
		Assert.InRange(Game.score, 1290, 1320);
		// Distinct collapses the trigger list, so die must be fired at least once and must be the
		// only trigger fired during the run.
		Assert.Equal(new[] { "die" }, run.game.playerani.triggers.Distinct());
		Assert.True(run.game.UI_OVER.activeSelf && run.game.UI_NEWSCORE.activeSelf && Exists("UI_OVERSTART(Clone)"));
		Assert.Equal(Game.score, PlayerPrefs.GetInt("score"));
		Assert.Equal(Game.score, PlayerPrefs.GetInt("Data_Rundistance"));
		Assert.Equal(Game.score, PlayGameServices.scores["LEADERBOARD_SCORE_ID"]);
		Assert.InRange(PlayerPrefs.GetInt("Data_Runtime"), 99, 101);
		Assert.Equal(1, Wallet("gold"));
		Assert.Equal(1, PlayerPrefs.GetInt("Data_Maxgold"));
		Assert.Equal(Game.score.ToString(), run.game.score_text_over.text);
	}

	[Fact]
	public void Game_over_doubles_the_gold_in_the_event_and_keeps_the_best_score_out_of_survival()
	{
		Scenes.Run run = Run(1);
		PlayerPrefs.SetInt("score", 5);
		PlayerPrefs.SetInt("event", 1);
		Game.gold = 7;
		// A negative hp forces game over within three frames. With event at 1, the 7 gold must be
		// banked as 14. The saved best of 5 must stay, because mode 1 is not survival.
		Game.hp = -1;
		Frames(3);
		Assert.Equal(14, Wallet("gold"));
		Assert.Equal(5, PlayerPrefs.GetInt("score"));
		Assert.False(run.game.UI_NEWSCORE.activeSelf);
	}

	[Fact]
	public void Jump_rises_from_the_ground_and_gravity_brings_the_player_back()
	{
		Scenes.Run run = Run();
		Frames(3);
		Assert.True(run.player.playercontroll.isGrounded);
		// Right after Jump, ypos must equal jumppower. After 10 frames (0.2 s) the player must be
		// above 1, and 40 frames later back at exactly 0 and grounded.
		Send(run.player, "Jump");
		Assert.Equal(run.player.jumppower, run.player.ypos);
		Assert.Equal("jump", LastSound(run.player));
		Assert.Contains("jump", run.player.playerani.triggers);
		Frames(10);
		Assert.True(run.player.transform.position.y > 1);
		Frames(40);
		Assert.Equal(0, run.player.transform.position.y);
		Assert.True(run.player.playercontroll.isGrounded);
	}

	[Fact]
	public void Attack_fires_the_saved_gun_once_per_firespeed_and_the_bullet_flies()
	{
		Scenes.Run run = Run();
		// Half a second of frames, as long as the seeded AT_speed of 0.5, before the two attacks.
		Frames(25);
		Send(run.player, "Attack");
		// A second Attack in the same frame must be refused, so gun0 is played only once.
		Send(run.player, "Attack");
		Assert.Equal("gun0", LastSound(run.player));
		Assert.True(run.player.playerani.bools["gun"]);
		Assert.True(Exists("ef_gunfire0(Clone)"));
		Assert.Single(run.player.audio.played, clip => clip.name == "gun0");
		GameObject bullet = GameObject.Find("Bullet(Clone)");
		// The bullet starts one unit ahead of the player on x, compared to three decimals.
		Assert.Equal(run.player.transform.position.x + 1, bullet.transform.position.x, 3);
		Frames(1);
		Assert.False(run.player.playerani.bools["gun"]);
		float x = bullet.transform.position.x;
		Frames(1);
		// One 0.02 s frame must move it 0.4 units, that is 20 units per second.
		Assert.Equal(x + 20 * 0.02f, bullet.transform.position.x, 3);
	}

	/// <summary>
	/// An Enemy clone with the given hp and freshly made death-effect and gold prefabs, so a kill
	/// can leave dieob(Clone) and OB_GOLD(Clone) in the scene.
	/// </summary>
	static Enemy_Script Enemy(int hp)
	{
		Enemy_Script enemy = Spawn("Enemy", "Enemy").AddComponent<Enemy_Script>();
		enemy.hp = hp;
		enemy.dieob = Host.Prefab("dieob");
		enemy.OB_GOLD = Host.Prefab("OB_GOLD");
		return enemy;
	}

	[Fact]
	public void Bullet_hits_enemies_with_game_damage_up_to_its_pierce_count_and_stops_on_an_obstacle()
	{
		Scenes.Run run = Run();
		Enemy_Script first = Enemy(100), second = Enemy(100), third = Enemy(100);
		GameObject bullet = (GameObject)Object.Instantiate(run.player.bullet[0]);
		// pass 2 lets this bullet damage two enemies. After the frame, a third contact must leave
		// that enemy at its full 100.
		bullet.GetComponent<Bullet>().pass = 2;
		Frames(1);
		Host.Contact(bullet, first.gameObject);
		Host.Contact(bullet, second.gameObject);
		// 100 less one hit of 10 leaves 90.
		Assert.Equal(90, second.hp);
		Assert.True(Exists("EF_BLOOD(Clone)"));
		Frames(1);
		Host.Contact(bullet, third.gameObject);
		Assert.Equal(100, third.hp);
		GameObject other = (GameObject)Object.Instantiate(run.player.bullet[0]);
		Host.Contact(other, Spawn("Rock", "Obstacle"));
		Frames(1);
		// A second bullet hitting an obstacle must be gone after one frame and leave the obstacle
		// effect behind.
		Assert.False(Exists(other.name));
		Assert.True(Exists("EF_OBSTACLE(Clone)"));
	}

	[Fact]
	public void ShotBullet_fired_with_the_players_reset_rotation_pushes_along_x_and_pierces_its_count()
	{
		Scenes.Run run = Run();
		ShotBullet prefab = Scenes.Prefab("Shot").AddComponent<ShotBullet>();
		prefab.gameObject.AddComponent<Rigidbody>();
		prefab.speed = 100;
		prefab.pass = 1;
		prefab.EF_BLOOD = Host.Prefab("blood");
		// Replacing the first bullet slot makes the next Attack fire this prefab instead of the
		// seeded gun's bullet.
		run.player.bullet[0] = prefab.gameObject;
		Frames(25);
		Send(run.player, "Attack");
		ShotBullet shot = GameObject.Find("Shot(Clone)").GetComponent<ShotBullet>();
		Enemy_Script enemy = Enemy(100);
		Frames(1);
		// Speed 100 times the 0.02 s frame gives the asserted x velocity of 2.
		Assert.Equal(2, shot.rigidbody.velocity.x, 3);
		Host.Contact(shot.gameObject, enemy.gameObject);
		Frames(1);
		Assert.Equal(90, enemy.hp);
		// With pass 1, the single enemy hit must use up the shot and remove it.
		Assert.False(Exists("Shot(Clone)"));
	}

	[Fact]
	public void Enemy_dies_once_at_zero_hp_with_its_effect_gold_kill_count_and_sound()
	{
		Scenes.Run run = Run();
		Enemy_Script enemy = Enemy(15);
		Frames(1);
		// 15 less 10 leaves 5, so there is no kill yet. The second hit takes hp to -5 and kills.
		// The third must not count again or play a second sound, so KillMon stays at 1 and a
		// single clip is played.
		Send(enemy, "Damaged", 10);
		Assert.Equal(0, Game.KillMon);
		Send(enemy, "Damaged", 10);
		Send(enemy, "Damaged", 10);
		Assert.Equal(1, Game.KillMon);
		Assert.True(Exists("dieob(Clone)") && Exists("OB_GOLD(Clone)"));
		Assert.Equal("SFX_ZOMDIE", Assert.Single(Sound_Manager.instance.audio.played).name);
		Frames(1);
		Assert.False(Exists("Enemy(Clone)"));
	}

	[Fact]
	public void Boss_approaches_stops_fires_beams_bobs_and_its_death_clears_the_stage()
	{
		Scenes.Run run = Run(1);
		Enemy_Boss boss = Add<Enemy_Boss>("Boss");
		// The boss starts 30 units ahead of the player with stop_x_pos 20. After ten frames it
		// must be in phase 1, holding a gap of 19 to 21.
		boss.transform.position = new Vector3(run.player.transform.position.x + 30, 0, 0);
		boss.HP = 20;
		boss.MOVE_SPEED = 1;
		boss.MOVE_SPEED_UPDOWN = 0.1f;
		boss.ATTACK_INTERVAL = 1;
		boss.stop_x_pos = 20;
		boss.stop_y_pos_up = 1;
		boss.BIM_POS = boss.gameObject;
		boss.BIM_OB = Host.Prefab("Beam");
		boss.BIM_OB.AddComponent<Rigidbody>();
		Bim_Enemyy beam = boss.BIM_OB.AddComponent<Bim_Enemyy>();
		beam.speed = 500;
		beam.destime = 3;
		boss.dieob = Host.Prefab("Debris");
		boss.dieob.AddComponent<Rigidbody>();
		boss.dieob.AddComponent<Die_Force>();
		Frames(10);
		Assert.Equal(1, boss.phase);
		Assert.InRange(boss.transform.position.x - run.player.transform.position.x, 19, 21);
		float top = 0;
		// Samples y before each of 60 frames (1.2 s) and keeps the highest, which must reach
		// stop_y_pos_up of 1.
		for (int frame = 0; frame < 60; frame++, Frames(1))
			top = System.Math.Max(top, boss.transform.position.y);
		Assert.True(top >= 1);
		Assert.InRange(boss.transform.position.x - run.player.transform.position.x, 19, 21);
		// The beam must fly back toward the player, so its x velocity is negative.
		Assert.True(GameObject.Find("Beam(Clone)").GetComponent<Rigidbody>().velocity.x < 0);
		// Damage equal to HP must end the stage as state 8 and remove the boss.
		Send(boss, "Damaged", 20);
		Frames(1);
		Assert.Equal(8, Game.game_state);
		Assert.False(Exists("Boss"));
		// The debris must be pushed forward by 0 to 6 × 0.02 = 0.12 on x.
		Assert.InRange(GameObject.Find("Debris(Clone)").GetComponent<Rigidbody>().velocity.x, 0, 6 * 0.02f);
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return Scenes.Add<T>(name);
	}

	[Fact]
	public void Pickups_give_gold_hp_and_the_gem_its_gold()
	{
		Scenes.Run run = Run();
		GameObject player = run.player.gameObject;
		Host.Contact(player, Spawn("Coin", "Gold"));
		Host.Contact(player, Spawn("Medkit", "Heart"));
		Gem_Ob gem = Spawn("Gem", "Gem").AddComponent<Gem_Ob>();
		gem.gold = 5;
		// hp is read after the heart, so the hp check only shows that the gem adds none. Gold is 1
		// from the coin plus the gem's 5, which makes 6.
		float hp = Game.hp;
		Host.Contact(player, gem.gameObject);
		Assert.Equal(6, Game.gold);
		Assert.Equal(hp, Game.hp);
		Frames(1);
		Assert.False(Exists("Coin(Clone)") || Exists("Medkit(Clone)") || Exists("Gem(Clone)"));
		// The gem plays the coin sound, giving three clips in contact order.
		Assert.Equal(new[] { "coin", "heart", "coin" }, run.player.audio.played.Select(c => c.name));
	}

	[Theory]
	[InlineData(6, 1, 37)]
	[InlineData(8, 2, 25)]
	public void Skin_6_heals_more_and_skin_8_picks_up_double_gold(int skin, int gold, int heal)
	{
		Scenes.Run run = Run();
		// The skin is set only after the scene is running. The expected values therefore need each
		// pickup to read the skin when it happens: skin 6 heals 37 instead of 25, and skin 8 picks
		// up 2 gold.
		PlayerPrefs.SetInt("skin", skin);
		float hp = Game.hp;
		Host.Contact(run.player.gameObject, Spawn("Gold", "Gold"));
		Host.Contact(run.player.gameObject, Spawn("Heart", "Heart"));
		Assert.Equal(gold, Game.gold);
		Assert.Equal(hp + heal, Game.hp, 3);
	}

	[Fact]
	public void A_hit_costs_30_hp_then_1_7_seconds_of_invincibility()
	{
		Scenes.Run run = Run();
		GameObject player = run.player.gameObject, rock = Spawn("Rock", "Obstacle");
		rock.AddComponent<Obstacle>().coll = rock.AddComponent<MeshCollider>();
		rock.GetComponent<Obstacle>().coll2 = rock.GetComponent<SphereCollider>();
		float hp = Game.hp;
		Host.Contact(player, rock);
		// The first hit costs 30 and switches off both of the rock's colliders.
		Assert.Equal(hp - 30, Game.hp);
		Assert.False(rock.GetComponent<MeshCollider>().enabled || rock.GetComponent<SphereCollider>().enabled);
		Assert.True(run.player.redimg.activeSelf);
		Assert.Equal(Color.red, run.player.playerob[5].renderer.material.color);
		Assert.Contains("shake", run.player.camani.triggers);
		Frames(80);
		Host.Contact(player, Spawn("Zombie", "Enemy"));
		// 80 frames is 1.6 s, still inside the window, so the zombie must cost no hit. The extra
		// 1.6 matches hp falling 1 per second. After 1.8 s the window has closed, so the beam adds
		// a second 30: 30 + 1.8 + 30 = 61.8.
		Assert.Equal(hp - 31.6f, Game.hp, 1);
		Assert.False(run.player.redimg.activeSelf);
		Frames(10);
		Host.Contact(player, Spawn("Beam", "Enemy_Bim"));
		Assert.Equal(hp - 61.8f, Game.hp, 1);
	}

	[Fact]
	public void Clearing_the_last_stage_opens_its_entry_and_pays_once()
	{
		PlayGameServices.signedIn = true;
		// Stage 29 in mode 1 is the last of the 30 stages.
		Scenes.Run run = Run(1, 29);
		Game.gold = 10;
		Host.Contact(run.player.gameObject, Spawn("Clearbox", "Clearbox"));
		// 100 frames after the clear, the 10 gold must have been banked only once, not 20.
		Frames(100);
		Assert.True(run.game.UI_CLEAR.activeSelf);
		Assert.Equal(new[] { "clear" }, run.game.playerani.triggers);
		Assert.Equal(10, Wallet("gold"));
		Assert.Equal(10, PlayerPrefs.GetInt("Data_Maxgold"));
		// Maps each open entry to its index. Only entry 0 from the seed and entry 30, the one
		// after stage 29, may be open.
		Assert.Equal(new[] { 0, 30 }, PlayerPrefsPro.GetBoolArray("STAGE_CLEAR").Select((open, i) => open ? i : -1).Where(i => i >= 0));
		Assert.Equal(30, PlayGameServices.scores["LEADERBOARD_STAGE_ID"]);
	}

	[Theory]
	[InlineData("btn_restart", "loading")]
	[InlineData("btn_exit", "robby")]
	[InlineData("btn_restart_stage", "loading_tostagegame")]
	[InlineData("btn_exit_stage", "stagemode")]
	public void Pause_stops_time_and_resume_restart_and_exit_start_it_again(string button, string level)
	{
		Scenes.Run run = Run();
		Send(run.game, "btn_pause");
		Frames(1);
		// Pausing sets timeScale 0 and state 1. Resume, and each of the four buttons, must bring
		// timeScale back to 1.
		Assert.True(Time.timeScale == 0 && Game.game_state == 1 && run.game.UI_PAUSE.activeSelf);
		Send(run.game, "btn_resume");
		Assert.True(Time.timeScale == 1 && Game.game_state == 0);
		Send(run.game, "btn_pause");
		Send(run.game, button);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void Map_segment_leaps_ahead_with_its_theme_and_an_obstacle_set_while_hearts_are_laid_and_removed()
	{
		Scenes.Run run = Run();
		Assert.Equal(3, Count("Heart(Clone)"));
		// Steps one frame at a time until the player passes x 101, so no frame count needs tuning.
		while (run.player.transform.position.x < 101)
			Frames(1);
		// The segment must jump to x 200 with theme 0, one of the two set1 obstacle prefabs, a
		// count of 1, and no hearts left.
		Assert.Equal(200, run.segment.transform.position.x);
		Assert.True(run.segment.Mapob[0].activeSelf && !run.segment.Mapob[1].activeSelf);
		Assert.True(Exists("set1a(Clone)") || Exists("set1b(Clone)"));
		Assert.Equal(1, MapManager.mapnum);
		Assert.Equal(0, Count("Heart(Clone)"));
	}

	[Theory]
	[InlineData(12, 0)]
	[InlineData(13, 1)]
	[InlineData(39, 1)]
	[InlineData(40, 2)]
	public void Map_theme_follows_the_segment_count(int count, int theme)
	{
		Scenes.Run run = Run();
		// The rows pin the edges of the themes: a count of 12 keeps theme 0, 13 and 39 give theme
		// 1, and 40 gives theme 2.
		MapManager.mapnum = count;
		run.player.transform.position = new Vector3(80, 0, 0);
		Frames(1);
		Assert.True(run.segment.Mapob[theme].activeSelf);
		Assert.Equal(1, run.segment.Mapob.Count(m => m.activeSelf));
		// Obstacle sets are named after the theme plus one, in an a or b variant.
		Assert.True(Exists("set" + (theme + 1) + "a(Clone)") || Exists("set" + (theme + 1) + "b(Clone)"));
	}

	[Fact]
	public void Stage_mode_takes_the_stage_theme_and_object_from_Stage_Manager()
	{
		Seed();
		PlayerPrefs.SetInt("Mode", 1);
		PlayerPrefs.SetInt("Stage", 15);
		// The Stage_Manager and its 30 stage prefabs exist before the scene is built. Stage 15
		// must then spawn stage15 and theme 1.
		Stage_Manager stages = Add<Stage_Manager>("Stage_Manager");
		stages.Stage_ob = Enumerable.Range(0, 30).Select(i => Host.Prefab("stage" + i)).ToArray();
		Scenes.Run run = Scenes.RunScene();
		Frames(1);
		Assert.True(Exists("stage15(Clone)"));
		Assert.True(run.segment.Mapob[1].activeSelf && !run.segment.Mapob[0].activeSelf);
	}

	[Fact]
	public void Cameras_follow_the_player_as_their_code_says()
	{
		Scenes.Run run = Run();
		Transform player = run.player.transform;
		CamFollow follow = Add<CamFollow>("CamFollow");
		follow.playerob = player.gameObject;
		follow.xpos = 5;
		Cam_Follow lerp = Add<Cam_Follow>("Cam_Follow");
		lerp.TargetPos = player.gameObject;
		lerp.transform.position = new Vector3(0, 4, 0);
		Cam_Player pinned = Add<Cam_Player>("Cam_Player");
		pinned.playerob = player;
		SmoothFollow2 smooth = Add<SmoothFollow2>("SmoothFollow2");
		smooth.target = player;
		// The state is set to 4 by hand so that the cameras added after Run take their first step
		// in it.
		Game.game_state = 4;
		Frames(1);
		float x = player.position.x;
		Assert.Equal(x + 5, follow.transform.position.x, 3);
		// The lerp camera starts at x 0, so a value of half the player's x means one frame moves
		// it halfway, while y stays at 4.
		Assert.Equal(x / 2, lerp.transform.position.x, 1);
		Assert.Equal(4, lerp.transform.position.y);
		// Cam_Player's y must be exactly this constant, whatever the player's height.
		Assert.Equal(2.672876f, pinned.transform.position.y);
		Assert.Equal(x + 7.15f, smooth.transform.position.x, 3);
		Assert.Equal(-10, smooth.transform.position.z, 3);
		Frames(1);
		// After a second frame, SmoothFollow2 must look forward and to the left, with a finite
		// rotation.
		Vector3 look = smooth.transform.rotation * new Vector3(0, 0, 1);
		Assert.True(look.x < 0 && look.z > 0 && float.IsFinite(smooth.transform.rotation.w));
	}
}
