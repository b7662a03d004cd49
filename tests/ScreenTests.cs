using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 11 to 28: the screens and the services.
public class ScreenTests : Base
{
	static T Add<T>() where T : Component, new()
	{
		return Scenes.Add<T>();
	}

	static GameObject[] Hidden(string name, int count)
	{
		GameObject[] objects = Scenes.Objects(name, count);
		foreach (GameObject o in objects)
			o.SetActive(false);
		return objects;
	}

	// The button as the UI reaches a handler that takes a number.
	static void Click(Component target, string handler, int num)
	{
		UIButtonMessageInt button = Scenes.Add<UIButtonMessageInt>("button");
		button.target = target.gameObject;
		button.functionName = handler;
		button.num = num;
		button.gameObject.SendMessage("OnClick");
	}

	[Fact]
	public void First_launch_seeds_the_save_once()
	{
		Seed();
		Assert.Equal(Enumerable.Range(0, 10).Select(i => i == 0), PlayerPrefsPro.GetBoolArray("skin_have"));
		Assert.Equal(Enumerable.Range(0, 7).Select(i => i == 0), PlayerPrefsPro.GetBoolArray("weapon_have"));
		Assert.Equal(Enumerable.Range(0, 30).Select(i => i == 0), PlayerPrefsPro.GetBoolArray("STAGE_CLEAR"));
		Assert.Equal(Enumerable.Repeat(1, 10), PlayerPrefsPro.GetIntArray("skin_lv"));
		Assert.Equal(Enumerable.Repeat(1, 7), PlayerPrefsPro.GetIntArray("weapon_lv"));
		Assert.Equal(0, Wallet("gem") + Wallet("gold"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("AT_speed"));
		Assert.Equal(new[] { 10, 100, 0, 0 }, new[] { "AT_dam", "HP", "skin", "gun" }.Select(PlayerPrefs.GetInt));
		EncryptedPlayerPrefs.SetInt("gold", 500);
		PlayerPrefsPro.SetBoolArray("STAGE_CLEAR", new bool[30]);
		Host.NewScene();
		Seed();
		Assert.Equal(500, Wallet("gold"));
		Assert.DoesNotContain(true, PlayerPrefsPro.GetBoolArray("STAGE_CLEAR"));
	}

	[Fact]
	public void Splash_signs_in_and_loads_the_lobby_after_nexttime()
	{
		Scenes.Splash();
		Frames(100);
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal("", Application.loadedLevelName);
		Frames(1);
		Assert.Equal("robby", Application.loadedLevelName);
	}

	[Fact]
	public void Splash_with_gems_that_no_purchase_brought_shows_the_error_panel()
	{
		EncryptedPlayerPrefs.SetInt("gem", 5);
		PlayerPrefs.SetString("BUY", "another device");
		Main_Scirpt splash = Scenes.Splash();
		Frames(200);
		Assert.True(splash.UI_ERROR.activeSelf && !splash.UI_LOADING.activeSelf);
		Assert.Equal("", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("togame", "runmode")]
	[InlineData("toshop", "shop")]
	[InlineData("toweapon", "weapon")]
	[InlineData("toskin", "loading_toskin")]
	public void Lobby_escape_shows_the_exit_panel_and_the_buttons_load_their_levels(string button, string level)
	{
		Robby_Script lobby = Scenes.Lobby();
		Host.Press(KeyCode.Escape);
		Frames(1);
		Assert.True(lobby.UI_EXIT.activeSelf && !lobby.UI_NORMAL.activeSelf && !lobby.OB_PLAYER.activeSelf);
		Send(lobby, "toresume");
		Frames(1);
		Assert.False(lobby.UI_EXIT.activeSelf);
		Send(lobby, button);
		Assert.Equal(level, Application.loadedLevelName);
		Send(lobby, "toexit");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void Mode_select_shows_one_mode_clamped_at_both_ends_and_starts_survival()
	{
		Runmode_Script modes = Add<Runmode_Script>();
		modes.UI_MODE = Scenes.Objects("mode", 3);
		Frames(1);
		Send(modes, "leftbtn");
		Assert.Equal(new[] { true, false, false }, modes.UI_MODE.Select(m => m.activeSelf));
		for (int i = 0; i < 4; i++)
			Send(modes, "rightbtn");
		Assert.Equal(new[] { false, false, true }, modes.UI_MODE.Select(m => m.activeSelf));
		Send(modes, "tostage");
		Assert.Equal("stagemode", Application.loadedLevelName);
		Send(modes, "torobby");
		Assert.Equal("robby", Application.loadedLevelName);
		PlayerPrefs.SetInt("Mode", 1);
		Send(modes, "tosurvival");
		Assert.Equal(0, PlayerPrefs.GetInt("Mode"));
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void Loading_screens_load_their_levels_after_their_wait()
	{
		Add<Loading_Script>();
		Frames(150);
		Assert.Equal("", Application.loadedLevelName);
		Frames(1);
		Assert.Equal("game", Application.loadedLevelName);
		Add<Loading_togamestage>().nexttime = 1;
		Frames(51);
		Assert.Equal("game_stage", Application.loadedLevelName);
		Add<Loading_torobby>().nexttime = 1;
		Frames(51);
		Assert.Equal("robby", Application.loadedLevelName);
		Add<Loading_toskin>().nexttime = 1;
		Frames(51);
		Assert.Equal("skin", Application.loadedLevelName);
	}

	static StageMode_Script StageSelect()
	{
		Seed();
		PlayerPrefsPro.SetBoolArray("STAGE_CLEAR", Enumerable.Range(0, 30).Select(i => i < 2).ToArray());
		StageMode_Script select = Add<StageMode_Script>();
		select.gameObject.AddComponent<AudioSource>();
		select.STAGE_SPRITER = Enumerable.Range(0, 3).Select(i => Scenes.Add<UISprite>("stage" + i)).ToArray();
		select.UI_STAGE = Scenes.Objects("page", 3);
		select.maxstage = 30;
		select.CLICK = Scenes.Clip("click");
		select.CLICK_ERROR = Scenes.Clip("error");
		Frames(1);
		return select;
	}

	[Fact]
	public void Stage_select_colours_open_stages_and_its_button_opens_one_in_stage_mode()
	{
		StageMode_Script select = StageSelect();
		Assert.Equal(new[] { Color.green, Color.green, Color.gray }, select.STAGE_SPRITER.Select(s => s.color));
		Send(select, "rightbtn");
		Click(select, "stage_go", 1);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { "Stage", "Mode", "STAGE_MODE_SELECT" }.Select(PlayerPrefs.GetInt));
		Assert.Equal("loading_tostagegame", Application.loadedLevelName);
	}

	[Fact]
	public void Stage_select_refuses_a_closed_stage_and_clamps_its_pages()
	{
		StageMode_Script select = StageSelect();
		Click(select, "stage_go", 2);
		Assert.Equal("error", LastSound(select));
		Assert.Equal("", Application.loadedLevelName);
		Send(select, "leftbtn");
		Assert.Equal("error", LastSound(select));
		for (int i = 0; i < 3; i++)
			Send(select, "rightbtn");
		Assert.Equal("error", LastSound(select));
		Assert.Equal(new[] { false, false, true }, select.UI_STAGE.Select(p => p.activeSelf));
		Send(select, "tomode");
		Assert.Equal("runmode", Application.loadedLevelName);
	}
}
