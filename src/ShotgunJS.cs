/*
 * Runs a touch-controlled shotgun on the player object. Update reads each touch against the aim,
 * fire, reload and joystick textures and against two half-screen release zones. A fire tap casts
 * three rays from Pivote (its own forward plus the Angulo_1 and Angulo_2 forwards) and sends
 * damage to Enemy or Enemy_Head hits, spawning Blood or Sparks. Loaded rounds live in the static
 * Clips, and the reserve lives in Manage.Balas_Shootgun, which is copied into Bullets every frame;
 * ReloadGun moves rounds from the reserve into Clips. The recargando and delayBull flags block
 * firing, and m_LastFrameShot lets LateUpdate show the muzzle flash only in a shot's frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ShotgunJS : MonoBehaviour
{
	public Transform muzzleTransform;

	private GameObject bullet;

	private GameObject instantiatedBullet;

	private Quaternion bulletRotation = new Quaternion(0.7f, 0f, 0f, 0.7f);

	public Camera Camplayer;

	public GameObject PistolaVision;

	public GameObject Pistola;

	public GameObject Player;

	public bool BolVision;

	public bool BolGun;

	public GUITexture AimButton;

	public Renderer muzzleFlashV;

	public GameObject Blood;

	public GameObject Sparks;

	private Manage manager;

	public AnimationClip Gun_Walk;

	public AnimationClip Shoot;

	public AnimationClip Reload;

	public AnimationClip Reload_Shotgun;

	public AnimationClip Shootgun_Shoot;

	public Rect touchZone;

	public GUITexture Fire;

	public GUITexture ReloadButt;

	public bool caminando;

	public GUITexture Joy;

	public bool disparando;

	public GUITexture Endphase;

	public GUITexture EndPhaseR;

	public int Bullets;

	[NonSerialized]
	public static int Clips;

	/// <summary>
	/// Free room computed during a reload as ClipsMaximos minus Clips, e.g. 8 - 3 = 5.
	/// </summary>
	public int ClipsLeft;

	private int ClipsMaximos = 8;

	public bool recargando;

	public bool reloadsound;

	public bool canfire;

	public AudioClip ShootOne;

	public AudioClip ReloadClip;

	public Texture2D Aimtexture;

	public bool Onmachine;

	public bool delayBull;

	public bool machineoff;

	public Renderer muzzleFlash;

	/// <summary>
	/// Frame number of the latest shot; -1 matches no frame, so no flash shows before the first
	/// shot.
	/// </summary>
	public int m_LastFrameShot = -1;

	/// <summary>
	/// Ray length in world units for every shot ray.
	/// </summary>
	private int DistShoot = 17;

	private int dmg = 100;

	private int dmgHead = 130;

	public Transform Pivote;

	public Transform Angulo_1;

	public Transform Angulo_2;



	/// <summary>
	/// Resets to the hip view on every enable, with the same flags and field of view as the hip
	/// branch of Vision, and resolves Player here because OnEnable runs before Start.
	/// </summary>
	public void OnEnable()
	{
		PistolaVision.SetActive(false);
		Pistola.SetActive(true);
		recargando = false;
		Player = transform.root.gameObject;

		Player.GetComponent<Aim>().GunVision = true;
		Player.GetComponent<Aim>().Vision = false;
		Camplayer.fieldOfView = 66f;
		BolGun = true;
		BolVision = false;
		PistolaVision.SetActive(false);
	}

	/// <summary>
	/// Cooldown for FireOneShot: delayBull turns true at once and clears after 0.7 s.
	/// </summary>
	public IEnumerator Delayshoot()
	{
		delayBull = true;
		yield return new WaitForSeconds(0.7f);
		delayBull = false;
	}

	/// <summary>
	/// Toggles hip view (BolGun, fov 66, Pistola shown) and aimed view (BolVision, fov 45,
	/// PistolaVision shown), keeping Aim.Vision equal to BolVision. If both flags are false,
	/// nothing changes.
	/// </summary>
	public void Vision()
	{
		if (BolGun)
		{
			Player.GetComponent<Aim>().Vision = true;
			Player.GetComponent<Aim>().GunVision = false;
			Debug.Log("VisionPistola");
			BolVision = true;
			BolGun = false;
			Camplayer.fieldOfView = 45f;
			PistolaVision.SetActive(true);
			Pistola.SetActive(false);
		}
		else if (BolVision)
		{
			Player.GetComponent<Aim>().GunVision = true;
			Player.GetComponent<Aim>().Vision = false;
			Debug.Log("Vision");
			BolGun = true;
			BolVision = false;
			Camplayer.fieldOfView = 66f;
			Pistola.SetActive(true);
			PistolaVision.SetActive(false);
		}
	}

	/// <summary>
	/// Does nothing while reloading or during the 0.7 s cooldown. It decrements Clips without
	/// checking it, so callers test Clips &gt; 0 first, as Update does.
	/// </summary>
	public void FireOneShot()
	{
		if (!recargando && !delayBull)
		{
			StartCoroutine(Delayshoot());
			Clips--;
			disparando = true;
			m_LastFrameShot = Time.frameCount;
			RaycastHit hit;
			// Centre pellet; each ray reports only the first collider it meets.
			if (Physics.Raycast(Pivote.position, Pivote.forward, out hit, DistShoot))
			{
				Debug.DrawRay(Pivote.position, Pivote.forward * DistShoot, Color.yellow);
				// A tag holds one value, so each hit gets exactly one outcome: body damage with
				// Blood, head damage with Blood, or Sparks.
				if (hit.transform.tag == "Enemy")
				{
					hit.transform.SendMessage("ShootgunDMG", dmg);
					Instantiate(Blood, hit.point, Quaternion.identity);
				}
				else if (hit.transform.tag != "Enemy" && hit.transform.tag != "Enemy_Head")
				{
					Instantiate(Sparks, hit.point, Quaternion.identity);
				}
				if (hit.transform.tag == "Enemy_Head")
				{
					hit.transform.SendMessage("ShootgunDMG", dmgHead);
					Instantiate(Blood, hit.point, Quaternion.identity);
				}
			}
			// Side pellets get the same damage and effect rules as the centre ray.
			if (Physics.Raycast(Pivote.position, Angulo_2.forward * DistShoot, out hit, DistShoot))
			{
				Debug.DrawRay(Pivote.position, Angulo_2.forward * DistShoot, Color.yellow);
				if (hit.transform.tag == "Enemy")
				{
					hit.transform.SendMessage("ShootgunDMG", dmg);
					Instantiate(Blood, hit.point, Quaternion.identity);
				}
				else if (hit.transform.tag != "Enemy" && hit.transform.tag != "Enemy_Head")
				{
					Instantiate(Sparks, hit.point, Quaternion.identity);
				}
				if (hit.transform.tag == "Enemy_Head")
				{
					hit.transform.SendMessage("ShootgunDMG", dmgHead);
					Instantiate(Blood, hit.point, Quaternion.identity);
				}
			}
			if (Physics.Raycast(Pivote.position, Angulo_1.forward * DistShoot, out hit, DistShoot))
			{
				Debug.DrawRay(Pivote.position, Angulo_1.forward * DistShoot, Color.yellow);
				if (hit.transform.tag == "Enemy")
				{
					hit.transform.SendMessage("ShootgunDMG", dmg);
					Instantiate(Blood, hit.point, Quaternion.identity);
				}
				else if (hit.transform.tag != "Enemy" && hit.transform.tag != "Enemy_Head")
				{
					Instantiate(Sparks, hit.point, Quaternion.identity);
				}
				if (hit.transform.tag == "Enemy_Head")
				{
					hit.transform.SendMessage("ShootgunDMG", dmgHead);
					Instantiate(Blood, hit.point, Quaternion.identity);
				}
			}
			// Plays the shot animation once and sets the fire button to full alpha; StopFire later
			// dims it to 0.3.
			base.animation["Shootgun_Shoot"].wrapMode = WrapMode.Once;
			base.audio.clip = ShootOne;
			base.audio.loop = false;
			base.audio.Play();
			base.animation.Play("Shootgun_Shoot");
			Color fireColor = Fire.color;
			fireColor.a = 1f;
			Fire.color = fireColor;
		}
	}

	/// <summary>
	/// Shows the flash of the current view only in the frame where m_LastFrameShot equals
	/// Time.frameCount, with a random spin about the down axis on each shot.
	/// </summary>
	public void LateUpdate()
	{
		if (BolGun && muzzleFlash)
		{
			if (m_LastFrameShot == Time.frameCount)
			{
				muzzleFlash.transform.localRotation = Quaternion.AngleAxis(UnityEngine.Random.value * 360f, Vector3.down);
				muzzleFlash.enabled = true;
			}
			if (m_LastFrameShot != Time.frameCount)
			{
				muzzleFlash.enabled = false;
			}
		}
		if (BolVision && muzzleFlashV)
		{
			if (m_LastFrameShot == Time.frameCount)
			{
				muzzleFlashV.transform.localRotation = Quaternion.AngleAxis(UnityEngine.Random.value * 360f, Vector3.down);
				muzzleFlashV.enabled = true;
			}
			if (m_LastFrameShot != Time.frameCount)
			{
				muzzleFlashV.enabled = false;
			}
		}
		// Hides both renderers on any other frame, so a flash left on before a view switch is also
		// turned off.
		if (m_LastFrameShot != Time.frameCount)
		{
			muzzleFlash.enabled = false;
			muzzleFlashV.enabled = false;
		}
	}

	/// <summary>
	/// Fires a single centre ray after the delay and sends "Damage" rather than "ShootgunDMG",
	/// without effects or the cooldown. It then decrements Clips and marks the frame for the flash.
	/// </summary>
	public IEnumerator DelayedShot(float delay)
	{
		yield return new WaitForSeconds(delay);
		RaycastHit hit=new RaycastHit();
		if (Physics.Raycast(Pivote.position, Pivote.forward, out hit, DistShoot))
		{
			Debug.DrawRay(Pivote.position, Pivote.forward * DistShoot, Color.yellow);
			if (hit.transform.tag == "Enemy")
			{
				hit.transform.SendMessage("Damage", dmg);
			}
			if (hit.transform.tag == "Enemy_Head")
			{
				hit.transform.SendMessage("Damage", dmgHead);
			}
		}
		m_LastFrameShot = Time.frameCount;
		Clips--;
		StopCoroutine("DelayedShot");
	}

	/// <summary>
	/// After 0.5 s, sets Onmachine unless machineoff has been set in the meantime.
	/// </summary>
	public IEnumerator MachineOn()
	{
		yield return new WaitForSeconds(0.5f);
		if (!machineoff)
		{
			Onmachine = true;
		}
	}

	/// <summary>
	/// Holds reloadsound true for 2.6 s.
	/// </summary>
	public IEnumerator audioreload()
	{
		reloadsound = true;
		yield return new WaitForSeconds(2.6f);
		reloadsound = false;
	}

	

	/// <summary>
	/// Chooses a branch from the reserve copy in Bullets. With more than 8 in reserve, it fills the
	/// magazine in one step before waiting. For example, Clips 3 and reserve 20 give ClipsLeft 5,
	/// Clips 8 and reserve 15. recargando then stays true for 2 s, which blocks the fire and reload
	/// taps.
	/// </summary>
	public IEnumerator ReloadGun()
	{
		if (Bullets > ClipsMaximos && ShotgunJS.Clips < ClipsMaximos)
		{
			base.animation["Reload_Shotgun"].wrapMode = WrapMode.PingPong;
			recargando = true;
			base.audio.clip = ReloadClip;
			base.audio.Pause();
			base.audio.loop = false;
			base.audio.Play();
			ClipsLeft = ClipsMaximos - ShotgunJS.Clips;
			base.animation.CrossFade("Reload_Shotgun");
			StartCoroutine(audioreload());
			ShotgunJS.Clips += ClipsLeft;
			Manage.Balas_Shootgun -= ClipsLeft;
			yield return new WaitForSeconds(2f);
			recargando = false;
			base.animation.CrossFade("Reload");
		}
		if (Bullets <= ClipsMaximos && Bullets > 0 && ShotgunJS.Clips < ClipsMaximos)
		{
			recargando = true;
			base.audio.clip = ReloadClip;
			base.audio.Pause();
			base.audio.loop = false;
			base.audio.Play();
			ClipsLeft = ClipsMaximos - ShotgunJS.Clips;
			base.animation.CrossFade("Reload");
			StartCoroutine(audioreload());
			// Only one of these two checks moves rounds. Example: reserve 6, ClipsLeft 5 gives
			// Clips +5, leaving 1; reserve 4, ClipsLeft 5 gives Clips +4 and a reserve of 0.
			if (Manage.Balas_Shootgun >= ClipsLeft)
			{
				ShotgunJS.Clips += ClipsLeft;
				Manage.Balas_Shootgun -= ClipsLeft;
			}
			else if (Manage.Balas_Shootgun < ClipsLeft)
			{
				ShotgunJS.Clips += Manage.Balas_Shootgun;
				Manage.Balas_Shootgun -= Manage.Balas_Shootgun;
			}
			yield return new WaitForSeconds(1.5f);
			recargando = false;
		}
		// An empty reserve only logs; Clips is left unchanged.
		if (Bullets <= 0)
		{
			Debug.Log("Nobalas");
		}
	}

	/// <summary>
	/// Waits for the length of the Shoot clip, then dims the fire button. It clears disparando,
	/// which unblocks the walk animation, and Onmachine.
	/// </summary>
	public IEnumerator StopFire()
	{
		yield return new WaitForSeconds(base.animation["Shoot"].length);
		base.animation["Shoot"].wrapMode = WrapMode.Once;
		Color fireColor = Fire.color;
		fireColor.a = 0.3f;
		Fire.color = fireColor;
		disparando = false;
		Onmachine = false;
	}

	/// <summary>
	/// Fills the magazine regardless of the reserve. The scene must contain objects named
	/// LeftTouchPad, FireButton, ReloadButton, EndPhaseleft, EndPhaseRigth and AimButton, because
	/// GameObject.Find returns null for a missing name and reading guiTexture from it throws.
	/// </summary>
	public void Start()
	{
		Clips = ClipsMaximos;
		Player = transform.root.gameObject;
		BolGun = true;
		PistolaVision.SetActive(false);
		bullet = (GameObject)Resources.Load("Bullet_M16");
		base.animation["Shoot"].speed = 0.5f;
		base.animation["Gun_Walk"].speed = 1.1f;
		base.animation["Reload"].speed = 2.6f;
		base.animation["Reload_Shotgun"].speed = 1.6f;
		base.animation["Reload_Shotgun"].wrapMode = WrapMode.PingPong;
		base.animation["Shootgun_Shoot"].speed = 1.8f;
		Fire = GetComponent<GUITexture>();
		Endphase = GetComponent<GUITexture>();
		EndPhaseR = GetComponent<GUITexture>();
		Joy = GameObject.Find("LeftTouchPad").guiTexture;
		Fire = GameObject.Find("FireButton").guiTexture;
		ReloadButt = GetComponent<GUITexture>();
		ReloadButt = GameObject.Find("ReloadButton").guiTexture;
		Endphase = GameObject.Find("EndPhaseleft").guiTexture;
		EndPhaseR = GameObject.Find("EndPhaseRigth").guiTexture;
		AimButton = GetComponent<GUITexture>();
		AimButton = GameObject.Find("AimButton").guiTexture;

		// Splits the screen into two release zones; releasing a touch on the left freezes walking
		// and releasing on the right stops firing. At 1280x720 they span x 0–640 and 640–1280,
		// each 720 high.
		Rect leftInset = Endphase.pixelInset;
		leftInset.x = 0f;
		leftInset.y = 0f;
		leftInset.width = Screen.width / 2;
		leftInset.height = Screen.height;
		Endphase.pixelInset = leftInset;

		Rect rightInset = EndPhaseR.pixelInset;
		rightInset.x = Screen.width / 2;
		rightInset.y = 0f;
		rightInset.width = Screen.width / 2;
		rightInset.height = Screen.height;
		EndPhaseR.pixelInset = rightInset;

		// Integer percentages of the screen, with height taken from width so the button stays
		// square. At 1280x720 this gives x 908 (90880/100 truncated), y 180 and a side of 128.
		Rect fireInset = Fire.pixelInset;
		fireInset.x = Screen.width * 71 / 100;
		fireInset.y = Screen.height * 25 / 100;
		fireInset.width = Screen.width * 10 / 100;
		fireInset.height = Screen.width * 10 / 100;
		Fire.pixelInset = fireInset;

		Rect reloadInset = ReloadButt.pixelInset;
		reloadInset.x = Screen.width * 90 / 100;
		reloadInset.y = Screen.height * 28 / 100;
		reloadInset.width = Screen.width * 7 / 100;
		reloadInset.height = Screen.width * 7 / 100;
		ReloadButt.pixelInset = reloadInset;

		Color reloadColor = ReloadButt.color;
		reloadColor.a = 0.4f;
		ReloadButt.color = reloadColor;

		Rect aimInset = AimButton.pixelInset;
		aimInset.x = Screen.width * 80 / 100;
		aimInset.y = Screen.height * 12 / 100;
		aimInset.width = Screen.width * 7 / 100;
		aimInset.height = Screen.width * 7 / 100;
		AimButton.pixelInset = aimInset;

		Color aimColor = AimButton.color;
		aimColor.a = 0.5f;
		AimButton.color = aimColor;

		// Starts Gun_Walk frozen at speed 0; a joystick drag later sets the speed to 0.5.
		base.animation.CrossFade("Gun_Walk");
		base.animation["Gun_Walk"].speed = 0f;
	}

	/// <summary>
	/// Draws the crosshair only in hip view, as a square of 10% of screen width centred on screen.
	/// At 1280x720 it sits at x 576, y 296 with a side of 128.
	/// </summary>
	public void OnGUI()
	{
		if (BolGun)
		{
			GUI.Label(new Rect(Screen.width / 2 - Screen.width * 5 / 100, Screen.height / 2 - Screen.width * 5 / 100, Screen.width * 10 / 100, Screen.width * 10 / 100), Aimtexture);
		}
	}

	public void Update()
	{
		Debug.DrawRay(Pivote.position, Angulo_2.forward * DistShoot, Color.blue);
		Debug.DrawRay(Pivote.position, Angulo_1.forward * DistShoot, Color.yellow);
		Debug.DrawRay(Pivote.position, Pivote.forward * DistShoot, Color.red);
		// Refreshes the reserve copy that ReloadGun tests.
		Bullets = Manage.Balas_Shootgun;
		// While Onmachine holds and rounds remain, each frame starts a new DelayedShot with a 0.08
		// s delay, and each one decrements Clips. On empty, Onmachine clears unless a reload is
		// running.
		if (Onmachine)
		{
			if (ShotgunJS.Clips > 0)
			{
				StartCoroutine("DelayedShot", 0.08f);
				base.animation["Shoot"].wrapMode = WrapMode.Loop;
				base.animation.Play("Shoot");
				Color fireColor = Fire.color;
				fireColor.a = 1.2f;
				Fire.color = fireColor;
			}
			else if (ShotgunJS.Clips <= 0)
			{
				if (!recargando)
				{
					Onmachine = false;
				}
				StartCoroutine(ReloadGun());
			}
		}
		Touch[] touches = Input.touches;
		// Every touch is tested against every control on its own, so a single touch can act on
		// several controls.
		for (int i = 0; i < touches.Length; i++)
		{
			Touch touch = touches[i];
			if (touch.phase == TouchPhase.Began && AimButton.HitTest(touch.position))
			{
				Vision();
			}
			if (touch.phase == TouchPhase.Began && Fire.HitTest(touch.position))
			{
				if (!recargando)
				{
					if (ShotgunJS.Clips > 0)
					{
						FireOneShot();
					}
					else if (ShotgunJS.Clips <= 0 && !recargando)
					{
						StartCoroutine(ReloadGun());
					}
				}
			}
			else if (touch.phase == TouchPhase.Ended && EndPhaseR.HitTest(touch.position))
			{
				StartCoroutine(StopFire());
			}
			// A drag on the joystick plays the walk animation only when not firing, reloading or
			// playing the shot animation.
			if (touch.phase == TouchPhase.Moved && Joy.HitTest(touch.position) && !disparando)
			{
				if (!base.animation.IsPlaying("Shootgun_Shoot") && !recargando)
				{
					base.animation["Gun_Walk"].speed = 0.5f;
					base.animation.CrossFade("Gun_Walk");
				}
			}
			else if (touch.phase == TouchPhase.Ended && Endphase.HitTest(touch.position) || touch.phase == TouchPhase.Canceled)
			{
				base.animation["Gun_Walk"].speed = 0f;
			}
			if (touch.phase == TouchPhase.Began && ReloadButt.HitTest(touch.position) && !recargando)
			{
				StartCoroutine(ReloadGun());
			}
		}
	}
}
