using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 1 to 10: the run scene.
public class RunTests : Base
{
	// A seeded save, the run scene, and its three seconds of state 4 gone by.
	static Scenes.Run Run(int mode = 0, int stage = 0)
	{
		Seed();
		PlayerPrefs.SetInt("Mode", mode);
		PlayerPrefs.SetInt("Stage", stage);
		Scenes.Run run = Scenes.RunScene();
		Frames(150);
		Assert.Equal(4, Game.game_state);
		Frames(1);
		return run;
	}

	static GameObject Spawn(string name, string tag)
	{
		return (GameObject)Object.Instantiate(Scenes.Prefab(name, tag));
	}

	[Fact]
	public void Survival_run_drains_hp_and_ends_in_game_over_with_its_rewards()
	{
		PlayGameServices.signedIn = true;
		Scenes.Run run = Run();
		Assert.True(run.game.playerani.bools["run"]);
		Host.Contact(run.player.gameObject, Spawn("Gold", "Gold"));
		Frames(2010, 0.05f);
		Assert.Equal(9, Game.game_state);
		Assert.InRange(Game.score, 1290, 1320);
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
		Frames(25);
		Send(run.player, "Attack");
		Send(run.player, "Attack");
		Assert.Equal("gun0", LastSound(run.player));
		Assert.True(run.player.playerani.bools["gun"]);
		Assert.True(Exists("ef_gunfire0(Clone)"));
		Assert.Single(run.player.audio.played, clip => clip.name == "gun0");
		GameObject bullet = GameObject.Find("Bullet(Clone)");
		Frames(1);
		Assert.False(run.player.playerani.bools["gun"]);
		float x = bullet.transform.position.x;
		Frames(1);
		Assert.Equal(x + 20 * 0.02f, bullet.transform.position.x, 3);
	}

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
		bullet.GetComponent<Bullet>().pass = 2;
		Frames(1);
		Host.Contact(bullet, first.gameObject);
		Host.Contact(bullet, second.gameObject);
		Assert.Equal(90, second.hp);
		Assert.True(Exists("EF_BLOOD(Clone)"));
		Frames(1);
		Host.Contact(bullet, third.gameObject);
		Assert.Equal(100, third.hp);
		GameObject other = (GameObject)Object.Instantiate(run.player.bullet[0]);
		Host.Contact(other, Spawn("Rock", "Obstacle"));
		Frames(1);
		Assert.False(Exists(other.name));
		Assert.True(Exists("EF_OBSTACLE(Clone)"));
	}

	[Fact]
	public void ShotBullet_pushes_along_its_right_and_pierces_its_count()
	{
		Run();
		ShotBullet shot = Spawn("Shot", "Untagged").AddComponent<ShotBullet>();
		shot.gameObject.AddComponent<Rigidbody>();
		shot.speed = 100;
		shot.pass = 1;
		shot.EF_BLOOD = Host.Prefab("blood");
		Enemy_Script enemy = Enemy(100);
		Frames(1);
		Assert.Equal(2, shot.rigidbody.velocity.x, 3);
		Host.Contact(shot.gameObject, enemy.gameObject);
		Frames(1);
		Assert.Equal(90, enemy.hp);
		Assert.False(Exists("Shot(Clone)"));
	}

	[Fact]
	public void Enemy_dies_once_at_zero_hp_with_its_effect_gold_kill_count_and_sound()
	{
		Scenes.Run run = Run();
		Enemy_Script enemy = Enemy(15);
		Frames(1);
		Send(enemy, "Damaged", 10);
		Assert.Equal(0, Game.KillMon);
		Send(enemy, "Damaged", 10);
		Send(enemy, "Damaged", 10);
		Assert.Equal(1, Game.KillMon);
		Assert.True(Exists("dieob(Clone)") && Exists("OB_GOLD(Clone)"));
		Assert.Single(Sound_Manager.instance.audio.played);
		Frames(1);
		Assert.False(Exists("Enemy(Clone)"));
	}
}
