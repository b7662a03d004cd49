/*
 * Drives the menus, shops, loading screens and stats panels, and the ad, leaderboard and purchase
 * hooks. Each test builds its script with Base.Scene or Scenes.Add, often on a Seed save. It
 * writes prefs or encrypted wallet values, sends handler messages, and then checks the loaded
 * level name, which panels are active, the wallet and the saved arrays. The helpers keep one
 * order: money and keys are written before the script's first frame, and Frames(1) runs that frame
 * before any handler is sent. An empty loaded level name means that nothing was loaded.
 */
using System;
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
		// Each call makes a new button object, so clicks never share state.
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
		// Seeding leaves only the first skin, weapon and stage entry open (10, 7 and 31 entries),
		// every level at 1, an empty wallet, and the stat defaults.
		Assert.Equal(Enumerable.Range(0, 10).Select(i => i == 0), PlayerPrefsPro.GetBoolArray("skin_have"));
		Assert.Equal(Enumerable.Range(0, 7).Select(i => i == 0), PlayerPrefsPro.GetBoolArray("weapon_have"));
		Assert.Equal(Enumerable.Range(0, 31).Select(i => i == 0), PlayerPrefsPro.GetBoolArray("STAGE_CLEAR"));
		Assert.Equal(Enumerable.Repeat(1, 10), PlayerPrefsPro.GetIntArray("skin_lv"));
		Assert.Equal(Enumerable.Repeat(1, 7), PlayerPrefsPro.GetIntArray("weapon_lv"));
		Assert.Equal(0, Wallet("gem") + Wallet("gold"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("AT_speed"));
		Assert.Equal(new[] { 10, 100, 0, 0 }, new[] { "AT_dam", "HP", "skin", "gun" }.Select(PlayerPrefs.GetInt));
		EncryptedPlayerPrefs.SetInt("gold", 500);
		// A 30-entry array that is all false, shorter than the seeded 31, must survive a second
		// Seed, as must the 500 gold. This shows that seeding happens only once.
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
		// 100 frames is two seconds: signed in, but no level yet. The very next frame must load
		// the lobby.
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
		// Gems are present while BUY holds a string of its own, not this device's.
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
		// Escape must swap the normal panel and the player model for the exit panel, and toresume
		// must close it again.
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
		// Going left from the first mode keeps it. Four steps right must stop at the third of the
		// three modes.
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
		// tosurvival must reset Mode to 0 even though it was set to 1, and load "Loading" with a
		// capital L.
		Assert.Equal(0, PlayerPrefs.GetInt("Mode"));
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void Loading_screens_load_their_levels_after_their_wait()
	{
		Add<Loading_Script>();
		// Loading_Script's own wait covers 150 frames (3 s), and it loads on frame 151. The
		// others, with nexttime 1, load within 51 frames (1.02 s).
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
		// Only stage entries 0 and 1 are marked cleared, so the third sprite must be gray.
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
		// After one page right, stage_go with 1 must save Stage 1, Mode 1 and the mode-select
		// flag.
		Click(select, "stage_go", 1);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { "Stage", "Mode", "STAGE_MODE_SELECT" }.Select(PlayerPrefs.GetInt));
		Assert.Equal("loading_tostagegame", Application.loadedLevelName);
	}

	[Fact]
	public void Stage_select_refuses_a_closed_stage_and_clamps_its_pages()
	{
		StageMode_Script select = StageSelect();
		// Stage 2 is not cleared, so it must play the error clip and load nothing.
		Click(select, "stage_go", 2);
		Assert.Equal("error", LastSound(select));
		Assert.Equal("", Application.loadedLevelName);
		// Left on the first page, and the third right on the last page, must both play the error
		// clip.
		Send(select, "leftbtn");
		Assert.Equal("error", LastSound(select));
		for (int i = 0; i < 3; i++)
			Send(select, "rightbtn");
		Assert.Equal("error", LastSound(select));
		Assert.Equal(new[] { false, false, true }, select.UI_STAGE.Select(p => p.activeSelf));
		Send(select, "tomode");
		Assert.Equal("runmode", Application.loadedLevelName);
	}

	// A shop screen on a seeded save with this much money.
	static T Shop<T>(int gold, int gems, int length, Action<T> inspector) where T : Component, new()
	{
		Seed();
		EncryptedPlayerPrefs.SetInt("gold", gold);
		EncryptedPlayerPrefs.SetInt("gem", gems);
		// Arrays of the given length match the number of skins or guns that the inspector sets as
		// the maximum.
		T shop = Scene<T>(length);
		inspector(shop);
		Frames(1);
		return shop;
	}

	static Script_Skin Skins(int gold, int gems = 0)
	{
		return Shop<Script_Skin>(gold, gems, 10, s => s.maxskin = 10);
	}

	[Fact]
	public void Skin_bought_with_gold_is_kept_with_its_hp_on_leaving()
	{
		Script_Skin skins = Skins(1500);
		Send(skins, "btn_right");
		Frames(1);
		Send(skins, "btn_buy");
		// 1500 less the 1000 that skin 1 costs leaves 500. Leaving then saves skin 1 with HP 105.
		Assert.Equal(500, Wallet("gold"));
		Assert.True(PlayerPrefsPro.GetBoolArray("skin_have")[1]);
		Assert.Equal(skins.MAT_skin[1], skins.playerob[5].renderer.material);
		Send(skins, "torobby");
		Assert.Equal(new[] { 1, 105 }, new[] { "skin", "HP" }.Select(PlayerPrefs.GetInt));
		Assert.Equal("loading_torobby", Application.loadedLevelName);
	}

	[Fact]
	public void Leaving_on_an_unowned_skin_falls_back_to_the_equipped_one()
	{
		Script_Skin skins = Skins(0);
		// Left on the first skin is refused with the error clip.
		Send(skins, "btn_left");
		Assert.Equal("Click_error", LastSound(skins));
		Send(skins, "btn_right");
		Frames(1);
		Assert.True(skins.lock_ob.activeSelf && skins.btn_buy_ob.activeSelf);
		// Leaving while an unowned skin is shown is refused and puts skin 0's material back on.
		Send(skins, "torobby");
		Assert.Equal("Click_error", LastSound(skins));
		Assert.Equal(skins.MAT_skin[0], skins.playerob[0].renderer.material);
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void Skins_from_6_cost_gems_and_too_little_money_is_refused()
	{
		Script_Skin skins = Skins(999999, 29);
		// Six steps right reach skin 6, which is priced in gems. 29 gems must be refused, and 30
		// must buy it, leaving 0 gems and the gold untouched.
		for (int i = 0; i < 6; i++)
			Send(skins, "btn_right");
		Frames(1);
		Assert.True(skins.sprite_gem.activeSelf && !skins.sprite_gold.activeSelf);
		Send(skins, "btn_buy");
		Assert.False(PlayerPrefsPro.GetBoolArray("skin_have")[6]);
		EncryptedPlayerPrefs.SetInt("gem", 30);
		Send(skins, "btn_buy");
		Assert.True(PlayerPrefsPro.GetBoolArray("skin_have")[6]);
		Assert.Equal(0, Wallet("gem"));
		Assert.Equal(999999, Wallet("gold"));
	}

	[Fact]
	public void Skin_upgrades_cost_gold_and_stop_at_30()
	{
		Script_Skin skins = Skins(250);
		// The first upgrade costs 100, leaving 150, and shows (+2). The second needs more than
		// 150, so it is refused.
		Send(skins, "btn_upgrade");
		Frames(1);
		Assert.Equal("(+2)", skins.label_plus.text);
		Send(skins, "btn_upgrade");
		Assert.Equal("Click_error", LastSound(skins));
		Assert.Equal(150, Wallet("gold"));
		// Every level set to 30 must hide the upgrade button on the next frame.
		PlayerPrefsPro.SetIntArray("skin_lv", Enumerable.Repeat(30, 10).ToArray());
		Frames(1);
		Assert.False(skins.btn_upgrade_ob.activeSelf);
	}

	[Fact]
	public void SetSkin_and_Ability_Script_show_the_equipped_skin()
	{
		PlayerPrefs.SetInt("skin", 3);
		PlayerPrefs.SetInt("HP", 120);
		SetSkin look = Scene<SetSkin>();
		Ability_Script ability = Scene<Ability_Script>();
		Frames(1);
		Assert.Equal(look.MAT_skin[3], look.playerob[5].renderer.material);
		Assert.Equal(new[] { 3 }, Enumerable.Range(0, 10).Where(i => ability.Magob[i].activeSelf));
		// With HP 120 saved, both bars must come out at these exact widths.
		Assert.Equal(new[] { 300, 288 }, new[] { ability.HPBAR1.width, ability.HPBAR2.width });
	}

	static Script_Weapon Weapons(int gold, int gems = 0)
	{
		return Shop<Script_Weapon>(gold, gems, 7, w => w.maxgun = 7);
	}

	[Fact]
	public void Weapon_bought_with_gold_is_kept_on_leaving_and_an_unowned_one_refused()
	{
		Script_Weapon weapons = Weapons(1500);
		Send(weapons, "btnright");
		Frames(1);
		// Gun 1 is not owned yet, so leaving is refused and gun 0 stays shown.
		Send(weapons, "torobby");
		Assert.Equal("click_error", LastSound(weapons));
		Assert.True(weapons.gunob[0].activeSelf && !weapons.gunob[1].activeSelf);
		Send(weapons, "btnright");
		Frames(1);
		Send(weapons, "tobuy");
		Frames(1);
		// Buying gun 1 costs the whole 1500. Leaving then saves gun 1, AT_dam 10 and AT_speed 0.2.
		Assert.Equal(0, Wallet("gold"));
		Send(weapons, "torobby");
		Assert.Equal(new[] { 1, 10 }, new[] { "gun", "AT_dam" }.Select(PlayerPrefs.GetInt));
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("AT_speed"));
		Assert.Equal("loading_torobby", Application.loadedLevelName);
	}

	[Fact]
	public void Bazooka_costs_gems_and_weapon_upgrades_stop_at_10()
	{
		Script_Weapon weapons = Weapons(200, 49);
		// Seven steps right, one more than the last index of seven guns, reach the gem-priced gun.
		// 49 gems are refused, and 50 buy it.
		for (int i = 0; i < 7; i++)
			Send(weapons, "btnright");
		Frames(1);
		Assert.True(weapons.img_gem.activeSelf);
		Send(weapons, "tobuy");
		Assert.Equal("click_error", LastSound(weapons));
		EncryptedPlayerPrefs.SetInt("gem", 50);
		Send(weapons, "tobuy");
		Assert.Equal(new[] { 0, 200 }, new[] { "gem", "gold" }.Select(Wallet));
		// Six steps back to gun 0, which upgrades from level 1 to level 2. Level 10 on every gun
		// hides the button.
		for (int i = 0; i < 6; i++)
			Send(weapons, "btnleft");
		Frames(1);
		Send(weapons, "toupgrade");
		Assert.Equal(2, PlayerPrefsPro.GetIntArray("weapon_lv")[0]);
		PlayerPrefsPro.SetIntArray("weapon_lv", Enumerable.Repeat(10, 7).ToArray());
		Frames(1);
		Assert.False(weapons.BTN_UPGRADE.activeSelf);
	}

	[Fact]
	public void SetWeapon_shows_the_equipped_gun()
	{
		PlayerPrefs.SetInt("gun", 4);
		SetWeapon weapon = Scene<SetWeapon>(7);
		weapon.maxgun = 7;
		Frames(1);
		Assert.Equal(new[] { 4 }, Enumerable.Range(0, 7).Where(i => weapon.gunob[i].activeSelf));
	}

	[Fact]
	public void Gem_shop_tabs_switch_and_free_gems_loads_its_level()
	{
		Script_Shop shop = Scene<Script_Shop>();
		Frames(1);
		// The gold tab starts active with its sprite R2. togem swaps the panels and moves R2 to
		// the gem sprite.
		Assert.True(shop.goldob.activeSelf && !shop.gemobob.activeSelf && shop.sp_gold.spriteName == "R2");
		Send(shop, "togem");
		Frames(1);
		Assert.True(shop.gemobob.activeSelf && !shop.goldob.activeSelf && shop.sp_gem.spriteName == "R2");
		Send(shop, "tofreegems");
		Assert.Equal("freegem", Application.loadedLevelName);
		Send(shop, "torobby");
		Assert.Equal("robby", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, 0, 10, 2000)]
	[InlineData(1, 1, 50, 20000)]
	[InlineData(1, 0, 50, 10000)]
	[InlineData(3, 0, 200, 40000)]
	public void Gems_trade_for_gold_and_too_few_gems_are_refused(int pack, int eventBuy, int gems, int gold)
	{
		// Each pack's gem price is set as the whole wallet, so the trade leaves 0 gems and the
		// second click must be refused. Pack 1 pays 20000 with event_buy 1 and 10000 without.
		PlayerPrefs.SetInt("event_buy", eventBuy);
		EncryptedPlayerPrefs.SetInt("gem", gems);
		shop_script shop = Scene<shop_script>();
		Frames(1);
		Click(shop, "trans_gem", pack);
		Assert.Equal(new[] { 0, gold }, new[] { "gem", "gold" }.Select(Wallet));
		Click(shop, "trans_gem", pack);
		Assert.Equal("click_error", LastSound(shop));
		Assert.Equal(gold, Wallet("gold"));
	}

	static shop_script GemShop()
	{
		shop_script shop = Scene<shop_script>();
		// Adds Buyob beside the shop before its first frame.
		shop.gameObject.AddComponent<Buyob>();
		Frames(1);
		return shop;
	}

	[Fact]
	public void A_gem_pack_left_unpaid_changes_nothing()
	{
		shop_script shop = GemShop();
		// GoogleIAB.paying is false, so the pack must add no gems and leave BUY empty.
		Click(shop, "purchase_inapp", 1);
		Assert.Equal(0, Wallet("gem"));
		Assert.Equal("", PlayerPrefs.GetString("BUY"));
	}

	[Fact]
	public void A_paid_gem_pack_credits_its_gems_once_and_lets_the_splash_through()
	{
		GoogleIAB.paying = true;
		PlayerPrefs.SetInt("event_buy", 2);
		// A second shop is built first, so two shops are in the scene. 100 gems still means the
		// pack is credited only once.
		GemShop();
		Click(GemShop(), "purchase_inapp", 1);
		Assert.Equal(100, Wallet("gem"));
		PlayerPrefs.SetInt("event_buy", 0);
		Click(GemShop(), "purchase_inapp", 0);
		// Pack 0 with event_buy 0 adds 10, making 110. The splash must then pass and reach the
		// lobby after 101 frames.
		Assert.Equal(110, Wallet("gem"));
		Scenes.Splash();
		Frames(101);
		Assert.Equal("robby", Application.loadedLevelName);
	}

	[Fact]
	public void Stats_panels_switch_and_show_the_four_stats()
	{
		PlayerPrefs.SetInt("Data_Rundistance", 1234);
		Mode_Information stats = Scene<Mode_Information>();
		Frames(1);
		Assert.True(stats.UI_NORMAL.activeSelf && !stats.UI_INFORMATION.activeSelf);
		Send(stats, "toinformation");
		Frames(1);
		Assert.True(stats.UI_INFORMATION.activeSelf && !stats.UI_NORMAL.activeSelf);
		// Only the run-distance label shows its saved 1234. The other three read 0.
		Assert.Equal(new[] { "0", "1234", "0", "0" }, new[] { stats.R1, stats.R2, stats.R3, stats.R4 }.Select(l => l.text));
		Send(stats, "toachi");
		Frames(1);
		Assert.True(stats.UI_ACHI.activeSelf && !stats.UI_INFORMATION.activeSelf);
		Send(stats, "toxbtn");
		Frames(1);
		Assert.True(stats.UI_NORMAL.activeSelf);
	}

	[Fact]
	public void Achievements_show_each_stat_against_its_goals()
	{
		PlayerPrefs.SetInt("score", 730);
		PlayerPrefs.SetInt("Data_Maxgold", 9);
		// Arrays of 20 entries, with two frames before the labels are read.
		Achievement_Script achievements = Scene<Achievement_Script>(20);
		Frames(2);
		// Label 1 shows the best score against 1000, and label 19 the best gold against 500000.
		Assert.Equal("(730/1000)", achievements.NUM_LABEL[1].text);
		Assert.Equal("(0/15)", achievements.NUM_LABEL[10].text);
		Assert.Equal("(9/500000)", achievements.NUM_LABEL[19].text);
	}

	[Fact]
	public void Wallet_labels_show_gold_gems_and_the_best_score()
	{
		Scenes.Lobby();
		EncryptedPlayerPrefs.SetInt("gold", 42);
		EncryptedPlayerPrefs.SetInt("gem", 7);
		PlayerPrefs.SetInt("score", 1300);
		Frames(1);
		// The lobby's labels are read by object name, and the strings must match exactly,
		// including the newline in the score label.
		Assert.Equal(new[] { "42", "7", "Score\n1300" }, new[] { "gold", "gem", "score" }.Select(n => GameObject.Find(n).GetComponent<UILabel>().text));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void Event_banners_follow_event_and_event_buy(int value)
	{
		PlayerPrefs.SetInt("event", value);
		PlayerPrefs.SetInt("event_buy", value);
		PlayerPrefs.SetInt("Mode", 1);
		Event_Game game = Scene<Event_Game>();
		Event_Mode mode = Scene<Event_Mode>();
		Event_Robby lobby = Scene<Event_Robby>();
		Event_Shop shop = Scene<Event_Shop>();
		// Switched off by hand, so that it must be turned back on when event is 1.
		game.Event_Gold_CLEAR.SetActive(false);
		Frames(1);
		Assert.Equal(value == 1, game.Event_Gold.activeSelf && game.Event_Gold_CLEAR.activeSelf && mode.Event_Gold2x.activeSelf);
		Assert.Equal(value > 0, lobby.Event_Shop.activeSelf && lobby.Event_Game.activeSelf);
		Assert.Equal(new[] { value == 1, value == 2 }, new[] { shop.Event_Gold.activeSelf, shop.Event_Gem.activeSelf });
		Game.gold = 8;
		Game.game_state = 8;
		Frames(1);
		// The gold labels are checked at state 8 for every value of event. "Event  +8" has two
		// spaces.
		Assert.Equal(new[] { "Event  +8", "8" }, new[] { game.Label_Gold.text, game.Label_Gold_Clear.text });
	}

	[Theory]
	[InlineData(0, 100, true)]
	[InlineData(1, 100, false)]
	[InlineData(0, -1, false)]
	public void Ads_show_unless_removed_and_the_interstitial_by_its_chance(int removed, int chance, bool shown)
	{
		// A chance of 100 shows both the banner and the interstitial. A chance of -1 shows
		// neither, and neither does an ad flag of 1.
		PlayerPrefs.SetInt("ad", removed);
		Add<Admob_Main>();
		Add<TestAD>().persent = chance;
		Frames(2);
		Assert.Equal(shown, AdMobAndroid.bannerCreated && AdMobAndroid.interstitialShown);
		Add<Hide_Banner>();
		Frames(1);
		Assert.True(AdMobAndroid.bannerHidden);
		// Hide_Banner hides the banner, and Out_Banner must show it again.
		Add<Out_Banner>();
		Frames(1);
		Assert.False(AdMobAndroid.bannerHidden);
	}

	[Fact]
	public void Leaderboards_show_when_signed_in_else_sign_in()
	{
		WORLDSCORE scores = Add<WORLDSCORE>();
		Frames(1);
		// The first call only signs in. The leaderboards open on the second.
		Send(scores, "worldscore");
		Assert.True(PlayGameServices.signedIn && !PlayGameServices.leaderboardsShown);
		Send(scores, "worldscore");
		Assert.True(PlayGameServices.leaderboardsShown);
	}

	[Fact]
	public void Music_mutes_while_bgm_is_1_and_lives_across_levels_and_FPS60_sets_60()
	{
		bgm music = Scene<bgm>();
		Add<FPS60>();
		PlayerPrefs.SetInt("bgm", 1);
		Frames(1);
		Assert.True(music.thisaudio.mute);
		Assert.Equal(60, Application.targetFrameRate);
		// The music object must outlive the level load and unmute once bgm is 0.
		Application.LoadLevel("robby");
		PlayerPrefs.SetInt("bgm", 0);
		Frames(2);
		Assert.False(music.thisaudio.mute);
		Assert.True(Exists("bgm"));
	}

	[Fact]
	public void Debug_button_fills_the_wallet_and_marks_this_device()
	{
		Add<TEST_GOLDGEM>();
		Frames(1);
		Host.Tap("addgold,gem");
		Frames(1);
		Assert.Equal(new[] { 999999, 999999 }, new[] { "gold", "gem" }.Select(Wallet));
		// BUY must hold this device's identifier after the tap.
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, PlayerPrefs.GetString("BUY"));
	}

	[Fact]
	public void Button_message_sends_its_number_on_its_trigger_to_the_target_and_its_children()
	{
		EncryptedPlayerPrefs.SetInt("gem", 20);
		shop_script parent = Scene<shop_script>(), child = Scene<shop_script>();
		child.transform.parent = parent.transform;
		UIButtonMessageInt button = Add<UIButtonMessageInt>();
		button.target = parent.gameObject;
		button.functionName = "trans_gem";
		button.includeChildren = true;
		button.trigger = UIButtonMessageInt.Trigger.OnPress;
		Frames(1);
		// The trigger is OnPress, so OnClick must change nothing.
		Send(button, "OnClick");
		Assert.Equal(20, Wallet("gem"));
		Send(button, "OnPress", true);
		// num is left unset, so pack 0's rate of 10 gems for 2000 gold applies. Run on both parent
		// and child, it gives 0 gems and 4000 gold.
		Assert.Equal(new[] { 0, 4000 }, new[] { "gem", "gold" }.Select(Wallet));
	}
}
