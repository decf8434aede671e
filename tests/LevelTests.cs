/*
 * Plays whole missions through the lobby and checks what a player meets there: restored and saved
 * prefs, the HUD, the pause and death menus, gun switching, first aid, attacks, exits, spawn
 * zones, doors, camera turning and the blood overlay. Level starts a fresh Game from prefs lines
 * and enters the chosen mission. Tests then send taps, clicks, keys, drags, trigger entries and
 * waits. They check active objects, shared statics such as Manage.VidaPlayer and Time.timeScale,
 * printed lines, what OnGUI drew and the prefs file written on save.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	static Game Level(int mission, params string[] prefs) => new Game(prefs).ToLevel(mission);
	static bool Active(string name) => GameObject.Find(name) != null;
	/// <summary>
	/// Counts only active enemies, clones included, so spawn checks compare against the count taken
	/// before.
	/// </summary>
	static int Enemies() => Host.Objects.Count(o => o.tag == "Enemy" && o.active);

	[Fact]
	public void L1_LevelStartRestoresTheSaveAndDrawsTheHud()
	{
		// The HUD shows a reserve of 31 beside the full clip of 17, along with gold 77, 3 kits and
		// health 100. Aimsens becomes the turn speed, and owning the M16 shows the arrow while the
		// pistol is still the gun held.
		var game = Level(1, "Balas_Gun int 31", "Oro int 77", "FirstAid int 3", "Aimsens float 12.5", "Guns int 1");
		Assert.Equal(100, Manage.VidaPlayer);
		Assert.Equal(12.5f, Game.Get<Aim>("Player").SpeedRot);
		Assert.True(Active("Gun_A") && !Active("M16_ani") && !Active("Shotgun_A"));
		Assert.True(Active("Flecha_GUI"));
		foreach (string text in new[] { "\"17 / 31\"", "\"77\"", "\"3\"", "\"100\"" }) Assert.True(game.Drew(text), text);
	}

	[Fact]
	public void L1_TheSwitchArrowIsHiddenWithOnlyThePistol()
	{
		Level(1);
		Assert.False(Active("Flecha_GUI"));
	}

	[Fact]
	public void L2_PauseStopsTimeAndResumeReturnsToThePistol()
	{
		// The M16 is selected before the pause, so the resume check shows that the pistol comes
		// back instead.
		var game = Level(1, "Guns int 1").Do("tap 1230 560", "click 40 40", "wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.Drew("skin SkinPaused"));
		Assert.False(Active("Gun_A") || Active("M16_ani"));
		Assert.False(Game.Get<FirstPersonControl>("Player").enabled);
		Assert.True(Game.Get<Aim>("Player").Endgame);
		Assert.False(Game.Get<GUITexture>("FireButton").enabled);
		// These menu clicks leave the turn speed at 40 and time running, and Quit then writes the
		// sensitivity to the prefs file.
		game.Do("click 100 350", "click 919.5 400", "click 1220 50", "click 100 200", "wait 0.1");
		Assert.Equal(40, Game.Get<Aim>("Player").SpeedRot, 1);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("Gun_A") && !Active("M16_ani"));
		Assert.True(Game.Get<FirstPersonControl>("Player").enabled);
		Application.Quit();
		Assert.Contains("Aimsens float 40", game.Saved);
	}

	[Fact]
	public void L2_EscapeOpensTheMenuAndQuitSavesAndLoadsTheLobby()
	{
		var game = Level(1).Do("key escape", "wait 0.1");
		Assert.True(game.Drew("skin SkinPaused"));
		Manage.Oro = 42;
		var said = game.Said("click 100 520", "wait 0.1");
		Assert.Equal(new[] { "ad: interstitial shown", "scene: Looby" }, said.Take(2));
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("Oro int 42", game.Saved);
	}

	[Theory]
	[InlineData("Guns int 1", "M16_ani", "Gun_A", "M16_ani")]
	[InlineData("Guns2 int 1", "Shotgun_A", "Gun_A", "Shotgun_A")]
	[InlineData("Guns int 1|Guns2 int 1", "M16_ani", "Shotgun_A", "Gun_A")]
	[InlineData("", "Gun_A", "Gun_A", "Gun_A")]
	public void L3_TheArrowCyclesTheOwnedGuns(string owned, string first, string second, string third)
	{
		// The empty case splits into one empty prefs line, which the prefs reader skips because it
		// lacks three parts. Only the pistol is owned, so every tap keeps Gun_A.
		var game = Level(1, owned.Split('|'));
		foreach (string held in new[] { first, second, third })
		{
			game.Do("tap 1230 560");
			Assert.Equal(new[] { held }, new[] { "Gun_A", "M16_ani", "Shotgun_A" }.Where(Active));
		}
	}

	[Theory]
	[InlineData(90, 2, 100, 1)]
	[InlineData(50, 1, 90, 0)]
	[InlineData(90, 0, 90, 0)]
	[InlineData(100, 2, 100, 2)]
	public void L4_AKitHealsFortyUpToAHundred(int health, int kits, int healthAfter, int kitsAfter)
	{
		// Worked cases: 90 with 2 kits heals to 100 and uses one kit. 50 gains 40 to reach 90.
		// With 0 kits, or at full health, nothing changes.
		var game = Level(1, $"FirstAid int {kits}");
		Manage.VidaPlayer = health;
		game.Do("tap 1160 450");
		Assert.Equal(healthAfter, Manage.VidaPlayer);
		Assert.Equal(kitsAfter, Game.Get<Manage>("Manager").FirstAid);
	}

	[Fact]
	public void L5_AnAttackHurtsAndBloodiesTheScreenThenItFades()
	{
		var game = Level(1);
		GUITexture blood = Game.Get<GUITexture>("Blood_Screen");
		// Waits in 0.033 s steps, at most 300 of them, for the first attack. One hit takes 7,
		// leaving 93.
		for (int i = 0; i < 300 && Manage.VidaPlayer == 100; i++) game.Do("wait 0.033");
		Assert.Equal(93, Manage.VidaPlayer);
		game.Do("wait 0.233");
		Assert.True(blood.color.a > 0.69f);
		game.Do("wait 0.333");
		Assert.InRange(blood.color.a, 0.5f, 0.65f);
	}

	[Fact]
	public void L5_AtZeroTheDeathScreenShowsAndItsButtonSavesAndLeaves()
	{
		var game = Level(1);
		Manage.VidaPlayer = 0;
		Assert.Contains("sound: deadsound", game.Said("wait 0.1"));
		Assert.True(Active("CamDead"));
		Assert.True(game.Drew("skin Misionfail"));
		Assert.False(Game.Get<FirstPersonControl>("Player").enabled);
		// Two escapes on the death screen bring back neither the gun nor movement. The death
		// screen's button saves the kit count, which is 0 since no prefs line set one.
		game.Do("key escape", "key escape", "wait 0.1");
		Assert.False(Active("Gun_A") || Game.Get<FirstPersonControl>("Player").enabled);
		Assert.Contains("scene: Looby", game.Said("click 1000 620"));
		Assert.Contains("FirstAid int 0", game.Saved);
	}

	[Fact]
	public void L6_WithEnemiesLeftTheExitAsksToKillThemFor3Seconds()
	{
		var game = Level(1).Do("enter Exit", "wait 0.1");
		Assert.True(game.Drew("kill all zombies"));
		game.Do("wait 3");
		Assert.False(game.Drew("kill all zombies"));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(5)]
	public void L6_AClearedMissionSavesUnlocksTheNextAndReturnsToTheLobby(int mission)
	{
		var game = Level(mission, $"Mision{mission} int {mission}");
		// Destroy acts at the end of a frame, so one 0.1 s wait runs before the exit is entered.
		Object.Destroy(GameObject.Find("Zombie_N"));
		var said = game.Said("wait 0.1", "enter Exit", "wait 0.1");
		// The three lines come in this order. A second exit entry and the next 6.5 s print
		// nothing, and the lobby loads within the following 0.5 s.
		Assert.Equal(new[] { "ad: banner hidden", "sound: SoundComplete", "ad: interstitial shown" }, said);
		Assert.True(game.Drew("skin Complete"));
		Assert.Empty(game.Said("enter Exit", "wait 6.5"));
		Assert.Contains("scene: Looby", game.Said("wait 0.5"));
		game.ToLobby().Do("click 900 250", "wait 0.1");
		Assert.True(game.Drew($"texture lv{mission + 1}On"));
	}

	[Fact]
	public void L6_MissionSixShowsTheEndingThenOpensThePage()
	{
		var game = Level(6, "Mision6 int 6");
		Object.Destroy(GameObject.Find("Zombie_N"));
		Assert.Contains("sound: Ednsound", game.Said("wait 0.1", "enter Exit", "wait 0.1"));
		Assert.True(game.Drew("skin EndS"));
		Assert.False(Active("Gun_A"));
		Assert.True(Game.Get<Aim>("Player").Endgame);
		// Thirty seconds after the ending, the page is opened and then the lobby loads, in that
		// order.
		var said = game.Said("wait 30");
		Assert.Equal(new[] { "url: https://www.facebook.com/Gartebexgames", "scene: Looby" }, said.Where(l => l.StartsWith("url") || l.StartsWith("scene")));
	}

	[Theory]
	[InlineData(1, 3)]
	[InlineData(2, 4)]
	[InlineData(3, 4)]
	[InlineData(4, 4)]
	[InlineData(5, 4)]
	[InlineData(6, 8)]
	[InlineData(7, 5)]
	[InlineData(8, 3)]
	[InlineData(9, 5)]
	[InlineData(10, 1)]
	public void L7_ThePlayerSpawnsTheWaveOfTheZone(int level, int wave)
	{
		// Each Spawn_N zone in Level_1 adds its own count, for example 8 for Spawn_6 and 1 for
		// Spawn_10. The zone switches off after use, and every enemy clone appears at (-4, 0, 4).
		var game = Level(1);
		int before = Enemies();
		game.Do($"enter Spawn_{level}");
		Assert.Equal(before + wave, Enemies());
		Assert.False(Active($"Spawn_{level}"));
		Assert.All(Host.Objects.Where(o => o.name.EndsWith("(Clone)") && o.tag == "Enemy"), o => Assert.True(Vector3.Distance(o.transform.position, new Vector3(-4, 0, 4)) < 0.1f));
	}

	[Fact]
	public void L7_AnyOtherColliderSpawnsNothingAndLeavesTheZoneForThePlayer()
	{
		var game = Level(1);
		int before = Enemies();
		// When Zombie_N enters the zone, it spawns nothing and stays active, so the player's later
		// entry still brings its 3 enemies.
		game.Do("enter Spawn_1 Zombie_N");
		Assert.Equal(before, Enemies());
		Assert.True(Active("Spawn_1"));
		game.Do("enter Spawn_1");
		Assert.Equal(before + 3, Enemies());
	}

	[Fact]
	public void L8_DoorsOpenAndCloseForThePlayerOnly()
	{
		var game = Level(1);
		// A door ignores a zombie with its normal tag. It opens and closes for one retagged
		// OpenDoors, just as it does for the player.
		Assert.Empty(game.Said("enter Door_L Zombie_N"));
		Assert.Contains("sound: Open_Door", game.Said("enter Door_Corridor"));
		Assert.True(Game.Get<Animation>("Door_Corridor").IsPlaying("Dorr_Corredo_Open"));
		Assert.Contains("sound: Close_Door", game.Said("leave Door_Corridor"));
		Assert.True(Game.Get<Animation>("Door_Corridor").IsPlaying("Dorr_Corredor_Close"));
		GameObject.Find("Zombie_N").tag = "OpenDoors";
		Assert.Contains("sound: Open_Door", game.Said("enter Door_L Zombie_N"));
		Assert.True(Game.Get<Animation>("Door_L").IsPlaying("Dorr_1_L_open"));
		Assert.Contains("sound: Close_Door", game.Said("leave Door_L Zombie_N"));
		Assert.True(Game.Get<Animation>("Door_L").IsPlaying("Door_1_L_Close"));
	}

	[Fact]
	public void L9_ADragOnTheRightHalfTurnsThePlayerAndTheCamera()
	{
		var game = Level(1);
		// A 15 by 5 drag turns 30 and pitches 10. Aim view multiplies both by 1.65 (49.5, 16.5)
		// and GunVision by 3.3 (99, 33).
		Assert.Contains("player turn 30 pitch 10", game.Said("drag 900 360 15 5", "show"));
		game.Do("tap 1060 120");
		Assert.Contains("player turn 49.5 pitch 16.5", game.Said("drag 900 360 15 5", "show"));
		Game.Get<Aim>("Player").GunVision = true;
		Assert.Contains("player turn 99 pitch 33", game.Said("drag 900 360 15 5", "show"));
		Assert.Contains("player turn 99 pitch 33", game.Said("drag 300 360 15 5", "show"));
		Game.Get<Aim>("Player").Endgame = true;
		Assert.Contains("player turn 99 pitch 33", game.Said("drag 900 360 15 5", "show"));
	}

	[Fact]
	public void L10_TheOverlayStartsClearAtScreenSizePlusAFifthRisesOnDps1AndFades()
	{
		var game = Level(1);
		GUITexture overlay = Game.Get<GUITexture>("GUI_Blood");
		// The overlay starts clear and a fifth larger than the 1280 by 720 screen, at 1536 by 864.
		Assert.Equal((0f, 1536f, 864f), (overlay.color.a, overlay.pixelInset.width, overlay.pixelInset.height));
		Game.Get<Blood_GUI>("GUI_Blood").Dps_1();
		game.Do("wait 0.233");
		// Dps_1 sets the alpha to 0.7, and the next 0.033 s step lowers it by 0.03, to 0.67.
		Assert.Equal(0.7f, overlay.color.a, 3);
		game.Do("wait 0.033");
		Assert.Equal(0.67f, overlay.color.a, 3);
		// A Blood_GUI on an object with no GUITexture must run a frame without printing an error
		// line.
		new GameObject("Overlay").AddComponent<Blood_GUI>();
		Assert.DoesNotContain(game.Said("wait 0.033"), l => l.StartsWith("error"));
		Assert.Equal(0f, overlay.color.a);
	}
}
