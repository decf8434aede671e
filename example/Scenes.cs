// The scenes, built in code as a scene file would hold them: objects by the names the scripts look
// up, their components and the inspector's values. Art and sound are blank named placeholders.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Host.Scene("Looby", Looby);
		for (int n = 1; n <= 6; n++)
		{
			// Copied per pass, because every lambda would otherwise share n and see 7 once the
			// loop ends.
			int mission = n;
			Host.Scene("Level_" + n, () => Level(mission));
		}
	}

	/// <summary>Gives every unset texture, skin, clip and style field a placeholder named after the field.</summary>
	static T Fill<T>(T script) where T : Component
	{
		// Only public instance fields are filled, so private fields stay as the script sets them.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// Fields that already hold a value, for example from an initializer, are left alone.
			if (f.GetValue(script) != null) continue;
			if (f.FieldType == typeof(Texture2D)) f.SetValue(script, Host.Asset<Texture2D>(f.Name));
			if (f.FieldType == typeof(GUISkin)) f.SetValue(script, Host.Asset<GUISkin>(f.Name));
			if (f.FieldType == typeof(AnimationClip)) f.SetValue(script, Host.Asset<AnimationClip>(f.Name));
			// Placeholder sounds last 1 s, which is how long AudioSource.isPlaying stays true for
			// a clip that does not loop.
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, Host.Sound(f.Name, 1));
			if (f.FieldType == typeof(GUIStyle)) f.SetValue(script, new GUIStyle());
		}
		return script;
	}

	/// <summary>
	/// The lengths are in seconds; Animation.IsPlaying is true for a clip that does not loop until
	/// this much time has passed since Play.
	/// </summary>
	static Animation Clips(GameObject go, params (string name, float length)[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach (var clip in clips) Host.AddClip(animation, clip.name, clip.length);
		return animation;
	}

	static GUITexture Gui(string name, Rect inset)
	{
		GUITexture texture = new GameObject(name).AddComponent<GUITexture>();
		texture.pixelInset = inset;
		return texture;
	}

	static void Looby()
	{
		var manager = new GameObject("Manager");
		Fill(manager.AddComponent<Manager>());
		manager.AddComponent<AudioSource>();
		// The name check means another Looby load adds no second Publicidad while one still
		// exists.
		if (GameObject.Find("Publicidad") == null) new GameObject("Publicidad").AddComponent<Public>();
	}

	static void Level(int mission)
	{
		var manager = new GameObject("Manager");
		Fill(manager.AddComponent<Manage>());
		manager.AddComponent<AudioSource>();
		foreach (string name in new[] { "FirstAid", "Blood_Screen", "Flecha_GUI", "AimButton", "FireButton", "ReloadButton", "EndPhaseleft", "EndPhaseRigth" })
			Gui(name, new Rect());
		// The pad's inset covers screen pixels 64 to 320 on both axes, moved by its transform's
		// position times the screen size.
		Gui("LeftTouchPad", new Rect(64, 64, 256, 256));
		GUITexture overlay = Gui("GUI_Blood", new Rect());
		// The blood overlay's script is pointed at the GUITexture on its own object.
		overlay.gameObject.AddComponent<Blood_GUI>().gui = overlay;

		GameObject blood = new GameObject("Blood"), sparks = new GameObject("Sparks");
		// Blood and Sparks leave the world as prefabs; the weapons only get them as originals to
		// clone.
		Host.Prefab(blood);
		Host.Prefab(sparks);
		Player(blood, sparks);
		new GameObject("CamDead").AddComponent<Camera>();

		foreach (string name in new[] { "SFX_Zombie", "SFX_Zombie2", "SFX_Zombie3" })
		{
			SFX_Zombie_1 sfx = Fill(new GameObject(name).AddComponent<SFX_Zombie_1>());
			// Set after Fill because Fill fills single-clip fields only, not arrays; these are
			// five attack sounds of 1 s each.
			sfx.Ataqs = new[] { Host.Sound("Attack_1", 1), Host.Sound("Attack_2", 1), Host.Sound("Attack_3", 1), Host.Sound("Attack_4", 1), Host.Sound("Attack_5", 1) };
		}

		GameObject basic = Zombie("N"), medium = Zombie("M"), advanced = Zombie("A"), tyrant = Zombie("Tyrant");
		// The four kinds become prefabs together with their Head children, so only clones and the
		// extra zombie below exist in the world.
		foreach (GameObject prefab in new[] { basic, medium, advanced, tyrant }) Host.Prefab(prefab);
		// One live basic zombie 5 m ahead along z.
		Zombie("N").transform.position = new Vector3(0, 0, 5);

		// Ten zones, Spawn_1 to Spawn_10, all at (-4, 0, 4); in each one, every slot of a kind
		// points at that kind's prefab.
		for (int level = 1; level <= 10; level++)
		{
			var zone = new GameObject("Spawn_" + level);
			zone.transform.position = new Vector3(-4, 0, 4);
			Instantiate spawner = zone.AddComponent<Instantiate>();
			spawner.level = level;
			spawner.Instanpoint = zone.transform;
			spawner.zombieN1 = spawner.zombieN2 = spawner.zombieN3 = spawner.zombieN4 = basic;
			spawner.zombieM1 = spawner.zombieM2 = spawner.zombieM3 = spawner.zombieM4 = spawner.zombieM5 = medium;
			spawner.zombieA1 = spawner.zombieA2 = spawner.zombieA3 = spawner.zombieA4 = spawner.zombieA5 = advanced;
			spawner.Tyrant = tyrant;
		}

		var exit = new GameObject("Exit");
		// The exit gets the mission number that Register bound to this level's builder.
		Fill(exit.AddComponent<Level_1>()).MisionLvl = mission;
		exit.AddComponent<AudioSource>();

		var corridor = new GameObject("Door_Corridor");
		Fill(corridor.AddComponent<Opern_Corredor>());
		corridor.AddComponent<AudioSource>();
		// Clip names as the door scripts play them; Animation.Play reports an error for any name
		// that is not registered.
		Clips(corridor, ("Dorr_Corredo_Open", 1), ("Dorr_Corredor_Close", 1));
		var door = new GameObject("Door_L");
		Fill(door.AddComponent<Opern_Door_L>());
		door.AddComponent<AudioSource>();
		Clips(door, ("Dorr_1_L_open", 1), ("Door_1_L_Close", 1));

		var surface = new GameObject("Surface");
		surface.AddComponent<Renderer>();
		surface.AddComponent<Texture_Offset>().scrollSpeedX = 0.1f;

		var bullet = new GameObject("Bullet_M16");
		bullet.AddComponent<Bullet_M16>();
		Host.Prefab(bullet);
		// Also registered as a resource under the path Bullet_M16, so it can be loaded by name as
		// well.
		Host.Resource("Bullet_M16", bullet);
	}

	static void Player(GameObject blood, GameObject sparks)
	{
		var player = new GameObject("Player") { tag = "Player" };
		Aim aim = player.AddComponent<Aim>();
		player.AddComponent<FirstPersonControl>();
		CapsuleCollider body = player.AddComponent<CapsuleCollider>();
		// With the default height 2 and radius 0.4, the cap centres sit 0.4 m and 1.6 m above the
		// feet, so the body spans 0 to 2 m.
		body.center = new Vector3(0, 1, 0);
		body.radius = 0.4f;
		// Named CameraPivot because Show looks the camera up by that name.
		GameObject pivot = Host.Child(player, "CameraPivot", new Vector3(0, 1, 0));
		Camera camera = pivot.AddComponent<Camera>();
		aim.CamaraPivot = pivot.transform;

		// Gun builds the hierarchy first; the tuple then hands the script its camera, the two
		// views, the flashes, the ray origin and the prefabs to clone.
		Pistola pistol = Fill(Gun(pivot, "Gun_A", out GameObject aimView, out GameObject hip, out Renderer flash, out Renderer flashV, out Transform pivote).AddComponent<Pistola>());
		(pistol.Camplayer, pistol.PistolaVision, pistol.hb, pistol.muzzleFlash, pistol.muzzleFlashV, pistol.Pivote, pistol.Blood, pistol.Sparks) = (camera, aimView, hip, flash, flashV, pivote, blood, sparks);

		// For M_16 and the shotgun the hip model goes into the field named Pistola.
		M_16 m16 = Fill(Gun(pivot, "M16_ani", out aimView, out hip, out flash, out flashV, out pivote).AddComponent<M_16>());
		(m16.Camplayer, m16.PistolaVision, m16.Pistola, m16.muzzleFlash, m16.muzzleFlashV, m16.Pivote, m16.Blood, m16.Sparks) = (camera, aimView, hip, flash, flashV, pivote, blood, sparks);

		GameObject shotgunObject = Gun(pivot, "Shotgun_A", out aimView, out hip, out flash, out flashV, out pivote);
		ShotgunJS shotgun = Fill(shotgunObject.AddComponent<ShotgunJS>());
		(shotgun.Camplayer, shotgun.PistolaVision, shotgun.Pistola, shotgun.muzzleFlash, shotgun.muzzleFlashV, shotgun.Pivote, shotgun.Blood, shotgun.Sparks) = (camera, aimView, hip, flash, flashV, pivote, blood, sparks);
		shotgun.Angulo_1 = Host.Child(shotgunObject, "Angulo_1", Vector3.zero).transform;
		// Angulo_1 and Angulo_2 point 5 degrees to either side of the gun about the vertical axis,
		// since -5 about down equals 5 about up.
		shotgun.Angulo_1.localRotation = Quaternion.AngleAxis(-5, Vector3.down);
		shotgun.Angulo_2 = Host.Child(shotgunObject, "Angulo_2", Vector3.zero).transform;
		shotgun.Angulo_2.localRotation = Quaternion.AngleAxis(5, Vector3.down);
	}

	/// <summary>A weapon under the camera pivot: its clips, sound, aim-view and hip models, flashes and ray origin.</summary>
	static GameObject Gun(GameObject pivot, string name, out GameObject aimView, out GameObject hip, out Renderer flash, out Renderer flashV, out Transform pivote)
	{
		GameObject gun = Host.Child(pivot, name, Vector3.zero);
		// Every weapon gets the same five clips, with both shoot clips 0.5 s long.
		Clips(gun, ("Shoot", 0.5f), ("Gun_Walk", 1), ("Reload", 1), ("Reload_Shotgun", 1), ("Shootgun_Shoot", 0.5f));
		gun.AddComponent<AudioSource>();
		aimView = Host.Child(gun, name + "_Vision", Vector3.zero);
		hip = Host.Child(gun, name + "_hb", Vector3.zero);
		// The hip flash sits under the hip model and the aim flash under the aim-view model.
		flash = Host.Child(hip, "MuzzleFlash", Vector3.zero).AddComponent<Renderer>();
		flashV = Host.Child(aimView, "MuzzleFlashV", Vector3.zero).AddComponent<Renderer>();
		pivote = Host.Child(gun, "Pivote", Vector3.zero).transform;
		return gun;
	}

	/// <summary>A zombie of a kind (N, M, A or Tyrant): tagged Enemy, with its AI, health, body and a head child.</summary>
	public static GameObject Zombie(string kind)
	{
		var zombie = new GameObject("Zombie_" + kind) { tag = "Enemy" };
		zombie.AddComponent<NavMeshAgent>();
		CapsuleCollider body = zombie.AddComponent<CapsuleCollider>();
		(body.center, body.height, body.radius) = (new Vector3(0, 0.75f, 0), 1.17f, 0.3f);
		Clips(zombie, ("idle_1", 1), ("Walk_1", 1), ("Walk_2", 1), ("Walk_3", 1), ("Walk_4", 1), ("Walk_5", 1), ("Run_1", 1), ("Run_2", 1),
			("Getting_shot_1", 0.5f), ("Headshot", 1), ("Getting_Hypershot", 1.5f), ("Stan_Up_front_back", 1.5f), ("Attack_1", 1),
			("Dead_1_Falling_front", 2), ("Toxic_Idle", 1), ("Toxic_Walk", 1), ("Toxic_Run", 1), ("Toxic_Attack", 1), ("Toxic_Dead", 2), ("GetshootToxic", 0.3f));
		zombie.AddComponent<AudioSource>();
		GameObject head = Host.Child(zombie, "Head", new Vector3(0, 1.5f, 0));
		head.tag = "Enemy_Head";
		CapsuleCollider skull = head.AddComponent<CapsuleCollider>();
		(skull.height, skull.radius) = (0.3f, 0.15f);
		// Any kind other than N, M or A, Tyrant included, gets the toxic scripts.
		switch (kind)
		{
			case "N":
				// Five empty action slots, each null until the AI fills them.
				Fill(zombie.AddComponent<IA_Basica>()).actions = new string[5];
				zombie.AddComponent<Enemy_1_health>();
				head.AddComponent<Enemy_1_head>();
				break;
			case "M":
				Fill(zombie.AddComponent<IA_Media>()).actions = new string[5];
				zombie.AddComponent<Enemy_Medio_health>();
				head.AddComponent<Enemy_Medio_head>();
				break;
			case "A":
				Fill(zombie.AddComponent<IA_Avanzada>()).actions = new string[2];
				zombie.AddComponent<Enemy_Avanzado_health>();
				head.AddComponent<Enemy_Avanzado_head>();
				break;
			default:
				// Fill gives IA_Toxic's clips and textures, but no action slots are set here.
				Fill(zombie.AddComponent<IA_Toxic>());
				zombie.AddComponent<Toxic_health>();
				head.AddComponent<Toxic_head>();
				break;
		}
		return zombie;
	}
}
