/*
 * Each stage builds a scene's objects with Scenes, sends the message a tap would, then runs
 * Host.Step frames of 0.02 s until a game script loads the next level; the run is scripted by
 * frame number and its outcome read from Game's static fields and saved preferences.
 */
using System;
using UnityEngine;

// Plays the engine's part: a fresh install, the splash, the lobby, the mode select, the loading
// screen and one survival run until game over, printing each level change and the results.
PlayerPrefs.DeleteAll();
Host.NewScene();
Scenes.FirstRun();
Scenes.Splash();
Until("robby");

Robby_Script lobby = Scenes.Lobby();
Host.Step(0.02f);
lobby.gameObject.SendMessage("togame");
Until("runmode");

Scenes.Add<Runmode_Script>().UI_MODE = Scenes.Objects("mode", 2);
Host.Step(0.02f);
Host.Step(0.02f);
// Add gave this object its type's name, which is the text Find looks up.
GameObject.Find("Runmode_Script").SendMessage("tosurvival");
Until("Loading");

Scenes.Add<Loading_Script>();
Until("game");

Scenes.Run run = Scenes.RunScene();
GameObject gold = Scenes.Prefab("Gold", "Gold");
// The loop has no frame limit and ends only when game_state reaches 9; the frame % 50 test sends
// Jump at frames 0, 100, 200 and Attack at 50, 150, 250.
for (int frame = 0; Game.game_state != 9; frame++)
{
	if (frame % 50 == 0)
		run.player.gameObject.SendMessage(frame % 100 == 0 ? "Jump" : "Attack");
	if (frame == 250)
		Console.WriteLine("shot from x " + GameObject.Find("Bullet(Clone)").transform.position.x + ", player at x " + run.player.transform.position.x);
	// Contact ignores objects outside the scene, so the gold and obstacle prefabs are cloned into
	// it before each contact.
	if (frame == 300)
		Host.Contact(run.player.gameObject, (GameObject)UnityEngine.Object.Instantiate(gold));
	if (frame == 400)
		Host.Contact(run.player.gameObject, (GameObject)UnityEngine.Object.Instantiate(run.obstacles.obset1[0]));
	Host.Step(0.02f);
}
Host.Step(0.02f);
Console.WriteLine("game over: score " + Game.score + ", gold " + Game.gold + ", best " + PlayerPrefs.GetInt("score"));
Console.WriteLine("wallet: gold " + EncryptedPlayerPrefs.GetInt("gold") + ", gems " + EncryptedPlayerPrefs.GetInt("gem"));
foreach (string stat in new[] { "Data_MonsterKill", "Data_Rundistance", "Data_Runtime", "Data_Maxgold" })
	Console.WriteLine(stat + ": " + PlayerPrefs.GetInt(stat));

static void Until(string level)
{
	while (Application.loadedLevelName != level)
		Host.Step(0.02f);
	Host.Step(0.02f);
	Console.WriteLine("level: " + level);
}
