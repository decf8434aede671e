/*
 * Checks the four guns in Level_1 as a player uses them. Armed starts a Game from prefs lines,
 * plays into mission 1, taps the switch arrow as asked, and moves Zombie_N to three units ahead.
 * Each test then sends taps, holds, drags and waits, and reads back the printed lines, the
 * zombie's health, animations, drawn HUD text and the clip and reserve counters. Those counters
 * are statics (Pistola.Clips, M_16.Clips, ShotgunJS.Clips and Manage's reserves), so tests assign
 * them directly to stage an empty or partly filled clip.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GunTests
{
	/// <summary>
	/// These are screen points on the 1280 by 720 screen that Game sets, for the fire button, the
	/// reload button, the aim view toggle and the switch arrow.
	/// </summary>
	const string Fire = "tap 972 244", Reload = "tap 1190 240", AimView = "tap 1060 120", Arrow = "tap 1230 560";

	/// <summary>Level_1 with the zombie ahead put 3 m away; the switch arrow taps done well before a shot.</summary>
	static Game Armed(int arrowTaps = 0, params string[] prefs)
	{
		var game = new Game(prefs).ToLevel(1);
		for (int i = 0; i < arrowTaps; i++) game.Do(Arrow);
		game.Do("wait 0.6");
		// Fixing the distance at 3 keeps hits and damage independent of where the level placed the
		// zombie.
		GameObject.Find("Zombie_N").transform.position = new Vector3(0, 0, 3);
		return game;
	}

	static int Health => Game.Get<Enemy_1_health>("Zombie_N").health;
	/// <summary>
	/// Counts copies named as Instantiate names them, the original's name plus (Clone), such as
	/// blood or spark effects.
	/// </summary>
	static int Clones(string name) => Host.Objects.Count(o => o.name == name + "(Clone)");

	[Fact]
	public void W1_APistolShotHitsTheZombieAhead()
	{
		var game = Armed();
		// Fire is pressed without a release, so the muzzle flash stays on and the button alpha
		// stays at 1.2 until the release. The 0.6 s wait then brings the alpha to 0.3.
		var said = game.Said("press 972 244");
		Assert.Equal(new[] { "sound: ShootOne", "80", "sound: ShootOne" }, said);
		Assert.True(Game.Get<Renderer>("MuzzleFlash").enabled);
		Assert.Equal((16, 1, 1.2f), (Pistola.Clips, Clones("Blood"), Game.Get<GUITexture>("FireButton").color.a));
		Assert.True(Game.Get<Animation>("Gun_A").IsPlaying("Shoot"));
		game.Do("release 972 244");
		Assert.False(Game.Get<Renderer>("MuzzleFlash").enabled);
		game.Do("wait 0.6");
		Assert.Equal(0.3f, Game.Get<GUITexture>("FireButton").color.a);
	}

	[Fact]
	public void W1_AHeadShotDeals51AndAnythingElseThrowsSparks()
	{
		var game = Armed().Do("drag 900 360 0 5");
		Assert.Contains("51", game.Said(Fire));
		Assert.Equal(49, Health);
		game.Do("drag 900 360 0 -5", "wait 0.2");
		GameObject.Find("Zombie_N").tag = "Untagged";
		game.Do(Fire);
		Assert.Equal((49, 1), (Health, Clones("Sparks")));
	}

	[Fact]
	public void W1_ShotsAre018SecondsApartAndAnEmptyClipReloadsInstead()
	{
		// The second tap comes inside the 0.18 s gap, so only one round leaves the clip (17 to 16)
		// and health falls once, to 80. After the 0.1 s wait the next tap fires again (15, 60).
		var game = Armed().Do(Fire, Fire);
		Assert.Equal((15 + 1, 80), (Pistola.Clips, Health));
		game.Do("wait 0.1", Fire);
		Assert.Equal((15, 60), (Pistola.Clips, Health));
		// With the clip at 0, a fire tap reloads instead of shooting. It takes 17 from the reserve
		// of 200, leaving 183, and health stays at 60.
		Pistola.Clips = 0;
		Assert.Contains("sound: ReloadClip", game.Said(Fire));
		Assert.Equal((17, 183, 60), (Pistola.Clips, Manage.Balas_Gun, Health));
	}

	/// <summary>
	/// Worked cases: 5 and 200 take 12 to give 17 and 188. 10 and 4 take all 4 to give 14 and 0. An
	/// empty reserve leaves the clip as it is.
	/// </summary>
	[Theory]
	[InlineData(5, 200, 17, 188)]
	[InlineData(10, 4, 14, 0)]
	[InlineData(10, 12, 17, 5)]
	[InlineData(0, 16, 16, 0)]
	[InlineData(10, 0, 10, 0)]
	public void W1_TheReloadButtonTopsUpFromTheReserve(int clip, int reserve, int clipAfter, int reserveAfter)
	{
		var game = Armed();
		(Pistola.Clips, Manage.Balas_Gun) = (clip, reserve);
		game.Do("wait 0.1", Reload);
		Assert.Equal((clipAfter, reserveAfter), (Pistola.Clips, Manage.Balas_Gun));
	}

	[Fact]
	public void W1_AimViewWalkAndCrosshair()
	{
		var game = Armed().Do(AimView, "wait 0.1");
		Assert.Equal(45, Game.Get<Camera>("CameraPivot").fieldOfView);
		Assert.True(GameObject.Find("Gun_A_Vision") && !GameObject.Find("Gun_A_hb"));
		Assert.True(Game.Get<Aim>("Player").Vision && !Game.Get<Aim>("Player").GunVision);
		Assert.False(game.Drew("texture Aimtexture"));
		game.Do(AimView, "wait 0.1");
		Assert.Equal(66, Game.Get<Camera>("CameraPivot").fieldOfView);
		Assert.True(GameObject.Find("Gun_A_hb") && !GameObject.Find("Gun_A_Vision"));
		Assert.True(game.Drew("texture Aimtexture"));
		// A single frame with one moved touch on the left of the screen starts the walk animation
		// at half speed.
		Host.Step(Commands.Frame, new[] { Host.Touch(TouchPhase.Moved, new Vector2(150, 150), new Vector2(10, 0)) });
		Animation gun = Game.Get<Animation>("Gun_A");
		Assert.True(gun.IsPlaying("Gun_Walk"));
		Assert.Equal(0.5f, gun["Gun_Walk"].speed);
	}

	[Fact]
	public void W2_TheM16ShootsOnceATapAndTurnsAutomaticWhenHeld()
	{
		var game = Armed(1, "Guns int 1");
		Assert.Contains("65", game.Said(Fire));
		Assert.Equal(32, M_16.Clips);
		// Inside the delay the second tap fires nothing, so the clip stays at 32 and health at 65.
		game.Do("wait 0.1", Fire);
		Assert.Equal((32, 65), (M_16.Clips, Health));
		game.Do("wait 0.4");
		GameObject.Find("Zombie_N").GetComponent<Enemy_1_health>().health = 1000;
		// Health was raised to 1000, so the zombie outlives the burst, and health equals 1000
		// minus 60 per round spent. The 26 to 29 range allows 3 to 6 rounds, all under one
		// ShootMachine sound.
		var said = game.Said("drag 900 360 0 5", "wait 0.4", "press 972 244", "wait 0.5");
		Assert.Single(said, "sound: ShootMachine");
		Assert.True(Game.Get<M_16>("M16_ani").Onmachine);
		Assert.InRange(M_16.Clips, 26, 29);
		Assert.Equal(1000 - 60 * (32 - M_16.Clips), Health);
		game.Do("release 972 244", "wait 0.6");
		Assert.False(Game.Get<M_16>("M16_ani").Onmachine);
		int left = M_16.Clips;
		game.Do("wait 0.5");
		Assert.Equal(left, M_16.Clips);
	}

	[Fact]
	public void W2_AutomaticFireReloadsWhenEmpty()
	{
		var game = Armed(1, "Guns int 1").Do("press 972 244", "wait 0.3");
		// One round left in a held burst runs dry and reloads once. It takes 33 from the 200
		// reserve, leaving 167, and automatic mode ends.
		M_16.Clips = 1;
		Assert.Single(game.Said("wait 0.3", "wait 0.7"), "sound: ReloadClip");
		Assert.Equal((33, 167), (M_16.Clips, Manage.Balas_m16));
		Assert.False(Game.Get<M_16>("M16_ani").Onmachine);
	}

	/// <summary>
	/// Worked cases: 10 and 200 take 23 to reach 33, leaving 177. 10 and 15 take all 15 to reach
	/// 25.
	/// </summary>
	[Theory]
	[InlineData(10, 200, 33, 177)]
	[InlineData(10, 15, 25, 0)]
	[InlineData(10, 0, 10, 0)]
	public void W2_TheM16ReloadsFullOrPartly(int clip, int reserve, int clipAfter, int reserveAfter)
	{
		var game = Armed(1, "Guns int 1");
		(M_16.Clips, Manage.Balas_m16) = (clip, reserve);
		game.Do("wait 0.1", Reload);
		Assert.Equal((clipAfter, reserveAfter), (M_16.Clips, Manage.Balas_m16));
	}

	[Fact]
	public void W3_TheShotgunFiresThreeRaysThatWidenWithDistance()
	{
		var game = Armed(1, "Guns2 int 1");
		GameObject.Find("Zombie_N").GetComponent<Enemy_1_health>().health = 1000;
		// Each ray that hits deals 100. At 5 units one ray hits (1000 to 900); at 2 units all
		// three hit (900 to 600). The tap after only 0.5 s fires nothing.
		GameObject.Find("Zombie_N").transform.position = new Vector3(0, 0, 5);
		game.Do(Fire);
		Assert.Equal((7, 900), (ShotgunJS.Clips, Health));
		Assert.True(Game.Get<Enemy_1_health>("Zombie_N").shootgun);
		game.Do("wait 0.5", Fire);
		Assert.Equal((7, 900), (ShotgunJS.Clips, Health));
		GameObject.Find("Zombie_N").transform.position = new Vector3(0, 0, 2);
		game.Do("wait 0.3", Fire);
		Assert.Equal((6, 600), (ShotgunJS.Clips, Health));
		game.Do("drag 900 360 0 8", "wait 0.7", Fire);
		Assert.Contains("130", game.Lines);
	}

	/// <summary>
	/// Worked cases: 3 and 200 take 5 to reach 8, leaving 195. 3 and 6 take 5, leaving 1.
	/// </summary>
	[Theory]
	[InlineData(3, 200, 8, 195)]
	[InlineData(3, 6, 8, 1)]
	[InlineData(3, 0, 3, 0)]
	public void W3_TheShotgunReloadsFullOrPartly(int clip, int reserve, int clipAfter, int reserveAfter)
	{
		var game = Armed(1, "Guns2 int 1");
		(ShotgunJS.Clips, Manage.Balas_Shootgun) = (clip, reserve);
		game.Do("wait 0.1", Reload);
		Assert.Equal((clipAfter, reserveAfter), (ShotgunJS.Clips, Manage.Balas_Shootgun));
	}

	[Fact]
	public void W4_TheOlderPistolReloadsShootsAndDrawsItsCount()
	{
		var game = Armed();
		// Gun_A is switched off so that only the hand-built PistolaCopy, with its clips, sounds
		// and camera pivot, answers the fire tap.
		GameObject.Find("Gun_A").SetActive(false);
		var old = new GameObject("OldPistol");
		PistolaCopy copy = old.AddComponent<PistolaCopy>();
		Animation clips = old.AddComponent<Animation>();
		foreach (string clip in new[] { "Shoot", "walk", "Reload" }) Host.AddClip(clips, clip, 0.5f);
		old.AddComponent<AudioSource>();
		copy.Pivote = GameObject.Find("CameraPivot").transform;
		copy.ShootOne = Host.Sound("ShootOne", 1);
		copy.ReloadClip = Host.Sound("ReloadClip", 1);
		game.Do("wait 0.1");
		Assert.True(game.Drew("\"Balas_Gun 0 / 200\""));
		// Its clip starts at 0, as the drawn 0 / 200 shows, so the first tap reloads 17 and leaves
		// 183.
		Assert.Contains("sound: ReloadClip", game.Said(Fire));
		Assert.Equal((17, 183), (copy.Clips, Manage.Balas_Gun));
		game.Do("wait 1.6");
		Assert.Contains("85", game.Said(Fire));
		GameObject.Find("Zombie_N").transform.position = new Vector3(0, 0, 3);
		game.Do("drag 900 360 0 5", "wait 0.2");
		Assert.Contains("50", game.Said(Fire));
		Assert.True(game.Drew("\"Balas_Gun 15 / 183\"") && game.Drew("texture"));
		(copy.Clips, Manage.Balas_Gun) = (5, 16);
		game.Do("wait 1.6", Reload);
		Assert.Equal((17, 4), (copy.Clips, Manage.Balas_Gun));
	}

	[Fact]
	public void W5_HoldingFire1CountsOnceEveryDelay()
	{
		var game = new Game().Do("wait 1.5");
		new GameObject("Gun").AddComponent<MachineGunCoroutine>();
		Host.Hold("Fire1", true);
		// Held for 1 s, the button prints 0 to 3. After the release, one more count, 4, still
		// comes.
		Assert.Equal(new[] { "0", "1", "2", "3" }, game.Said("wait 1"));
		Host.Hold("Fire1", false);
		Assert.Equal(new[] { "4" }, game.Said("wait 1"));
	}
}
