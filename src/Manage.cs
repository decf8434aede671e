/*
 * Keeps the player's run state in static and instance fields: health, gold, first-aid kits and
 * reserve ammo for three weapons. Start loads these from PlayerPrefs, and they are written back
 * through Savegame, the death screen or the pause menu's quit button. Each frame Update clamps
 * health, calls Dead once health reaches zero, copies the weapons' static Clips counts, routes
 * taps on the arrow and kit textures to Armas and Cura, and fades the blood overlay that Sangrar
 * starts. Menu, Endgame and Dead switch the controls off or on, and OnGUI draws whichever screen
 * the dead, EndG, Onmenu, Paused and Optionsbol flags select. Start must run first, because it
 * finds the weapon objects, GUI textures and death camera that the other methods use.
 */
using System;
using UnityEngine;

[Serializable]
public class Manage : MonoBehaviour
{
	[NonSerialized]
	public static int Balas_m16 = 200;

	[NonSerialized]
	public static int Balas_Gun = 200;

	[NonSerialized]
	public static int Balas_Shootgun = 200;

	[NonSerialized]
	public static int VidaPlayer = 100;

	[NonSerialized]
	public static int Oro;

	/// <summary>
	/// Read from the "Guns2" key: 1 sets B_Shotgun, 0 clears it, and any other value leaves it as
	/// it was; Guns maps to B_M_16 the same way.
	/// </summary>
	public int Guns2;

	public int Guns;

	/// <summary>
	/// Passed to Aim.SpeedRot; the options slider limits it to 0–60, and it is saved only when
	/// above zero.
	/// </summary>
	public float Aimsens = 30f;

	public AudioClip healsound;

	public AudioClip deadsound;

	public int FirstAid;

	/// <summary>
	/// Set by Dead; it blocks further Dead calls and the back key, and it switches OnGUI to the
	/// mission-failed screen.
	/// </summary>
	public bool dead;

	public GUISkin SkinPaused;

	public GUISkin SkinOptions;

	public GUISkin Misionfail;

	public GUISkin Ingame;

	/// <summary>
	/// OnGUI combines these flags: Onmenu with Paused draws the pause menu, Onmenu with Optionsbol
	/// draws options, and the HUD is hidden while Onmenu is set.
	/// </summary>
	public bool InGame;

	public bool Paused;

	public bool Onmenu;

	public bool Optionsbol;

	private M_16 m_16;

	private Pistola pistolajs;

	private ShotgunJS shotgunjs;

	/// <summary>
	/// Armas sets one of these true and the others false; Menu clears all three on opening, and
	/// they choose which ammo label and panel the HUD draws.
	/// </summary>
	public bool M_16_bool;

	public bool pistol_bool;

	public bool Shootgun_bool;

	public Camera Camdead;

	/// <summary>
	/// Cura may push health past this cap, and the next Update clamps it back.
	/// </summary>
	private int maximavida = 100;

	private int minvida;

	/// <summary>
	/// Armas reads these ownership flags to decide which weapons the arrow cycles through.
	/// </summary>
	public bool B_Shotgun;

	public bool B_Pistola;

	public bool B_M_16;

	public bool EndG;

	public int Numero_armas = 2;

	/// <summary>
	/// 1 is the pistol, 2 the M16 and 3 the shotgun, as Armas uses them.
	/// </summary>
	public int ArmaSelect = 1;

	public int clips_m16;

	public int clips_pistola;

	public int clips_shootgun;

	public GameObject PistolaOBJ;

	public GameObject M_16OBJ;

	public GameObject ShotgunOBJ;

	public GUIStyle font_hd;

	/// <summary>
	/// Alpha the blood overlay is reset to when its fade drops below zero.
	/// </summary>
	public float Color_base;

	public GUITexture Firstaid;

	public GUITexture BloodGUI;

	public GUITexture Flechita;

	public Texture2D Cruzroja;

	public Texture2D Gold2D;

	public Texture2D bala_Shotgun;

	public Texture2D bala_Pistola;

	public Texture2D GUI_Pistola;

	public Texture2D GUI_Shotgun;

	public Texture2D GUI_M_16;

	public Texture2D bala_M_16;

	public Texture2D Pausa2D;

	[NonSerialized]
	public static bool sangrando;

	public bool stop;

	/// <summary>
	/// Toggles between play and the pause menu. Opening hides the weapons and touch buttons, calls
	/// OnEndGame on the player's FirstPersonControl, sets Aim.Endgame and sets timeScale to 0.
	/// Closing restores the buttons and time, but it always returns to the pistol. The timeScale
	/// checks switch only between exactly 1 and 0.
	/// </summary>
	public virtual void Menu()
	{
		if (!Onmenu)
		{
			GameObject.Find("Publicidad").GetComponent<Public>().hidebaner();
			Onmenu = true;
			InGame = false;
			M_16_bool = false;
			pistol_bool = false;
			Shootgun_bool = false;
			PistolaOBJ.active = false;
			M_16OBJ.active = false;
			ShotgunOBJ.active = false;
			Paused = true;
			Firstaid.GetComponent<GUITexture>().enabled = false;
			Flechita.GetComponent<GUITexture>().enabled = false;
			GameObject.Find("AimButton").GetComponent<GUITexture>().enabled = false;
			GameObject.Find("FireButton").GetComponent<GUITexture>().enabled = false;
			GameObject.Find("ReloadButton").GetComponent<GUITexture>().enabled = false;
			GameObject.Find("Player").GetComponent<FirstPersonControl>().OnEndGame();
			GameObject.Find("Player").GetComponent<Aim>().Endgame = true;
			if (Time.timeScale == 1f)
			{
				Time.timeScale = 0;
			}
		}
		else if (Onmenu)
		{
			GameObject.Find("Publicidad").GetComponent<Public>().showbaner();
			Onmenu = false;
			// Only the pistol is restored, so ArmaSelect must be 1 for the next arrow tap to cycle
			// from it.
			ArmaSelect = 1;
			pistol_bool = true;
			PistolaOBJ.active = true;
			Paused = false;
			Firstaid.GetComponent<GUITexture>().enabled = true;
			Flechita.GetComponent<GUITexture>().enabled = true;
			GameObject.Find("AimButton").GetComponent<GUITexture>().enabled = true;
			GameObject.Find("FireButton").GetComponent<GUITexture>().enabled = true;
			GameObject.Find("ReloadButton").GetComponent<GUITexture>().enabled = true;
			GameObject.Find("Player").GetComponent<FirstPersonControl>().OnGame();
			GameObject.Find("Player").GetComponent<Aim>().Endgame = false;
			InGame = true;
			if (Time.timeScale == 0)
			{
				Time.timeScale = 1f;
			}
		}
	}

	/// <summary>
	/// Turns off the weapons and controls as Menu does, but it leaves time running and the menu
	/// closed; EndG then hides the HUD and makes Update ignore the back key.
	/// </summary>
	public virtual void Endgame()
	{
		PistolaOBJ.active = false;
		M_16OBJ.active = false;
		ShotgunOBJ.active = false;
		GameObject.Find("AimButton").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("FireButton").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("ReloadButton").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("Player").GetComponent<FirstPersonControl>().OnEndGame();
		GameObject.Find("Player").GetComponent<Aim>().Endgame = true;
		Firstaid.GetComponent<GUITexture>().enabled = false;
		Flechita.GetComponent<GUITexture>().enabled = false;
		EndG = true;
	}

	/// <summary>
	/// Called from Update the first time health reaches zero; it turns on the CamDead camera and
	/// plays deadsound, then sets dead so it won't run again.
	/// </summary>
	public virtual void Dead()
	{
		GameObject.Find("Publicidad").GetComponent<Public>().hidebaner();
		PistolaOBJ.active = false;
		M_16OBJ.active = false;
		ShotgunOBJ.active = false;
		Camdead.active = true;
		audio.clip = deadsound;
		audio.Play();
		GameObject.Find("AimButton").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("FireButton").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("ReloadButton").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("Player").GetComponent<FirstPersonControl>().OnEndGame();
		GameObject.Find("Player").GetComponent<Aim>().Endgame = true;
		Firstaid.GetComponent<GUITexture>().enabled = false;
		Flechita.GetComponent<GUITexture>().enabled = false;
		GameObject.Find("Publicidad").GetComponent<Public>().showinter();
		dead = true;
	}

	/// <summary>
	/// Writes under the same keys Start reads; PlayerPrefs.Save flushes them to storage
	/// immediately.
	/// </summary>
	public virtual void Savegame()
	{
		PlayerPrefs.SetInt("Balas_m16", Balas_m16);
		PlayerPrefs.SetInt("Balas_Gun", Balas_Gun);
		PlayerPrefs.SetInt("Balas_Shootgun", Balas_Shootgun);
		PlayerPrefs.SetInt("FirstAid", FirstAid);
		PlayerPrefs.SetInt("Oro", Oro);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Each value is restored only if its key exists, so a first run keeps the field defaults. The
	/// weapon objects are found before they are deactivated, because GameObject.Find doesn't return
	/// inactive objects and the later toggles rely on these references.
	/// </summary>
	public virtual void Start()
	{
		VidaPlayer = maximavida;
		if (PlayerPrefs.HasKey("Balas_m16"))
		{
			Balas_m16 = PlayerPrefs.GetInt("Balas_m16");
		}
		if (PlayerPrefs.HasKey("Balas_Gun"))
		{
			Balas_Gun = PlayerPrefs.GetInt("Balas_Gun");
		}
		if (PlayerPrefs.HasKey("Balas_Shootgun"))
		{
			Balas_Shootgun = PlayerPrefs.GetInt("Balas_Shootgun");
		}
		if (PlayerPrefs.HasKey("FirstAid"))
		{
			FirstAid = PlayerPrefs.GetInt("FirstAid");
		}
		if (PlayerPrefs.HasKey("Oro"))
		{
			Oro = PlayerPrefs.GetInt("Oro");
		}
		if (PlayerPrefs.HasKey("Aimsens"))
		{
			Aimsens = PlayerPrefs.GetFloat("Aimsens");
			// Applied straight to Aim, so a saved sensitivity takes effect without opening
			// options.
			GameObject.Find("Player").GetComponent<Aim>().SpeedRot = Aimsens;
		}
		if (PlayerPrefs.HasKey("Guns"))
		{
			Guns = PlayerPrefs.GetInt("Guns");
		}
		if (PlayerPrefs.HasKey("Guns2"))
		{
			Guns2 = PlayerPrefs.GetInt("Guns2");
		}
		if (Guns == 1)
		{
			B_M_16 = true;
		}
		else if (Guns == 0)
		{
			B_M_16 = false;
		}
		if (Guns2 == 1)
		{
			B_Shotgun = true;
		}
		else if (Guns2 == 0)
		{
			B_Shotgun = false;
		}
		Camdead = GameObject.Find("CamDead").GetComponent<Camera>();
		InGame = true;
		Camdead.active = false;
		PistolaOBJ = GameObject.Find("Gun_A");
		M_16OBJ = GameObject.Find("M16_ani");
		ShotgunOBJ = GameObject.Find("Shotgun_A");
		ShotgunOBJ.active = false;
		M_16OBJ.active = false;
		B_Pistola = true;
		pistol_bool = true;
		// Integer math truncates: on a 1280-wide screen, 1280*3/100 = 3840/100 = 38.
		font_hd.fontSize = Screen.width * 3 / 100;
		Firstaid = GameObject.Find("FirstAid").guiTexture;
		BloodGUI = GameObject.Find("Blood_Screen").guiTexture;
		Flechita = GameObject.Find("Flecha_GUI").guiTexture;
		Color bloodColor = BloodGUI.color;
		bloodColor.a = 0f;
		BloodGUI.color = bloodColor;
		// pixelInset returns a copy of the Rect, so each edit reads it, changes one field and
		// assigns it back; these steps stretch the blood overlay over the whole screen from 0,0.
		Rect pixelInset = BloodGUI.pixelInset;
		pixelInset.x = Screen.width - Screen.width;
		BloodGUI.pixelInset = pixelInset;
		pixelInset = BloodGUI.pixelInset;
		pixelInset.y = Screen.height - Screen.height;
		BloodGUI.pixelInset = pixelInset;
		pixelInset = BloodGUI.pixelInset;
		pixelInset.width = Screen.width;
		BloodGUI.pixelInset = pixelInset;
		pixelInset = BloodGUI.pixelInset;
		pixelInset.height = Screen.height;
		BloodGUI.pixelInset = pixelInset;
		pixelInset = Firstaid.pixelInset;
		// On 1280x720 this gives x = 1126, y = 417 and a 76-pixel square, because the height is
		// also derived from the width.
		pixelInset.x = Screen.width * 88 / 100;
		Firstaid.pixelInset = pixelInset;
		pixelInset = Firstaid.pixelInset;
		pixelInset.y = Screen.height * 58 / 100;
		Firstaid.pixelInset = pixelInset;
		pixelInset = Firstaid.pixelInset;
		pixelInset.width = Screen.width * 6 / 100;
		Firstaid.pixelInset = pixelInset;
		pixelInset = Firstaid.pixelInset;
		pixelInset.height = Screen.width * 6 / 100;
		Firstaid.pixelInset = pixelInset;
		Color kitColor = Firstaid.color;
		kitColor.a = 0.5f;
		Firstaid.color = kitColor;
		pixelInset = Flechita.pixelInset;
		pixelInset.x = Screen.width * 94 / 100;
		Flechita.pixelInset = pixelInset;
		pixelInset = Flechita.pixelInset;
		pixelInset.y = Screen.height * 74.5f / 100f;
		Flechita.pixelInset = pixelInset;
		pixelInset = Flechita.pixelInset;
		pixelInset.width = Screen.width * 4.5f / 100f;
		Flechita.pixelInset = pixelInset;
		pixelInset = Flechita.pixelInset;
		pixelInset.height = Screen.width * 4.5f / 100f;
		Flechita.pixelInset = pixelInset;
		Color arrowColor = Flechita.color;
		arrowColor.a = 0.5f;
		Flechita.color = arrowColor;
		// The arrow shows only when a second weapon is owned, since Armas has nothing to switch to
		// with the pistol alone.
		if (B_M_16 || B_Shotgun)
		{
			Flechita.active = true;
		}
		else if (!B_M_16 || !B_Shotgun)
		{
			Flechita.active = false;
		}
	}

	/// <summary>
	/// Works only if a kit is left and health is below the cap, and it adds 40 without capping. At
	/// 80 health the result is 120, which the next Update clamps to 100.
	/// </summary>
	public virtual void Cura()
	{
		if (FirstAid > 0 && VidaPlayer < maximavida)
		{
			VidaPlayer += 40;
			FirstAid--;
			audio.clip = healsound;
			audio.Play();
		}
	}

	/// <summary>
	/// Which block runs depends on ownership. Pistol and M16 toggle 1↔2, pistol and shotgun toggle
	/// 1↔3, and all three cycle 1→2→3→1. The conditions exclude each other, so at most one block
	/// runs; with the pistol alone, or without B_Pistola, nothing changes.
	/// </summary>
	public virtual void Armas()
	{
		if (B_Pistola && B_M_16 && !B_Shotgun)
		{
			if (ArmaSelect == 1)
			{
				ArmaSelect = 2;
				M_16OBJ.active = true;
				PistolaOBJ.active = false;
				M_16_bool = true;
				pistol_bool = false;
			}
			else if (ArmaSelect == 2)
			{
				ArmaSelect = 1;
				M_16OBJ.active = false;
				PistolaOBJ.active = true;
				M_16_bool = false;
				pistol_bool = true;
			}
		}
		if (B_Pistola && !B_M_16 && B_Shotgun)
		{
			if (ArmaSelect == 1)
			{
				ArmaSelect = 3;
				Shootgun_bool = true;
				ShotgunOBJ.active = true;
				PistolaOBJ.active = false;
				pistol_bool = false;
			}
			else if (ArmaSelect == 3)
			{
				ArmaSelect = 1;
				ShotgunOBJ.active = false;
				PistolaOBJ.active = true;
				Shootgun_bool = false;
				pistol_bool = true;
			}
		}
		if (B_Pistola && B_M_16 && B_Shotgun)
		{
			if (ArmaSelect == 1)
			{
				ArmaSelect = 2;
				ShotgunOBJ.active = false;
				PistolaOBJ.active = false;
				M_16OBJ.active = true;
				M_16_bool = true;
				pistol_bool = false;
				Shootgun_bool = false;
			}
			else if (ArmaSelect == 2)
			{
				ArmaSelect = 3;
				ShotgunOBJ.active = true;
				PistolaOBJ.active = false;
				M_16OBJ.active = false;
				M_16_bool = false;
				pistol_bool = false;
				Shootgun_bool = true;
			}
			else if (ArmaSelect == 3)
			{
				ArmaSelect = 1;
				ShotgunOBJ.active = false;
				PistolaOBJ.active = true;
				M_16OBJ.active = false;
				M_16_bool = false;
				pistol_bool = true;
				Shootgun_bool = false;
			}
		}
	}

	/// <summary>
	/// Heights taken from Screen.width keep each button's proportions the same at any aspect ratio.
	/// </summary>
	public virtual void OnGUI()
	{
		if (dead)
		{
			GUI.skin = Misionfail;
			GUI.Box(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty);
			// Saves the same five values as Savegame, then loads Looby.
			if (GUI.Button(new Rect(Screen.width * 71 / 100, Screen.height * 80 / 100, Screen.width * 27 / 100, Screen.width * 9 / 100), string.Empty))
			{
				PlayerPrefs.SetInt("Balas_m16", Balas_m16);
				PlayerPrefs.SetInt("Balas_Gun", Balas_Gun);
				PlayerPrefs.SetInt("Balas_Shootgun", Balas_Shootgun);
				PlayerPrefs.SetInt("FirstAid", FirstAid);
				PlayerPrefs.SetInt("Oro", Oro);
				PlayerPrefs.Save();
				Application.LoadLevel("Looby");
			}
		}
		if (InGame)
		{
			GUI.skin = Ingame;
		}
		if (Onmenu)
		{
			if (Paused)
			{
				GUI.skin = SkinPaused;
				GUI.Box(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty);
				// While Onmenu is set, Menu runs its closing branch, so this resumes play.
				if (GUI.Button(new Rect(Screen.width * 0 / 100, Screen.height * 18 / 100, Screen.width * 27 / 100, Screen.width * 12 / 100), string.Empty))
				{
					Menu();
				}
				// Clearing Paused stops the pause menu from drawing, leaving only options.
				if (GUI.Button(new Rect(Screen.width * 0 / 100, Screen.height * 40 / 100, Screen.width * 26 / 100, Screen.width * 12 / 100), string.Empty))
				{
					Optionsbol = true;
					Paused = false;
				}
				if (GUI.Button(new Rect(Screen.width * 0 / 100, Screen.height * 60 / 100, Screen.width * 25 / 100, Screen.width * 12 / 100), string.Empty))
				{
					PlayerPrefs.SetInt("Balas_m16", Balas_m16);
					PlayerPrefs.SetInt("Balas_Gun", Balas_Gun);
					PlayerPrefs.SetInt("Balas_Shootgun", Balas_Shootgun);
					PlayerPrefs.SetInt("FirstAid", FirstAid);
					PlayerPrefs.SetInt("Oro", Oro);
					PlayerPrefs.Save();
					// Time was stopped when the menu opened, and timeScale carries across scene
					// loads, so it is restored before loading Looby.
					Time.timeScale = 1f;
					GameObject.Find("Publicidad").GetComponent<Public>().showinter();
					Application.LoadLevel("Looby");
				}
			}
			if (Optionsbol)
			{
				GUI.skin = SkinOptions;
				GUI.Box(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty);
				if (GUI.Button(new Rect(Screen.width * 92 / 100, Screen.height * 1 / 100, Screen.width * 7 / 100, Screen.width * 8 / 100), string.Empty))
				{
					Optionsbol = false;
					Paused = true;
					// A value of 0 is applied to Aim but not saved, so the next Start restores the
					// last positive value.
					if (!(Aimsens <= 0f))
					{
						PlayerPrefs.SetFloat("Aimsens", Aimsens);
					}
					GameObject.Find("Player").GetComponent<Aim>().SpeedRot = Aimsens;
				}
				// The close button comes before the slider, so a value dragged in this same call
				// takes effect at the next close.
				Aimsens = GUI.HorizontalSlider(new Rect(Screen.width * 40.5f / 100f, Screen.height * 46 / 100, Screen.width * 47 / 100, 233f), Aimsens, 0f, 60f);
			}
		}
		if (!dead && !EndG && !Onmenu)
		{
			// The pause icon and the invisible button below share one rect, so tapping the icon
			// opens the menu.
			GUI.Label(new Rect(Screen.width * 1 / 100, Screen.height * 1 / 100, Screen.width * 6 / 100, Screen.width * 6 / 100), Pausa2D);
			GUI.Label(new Rect(Screen.width * 25 / 100, Screen.height * 2 / 100, Screen.width * 6 / 100, Screen.width * 6 / 100), Gold2D);
			GUI.Label(new Rect(Screen.width * 31.5f / 100f, Screen.height * 3.6f / 100f, 100f, 50f), string.Empty + Oro, font_hd);
			if (GUI.Button(new Rect(Screen.width * 1 / 100, Screen.height * 1 / 100, Screen.width * 6 / 100, Screen.width * 6 / 100), string.Empty))
			{
				Menu();
			}
			GUI.Label(new Rect(Screen.width * 89 / 100, Screen.height * 37.5f / 100f, 100f, 50f), string.Empty + FirstAid, font_hd);
			if (M_16_bool)
			{
				// The label reads clip rounds over reserve, such as "12 / 200"; the three weapon
				// blocks draw in the same place.
				GUI.Label(new Rect(Screen.width * 84 / 100, Screen.height * 4 / 100, 100f, 50f), string.Empty + clips_m16 + " / " + Balas_m16, font_hd);
				GUI.Label(new Rect(Screen.width * 78 / 100, Screen.height * 4 / 100, Screen.width * 5 / 100, Screen.width * 4 / 100), bala_M_16);
				GUI.Label(new Rect(Screen.width * 78 / 100, Screen.height * 15 / 100, Screen.width * 18 / 100, Screen.width * 9 / 100), GUI_M_16);
			}
			if (pistol_bool)
			{
				GUI.Label(new Rect(Screen.width * 84 / 100, Screen.height * 4 / 100, 100f, 50f), string.Empty + clips_pistola + " / " + Balas_Gun, font_hd);
				GUI.Label(new Rect(Screen.width * 78 / 100, Screen.height * 4 / 100, Screen.width * 5 / 100, Screen.width * 4 / 100), bala_Pistola);
				GUI.Label(new Rect(Screen.width * 78 / 100, Screen.height * 15 / 100, Screen.width * 18 / 100, Screen.width * 9 / 100), GUI_Pistola);
			}
			if (Shootgun_bool)
			{
				GUI.Label(new Rect(Screen.width * 84 / 100, Screen.height * 4 / 100, 100f, 50f), string.Empty + clips_shootgun + " / " + Balas_Shootgun, font_hd);
				GUI.Label(new Rect(Screen.width * 78 / 100, Screen.height * 4 / 100, Screen.width * 5 / 100, Screen.width * 4 / 100), bala_Shotgun);
				GUI.Label(new Rect(Screen.width * 78 / 100, Screen.height * 15 / 100, Screen.width * 18 / 100, Screen.width * 9 / 100), GUI_Shotgun);
			}
			GUI.Label(new Rect(Screen.width * 17 / 100, Screen.height * 3.6f / 100f, 100f, 50f), string.Empty + VidaPlayer, font_hd);
			GUI.Label(new Rect(Screen.width * 10 / 100, Screen.height * 1 / 100, Screen.width * 7 / 100, Screen.width * 7 / 100), Cruzroja);
		}
	}

	/// <summary>
	/// Static, so any script can start the blood flash without a reference to this component.
	/// </summary>
	public static void Sangrar()
	{
		sangrando = true;
	}

	public virtual void Update()
	{
		// The back key opens or closes the menu, but not once the player is dead or the game has
		// ended, when the pause icon is hidden too.
		if (Input.GetKeyDown(KeyCode.Escape) && !dead && !EndG)
		{
			Menu();
		}
		// The dead check keeps Dead to a single call, because health stays at or below zero
		// afterward.
		if (!dead && VidaPlayer <= 0)
		{
			Dead();
		}
		if (VidaPlayer > maximavida)
		{
			VidaPlayer = maximavida;
		}
		// A hit that overshoots below zero leaves health at minvida, which is 0.
		if (VidaPlayer < 0)
		{
			VidaPlayer = minvida;
		}
		// Copies the weapon classes' static clip counts each frame for the HUD labels.
		clips_m16 = M_16.Clips;
		clips_pistola = Pistola.Clips;
		clips_shootgun = ShotgunJS.Clips;
		// Only Began touches count, so a held finger triggers once per tap.
		Touch[] touches = Input.touches;
		for (int i = 0; i < touches.Length; i++)
		{
			Touch touch = touches[i];
			if (touch.phase == TouchPhase.Began && Flechita.HitTest(touch.position))
			{
				Armas();
				Debug.Log("Flechita");
			}
			if (touch.phase == TouchPhase.Began && Firstaid.HitTest(touch.position))
			{
				Cura();
				Debug.Log("Flechita");
			}
		}
		// This check runs before the raise, so alpha climbs in 0.1 steps to about 0.8. It then
		// fades 0.008 per frame and takes roughly 100 frames to reach zero.
		if (!(BloodGUI.color.a <= 0.7f))
		{
			sangrando = false;
		}
		if (sangrando)
		{
			Color raised = BloodGUI.color;
			raised.a = BloodGUI.color.a + 0.1f;
			BloodGUI.color = raised;
		}
		if (BloodGUI.color.a > 0f && !sangrando)
		{
			Color faded = BloodGUI.color;
			faded.a = BloodGUI.color.a - 0.008f;
			BloodGUI.color = faded;
		}
		// Instead of being left negative after the last fade step, alpha is set to Color_base.
		if (!(BloodGUI.color.a >= 0f))
		{
			Color reset = BloodGUI.color;
			reset.a = Color_base;
			BloodGUI.color = reset;
		}
	}
}
