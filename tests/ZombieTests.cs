/*
 * Plays Level_1 through the Game harness and checks each zombie type's speed, health, attack
 * damage, gold reward, hit reactions and death. It also checks the zombie sound picker, bullet
 * lifetime, the scrolling surface and two small data types. Player health in Manage.VidaPlayer
 * starts at 100 and gold is in Manage.Oro, so each attack or kill is read as a fall or rise in
 * those values. Helpers swap in a chosen zombie prefab for the level's own zombie, find a zombie's
 * head and wait until the first attack lands.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ZombieTests
{
	/// <summary>Level_1 with the zombie ahead removed and one of the spawners' prefabs cloned at the point.</summary>
	static GameObject Spawn(Game game, Func<Instantiate, GameObject> kind, Vector3 at)
	{
		Object.Destroy(GameObject.Find("Zombie_N"));
		var zombie = (GameObject)Object.Instantiate(kind(Game.Get<Instantiate>("Spawn_1")), at, Quaternion.identity);
		game.Do("wait 0.1");
		return zombie;
	}

	/// <summary>
	/// Matching on the root means the zombie passed in must itself be a root object.
	/// </summary>
	static GameObject Head(GameObject zombie) => Host.Objects.First(o => o.tag == "Enemy_Head" && o.transform.root == zombie.transform);

	static void WaitForAttack(Game game)
	{
		// Steps at most 600 frames of 0.033 s, about 19.8 s, and stops as soon as player health
		// leaves 100.
		for (int i = 0; i < 600 && Manage.VidaPlayer == 100; i++) game.Do("wait 0.033");
	}

	[Fact]
	public void E1_TheBasicZombieChasesAttacksOncePerClipAndDiesOnce()
	{
		var game = new Game("Oro int 10").ToLevel(1);
		GameObject zombie = GameObject.Find("Zombie_N");
		Assert.Equal(0.7f, zombie.GetComponent<NavMeshAgent>().speed);
		IA_Basica ai = zombie.GetComponent<IA_Basica>();
		// Filling every action slot with Walk_5 and clearing Caminando forces a known walk clip.
		Array.Fill(ai.actions, "Walk_5");
		ai.Caminando = false;
		game.Do("wait 1.5");
		Assert.True(zombie.animation.IsPlaying("Walk_5"));
		WaitForAttack(game);
		// The attack lands with the zombie between 1.2 and 1.3 along z, and each hit takes 7
		// health.
		Assert.InRange(zombie.transform.position.z, 1.2f, 1.3f);
		Assert.Equal(93, Manage.VidaPlayer);
		Assert.StartsWith("sound: Attack_", game.Lines.Last());
		Assert.True(Manage.sangrando);
		game.Do("wait 0.9");
		// The next hit needs about 1.1 s of the attack clip, so health is 93 after 0.9 s and 86
		// after 1.1 s.
		Assert.Equal(93, Manage.VidaPlayer);
		game.Do("wait 0.2");
		Assert.Equal(86, Manage.VidaPlayer);
		game.Do("tap 972 244", "wait 0.2", "tap 972 244", "wait 0.2", "tap 972 244", "wait 0.2", "tap 972 244", "wait 0.2", "tap 972 244");
		// Five taps kill it, paying 5 gold on top of the saved 10.
		Assert.Equal(15, Manage.Oro);
		Assert.Equal(0, zombie.GetComponent<CapsuleCollider>().radius);
		Assert.True(zombie.animation.IsPlaying("Dead_1_Falling_front"));
		// A hit after death pays nothing more; the body remains at 4.5 s and is gone by 5.1 s.
		zombie.SendMessage("Damage", 20);
		game.Do("wait 4.5");
		Assert.Equal(15, Manage.Oro);
		Assert.True(zombie);
		game.Do("wait 0.6");
		Assert.False(zombie);
	}

	[Fact]
	public void E1_BodyHeadAndShotgunHitsEachHaveTheirReaction()
	{
		var game = new Game().ToLevel(1);
		GameObject zombie = GameObject.Find("Zombie_N");
		IA_Basica ai = zombie.GetComponent<IA_Basica>();
		// A body hit sets Getshoot, plays Getting_shot_1 and stops the agent, all within 0.5 s.
		zombie.SendMessage("Damage", 20);
		Assert.True(ai.Getshoot && zombie.animation.IsPlaying("Getting_shot_1"));
		Assert.Equal(0, zombie.GetComponent<NavMeshAgent>().speed);
		game.Do("wait 0.5");
		Assert.False(ai.Getshoot);
		// A head hit produces the output lines "Head" and "51" before Headshot plays.
		Assert.Equal(new[] { "Head", "51" }, game.Said(() => Head(zombie).SendMessage("Damage", 51)));
		Assert.True(zombie.animation.IsPlaying("Headshot"));
		game.Do("wait 1.1");
		Assert.Contains("sound: Clip_Dead_1", game.Said(() => zombie.SendMessage("ShootgunDMG", 10)));
		Assert.True(ai.Getshoot && zombie.animation.IsPlaying("Getting_Hypershot"));
		// 19 is the health expected after hits of 20, 51 and 10.
		Assert.Equal(19, zombie.GetComponent<Enemy_1_health>().health);
	}

	[Theory]
	[InlineData("Damage", true)]
	[InlineData("ShootgunDMG", false)]
	public void E1_TheLastHitsFlagPicksTheDeath(string hit, bool falls)
	{
		var game = new Game().ToLevel(1);
		GameObject zombie = GameObject.Find("Zombie_N");
		// A killing Damage plays the forward fall and a killing ShootgunDMG does not; either pays
		// 5.
		zombie.SendMessage(hit, 100);
		game.Do("wait 0.1");
		Assert.True(zombie.GetComponent<IA_Basica>().Muerto);
		Assert.Equal(falls, zombie.animation.IsPlaying("Dead_1_Falling_front"));
		Assert.Equal(5, Manage.Oro);
	}

	[Fact]
	public void E2_TheMediumZombieWalksFasterHitsHarderAndIsKnockedDownByTheShotgun()
	{
		var game = new Game().ToLevel(1);
		GameObject zombie = Spawn(game, s => s.zombieM1, new Vector3(0, 0, 4));
		// The medium zombie has 150 health and speed 1.2, and its hit takes 9.
		Assert.Equal((150, 1.2f), (zombie.GetComponent<Enemy_Medio_health>().health, zombie.GetComponent<NavMeshAgent>().speed));
		WaitForAttack(game);
		Assert.Equal(91, Manage.VidaPlayer);
		// 100 shotgun damage knocks it down, shrinking the collider to height 0.3 and centre 0.3
		// until it stands up about three seconds later.
		zombie.SendMessage("ShootgunDMG", 100);
		CapsuleCollider body = zombie.GetComponent<CapsuleCollider>();
		Assert.Equal((0.3f, 0.3f), (body.height, body.center.y));
		game.Do("wait 1.6");
		Assert.True(zombie.animation.IsPlaying("Stan_Up_front_back"));
		game.Do("wait 1.5");
		Assert.Equal((1.17f, 0.75f), (body.height, body.center.y));
		Assert.False(zombie.GetComponent<IA_Media>().Getshoot);
		// The last 50 of its 150 health go, paying 8.
		zombie.SendMessage("Damage", 50);
		game.Do("wait 0.1");
		Assert.Equal(8, Manage.Oro);
	}

	[Fact]
	public void E3_TheAdvancedZombieRunsHitsFor14AndPays10()
	{
		var game = new Game().ToLevel(1);
		GameObject zombie = Spawn(game, s => s.zombieA1, new Vector3(0, 0, 5));
		// The advanced zombie has 200 health and speed 1.6, runs with one of two clips and hits
		// for 14.
		Assert.Equal((200, 1.6f), (zombie.GetComponent<Enemy_Avanzado_health>().health, zombie.GetComponent<NavMeshAgent>().speed));
		Assert.True(zombie.animation.IsPlaying("Run_1") || zombie.animation.IsPlaying("Run_2"));
		WaitForAttack(game);
		Assert.Equal(86, Manage.VidaPlayer);
		// 150 to the head plus 50 to the body use up all 200 and pay 10.
		Head(zombie).SendMessage("Damage", 150);
		zombie.SendMessage("Damage", 50);
		game.Do("wait 0.1");
		Assert.Equal(10, Manage.Oro);
		Assert.True(zombie.GetComponent<IA_Avanzada>().Muerto);
	}

	[Fact]
	public void E4_TheToxicZombieWalksThenRunsHitsFor15AndDiesWhole()
	{
		var game = new Game().ToLevel(1);
		GameObject zombie = Spawn(game, s => s.Tyrant, new Vector3(0, 0, 60));
		NavMeshAgent agent = zombie.GetComponent<NavMeshAgent>();
		Assert.Equal(1800, zombie.GetComponent<Toxic_health>().health);
		// The toxic zombie walks at 0.8 for about ten seconds, then runs at 3.4.
		game.Do("wait 9.8");
		Assert.Equal(0.8f, agent.speed);
		game.Do("wait 0.2");
		Assert.Equal(3.4f, agent.speed);
		Assert.True(zombie.animation.IsPlaying("Toxic_Run"));
		// A 100 hit makes it flinch for less than 0.3 s and leaves 1700 of its 1800.
		zombie.SendMessage("Damage", 100);
		Assert.True(zombie.GetComponent<IA_Toxic>().Getshoot);
		game.Do("wait 0.3");
		Assert.False(zombie.GetComponent<IA_Toxic>().Getshoot);
		// Moving it close lets it land a hit of 15 without a long chase.
		zombie.transform.position = new Vector3(0, 0, 4);
		WaitForAttack(game);
		Assert.Equal(85, Manage.VidaPlayer);
		Assert.Contains("sound: AuAttack", game.Lines);
		Head(zombie).SendMessage("ShootgunDMG", 130);
		// A 130 shotgun hit to the head leaves 1700 - 130 = 1570.
		Assert.Equal(1570, zombie.GetComponent<Toxic_health>().health);
		Head(zombie).SendMessage("Damage", 1570);
		// The kill pays 30, and within five seconds the zombie and its head are removed.
		Assert.Contains("sound: Audead", game.Said("wait 0.1"));
		Assert.Equal(30, Manage.Oro);
		game.Do("wait 5");
		Assert.DoesNotContain(Host.Objects, o => o.name.StartsWith("Zombie_Tyrant") || o.name == "Head");
	}

	[Fact]
	public void E5_TheBasicCopyChasesWalksAndHitsFor9()
	{
		var game = new Game().ToLevel(1);
		Object.Destroy(GameObject.Find("Zombie_N"));
		GameObject zombie = Scenes.Zombie("N");
		zombie.transform.position = new Vector3(0, 0, 3);
		Object.Destroy(zombie.GetComponent<IA_Basica>());
		// Replaces IA_Basica with IA_BasicaCopy, whose three action slots start empty.
		zombie.AddComponent<IA_BasicaCopy>().actions = new string[3];
		var said = game.Said("wait 0.1");
		Assert.Contains(said, l => l.StartsWith("Walk_"));
		// The copy walks at 0.5 with one of three walk clips and hits for 9.
		Assert.Equal(0.5f, zombie.GetComponent<NavMeshAgent>().speed);
		Assert.Contains(new[] { "Walk_1", "Walk_2", "Walk_3" }, zombie.animation.IsPlaying);
		WaitForAttack(game);
		Assert.Equal(91, Manage.VidaPlayer);
	}

	[Fact]
	public void E6_AttackSoundsPickAClipUnlessOneIsPlayingAndTheDeathSoundRestarts()
	{
		var game = new Game().ToLevel(1);
		Object.Destroy(GameObject.Find("Zombie_N"));
		SFX_Zombie_1 sfx = Game.Get<SFX_Zombie_1>("SFX_Zombie");
		// An attack call plays one of five clips, and a second call while it plays gives no
		// output.
		string first = game.Said(() => sfx.Zattack1()).Single();
		Assert.Matches("^sound: Attack_[1-5]$", first);
		Assert.Empty(game.Said(() => sfx.Zattack1()));
		// Each death call produces the death sound, even while it is still playing.
		Assert.Equal(new[] { "sound: Clip_Dead_1", "sound: Clip_Dead_1" }, game.Said(() => { sfx.Zdead1(); sfx.Zdead1(); }));
		game.Do("wait 1.1");
		// Forty attack calls 1.1 s apart are expected to cover all five clips.
		var picks = Enumerable.Range(0, 40).Select(_ => { game.Do("wait 1.1"); return game.Said(() => sfx.Zattack1()).Single(); }).Distinct();
		Assert.Equal(5, picks.Count());
	}

	[Fact]
	public void O1_ABulletRemovesItself05SecondsAfterItsFirstFrame()
	{
		var game = new Game().ToLevel(1);
		var bullet = (GameObject)Object.Instantiate(Resources.Load("Bullet_M16"), Vector3.zero, Quaternion.identity);
		// The bullet is still present after 0.5 s and gone one frame later.
		game.Do("wait 0.5");
		Assert.True(bullet);
		game.Do("wait 0.033");
		Assert.False(bullet);
	}

	[Fact]
	public void O2_TheSurfaceScrollsByTimeTimesSpeed()
	{
		new Game().ToLevel(1).Do("wait 1");
		Vector2 offset = Host.TextureOffset(Game.Get<Renderer>("Surface").material, "_MainTex");
		// The main texture's x offset is Time.time times 0.1, and y stays 0.
		Assert.Equal(Time.time * 0.1f, offset.x, 5);
		Assert.Equal(0, offset.y);
	}

	[Fact]
	public void O3_TheDataTypes()
	{
		var area = new Boundary();
		// A new Boundary has both corners at zero, and ConstraintAxis X, Y and Z are 0, 1 and 2.
		Assert.Equal((Vector2.zero.ToString(), Vector2.zero.ToString()), (area.min.ToString(), area.max.ToString()));
		Assert.Equal(new[] { 0, 1, 2 }, new[] { ConstraintAxis.X, ConstraintAxis.Y, ConstraintAxis.Z }.Select(a => (int)a));
	}
}
