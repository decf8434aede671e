/*
 * Runs a touch-screen pistol. Start sizes the HUD buttons from the screen size and fills the
 * magazine. Update reads every touch each frame and routes it to the aim toggle, firing, reloading
 * or the walk animation. FireOneShot casts a ray from Pivote to damage what it hits, and
 * LateUpdate shows a muzzle flash only in the frame of a shot, using m_LastFrameShot. Rounds in
 * the magazine live in the static Clips, the reserve lives in Manage.Balas_Gun, and ReloadGun
 * moves rounds from one to the other.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
public class Pistola:MonoBehaviour{
	public Transform muzzleTransform;
	private GameObject bullet;
	private GameObject instantiatedBullet;
	private Quaternion bulletRotation = new Quaternion(0.7f, 0, 0, 0.7f);
	// Add a camera field that you will set to your player camera
	public Camera Camplayer;

	public GameObject PistolaVision;
	public GameObject hb;
	public GameObject Player;	
	public bool BolVision;
	public bool BolGun;
	public GameObject Blood;
	public GameObject Sparks;
	private Manage manager;

	public AnimationClip Gun_Walk;
	public AnimationClip Shoot;
	public AnimationClip Reload;

	// Shoot Fire

	public Rect touchZone;
	public GUITexture Fire;
	public GUITexture ReloadButt;
	public GUITexture AimButton;
	public bool caminando;


	// Controles de Movimiento Touch

	public GUITexture Joy;	

	// Controles de recarga y disparo

	public bool disparando;
	public GUITexture Endphase;
	public GUITexture EndPhaseR;

	// Manejador de clips balas disparo
	public int Bullets = 0;
	[System.NonSerialized]
	public static int Clips;
	public int ClipsLeft;
	/// <summary>
	/// Magazine capacity, used by Start and by both reload paths.
	/// </summary>
	private int ClipsMaximos = 17;
	public bool recargando = false;
	public bool reloadsound;
	public bool canfire;
	public AudioClip ShootOne;
	public AudioClip ReloadClip;

	// Manejador de color aim

	public Texture2D Aimtexture;

	// Control de disparo
	public bool Onmachine;
	/// <summary>
	/// Set for 0.18 s after each shot by Delayshoot. While it is set, FireOneShot skips the ray and
	/// the ammo change, so the gun fires at most about one round per 0.18 s.
	/// </summary>
	public bool delayBull = false;
	public bool machineoff;


	// Particulas de disparo

	public Renderer muzzleFlash;
	public Renderer muzzleFlashV;
	/// <summary>
	/// The value -1 can never equal Time.frameCount, so no flash shows before the first shot.
	/// </summary>
	public int m_LastFrameShot = -1;

	// distancia de disparo
	private int DistShoot = 20;
	private int dmg = 20;
	/// <summary>
	/// Damage sent for a hit on an Enemy_Head collider, against dmg (20) for a body hit.
	/// </summary>
	private int dmgHead = 51;
	public Transform Pivote;

	//Delay de disparo

	public virtual IEnumerator Delayshoot(){
		delayBull = true;
		yield return new WaitForSeconds(0.18f);
		delayBull = false;
	}


	// Change camara vision

	public virtual void Vision(){ 

		// Toggles between two views. In the hip view (BolGun) the field of view is 66, hb is shown
		// and the crosshair is drawn. In the aim view (BolVision) the field of view is 45 and
		// PistolaVision is shown. If neither flag is set, nothing happens.
		if (BolGun) {

			Player.GetComponent<Aim>().Vision = true;
			Player.GetComponent<Aim>().GunVision = false;
			Debug.Log("VisionPistola"); 
			BolVision= true;
			BolGun=false;
			Camplayer.fieldOfView = 45;
			PistolaVision.SetActive(true);	
			hb.SetActive(false);

		}  else if (BolVision){

		Player.GetComponent<Aim>().GunVision = true;
		Player.GetComponent<Aim>().Vision = false;
		Debug.Log("Vision"); 
		BolGun=true;
		BolVision = false; 		
		Camplayer.fieldOfView = 66;
		hb.SetActive(true);
		PistolaVision.SetActive(false);
		

		}
	}


	public virtual void FireOneShot(){	
		if (!delayBull) {
		audio.clip = ShootOne; 
		audio.Play ();
		StartCoroutine(Delayshoot());
		Clips--;
		disparando = true;
		m_LastFrameShot = Time.frameCount;

			RaycastHit hit;
			// Only the nearest collider within DistShoot counts. A miss spends the round with no
			// effect.
			if (Physics.Raycast (Pivote.position, Pivote.forward, out hit, DistShoot)) {
				   Debug.DrawRay(Pivote.position, Pivote.forward * DistShoot, Color.yellow);
				   // Enemy takes 20 damage and Enemy_Head takes 51, and both spawn Blood. Any
				   // other tag spawns Sparks. SendMessage calls a Damage method on the hit
				   // object's scripts.
				   if (hit.transform.tag == "Enemy") {
					hit.transform.SendMessage("Damage", dmg);
					Instantiate(Blood, hit.point, Quaternion.identity);
				}
				else if (hit.transform.tag != "Enemy" && hit.transform.tag != "Enemy_Head")
					 Instantiate(Sparks, hit.point, Quaternion.identity);				        

				    if (hit.transform.tag == "Enemy_Head"){
					  hit.transform.SendMessage ("Damage", dmgHead);
					  Instantiate(Blood, hit.point, Quaternion.identity);
					}
			} 			

		} // Hasta Aqui delay FireOne


		// These lines run on every call, including one that delayBull blocked, so the Shoot
		// animation and the Fire button highlight restart on each tap.
		animation["Shoot"].wrapMode = WrapMode.Once;
		audio.Play ();
		animation.Play("Shoot");
		Color fireColor = Fire.color;
		fireColor.a = 1.2f;
		Fire.color = fireColor;
	}

	// Particulas codigo especiales shader multiply


	public virtual void LateUpdate (){
		// Each flash gets a random roll about the down axis, so repeated flashes look different.
		if ((BolGun) && muzzleFlash) {
			if (m_LastFrameShot == Time.frameCount) {
					
			muzzleFlash.transform.localRotation = Quaternion.AngleAxis (Random.value * 360, Vector3.down);
			muzzleFlash.enabled = true;
			}		
			if (m_LastFrameShot != Time.frameCount) {
			muzzleFlash.enabled = false;
			}
		}
		if ((BolVision) && muzzleFlashV) {
			if (m_LastFrameShot == Time.frameCount) {
					
			muzzleFlashV.transform.localRotation = Quaternion.AngleAxis (Random.value * 360, Vector3.down);
			muzzleFlashV.enabled = true;
			}
			if (m_LastFrameShot != Time.frameCount) {
			muzzleFlashV.enabled = false;
			}
		}

		// On any frame without a shot, both renderers are turned off whatever the view is. This
		// way a flash from the previous view cannot stay lit after Vision switches views.
		if (m_LastFrameShot != Time.frameCount){
			if (muzzleFlash)
				muzzleFlash.enabled = false;
			if (muzzleFlashV)
				muzzleFlashV.enabled = false;
		}

	}

	// delay audio reload
	public virtual IEnumerator audioreload() {
		// The flag is raised for 0.6 s during a partial reload.
		reloadsound = true;
		yield return new WaitForSeconds (0.6f);
		reloadsound = false;
	}

	// Recarga auto

	public virtual IEnumerator ReloadGun(){
		// Full refill path: tops the magazine up to ClipsMaximos (17) whenever at least 16 rounds
		// are in reserve and cover the gap, e.g. Clips 5 gives ClipsLeft 12; the reserve drops by 12.
		if (Bullets >= 16 && Clips <= 16 && Bullets >= ClipsMaximos - Clips) {	
			audio.clip = ReloadClip;
			audio.loop = false;
			audio.Play ();
			recargando = true;	
			ClipsLeft = ClipsMaximos - Clips;
			animation.CrossFade ("Reload");
			Clips += ClipsLeft;
			Manage.Balas_Gun -= ClipsLeft;
			yield return new WaitForSeconds (1.1f);
			recargando = false;
		}
		// Partial reload path. For example, with Bullets 10 and Clips 5, ClipsLeft is 12. Because
		// Balas_Gun (10) is less than 12, Clips becomes 15 and the reserve becomes 0. Bullets is
		// the copy taken in Update, while Balas_Gun is read live here.
		if (Bullets <= 16 && Bullets > 0 && Clips < 16) {
			recargando = true;
			audio.clip = ReloadClip;
			audio.loop = false;
			audio.Play ();
			ClipsLeft = ClipsMaximos - Clips;
			animation.CrossFade ("Reload");
			StartCoroutine (audioreload ());
			// Only one of these two blocks changes the ammo per call: the reserve covers the gap,
			// or all of it goes in.
			if (Manage.Balas_Gun >= ClipsLeft) {
				Clips += ClipsLeft;
				Manage.Balas_Gun -= ClipsLeft;
			}
			else if (Manage.Balas_Gun < ClipsLeft) {
				Clips += Manage.Balas_Gun;
				Manage.Balas_Gun -= Manage.Balas_Gun;
			}			
			yield return new WaitForSeconds (1.5f);
			recargando = false;
		}

		// An empty reserve only logs a message, and Clips stays as it is.
		if (Bullets <= 0) {
			Debug.Log ("Nobalas");
		}
	}

	// Stopfire
	public virtual IEnumerator StopFire(){
		// Waits for the length of the Shoot animation. Then it dims Fire to 0.3 alpha and clears
		// disparando, which lets joystick touches start the walk animation again.
		yield return new WaitForSeconds (animation["Shoot"].length);	
		animation["Shoot"].wrapMode = WrapMode.Once;
		Color fireColor = Fire.color;
		fireColor.a = 0.3f;
		Fire.color = fireColor;
		disparando = false; 
	}

	/// <summary>
	/// Resets to the hip view each time the gun is enabled. Unity calls OnEnable before Start on
	/// the first enable, so Camplayer, hb and PistolaVision must already be assigned in the
	/// Inspector.
	/// </summary>
	public virtual void OnEnable() {
		PistolaVision.SetActive(false);
		hb.SetActive(true);
		recargando = false;
		Player = transform.root.gameObject;
		Player.GetComponent<Aim>().GunVision = true;
		Player.GetComponent<Aim>().Vision = false;
		Camplayer.fieldOfView = 66;
		BolGun=true;
		BolVision = false;
		PistolaVision.SetActive(false);

	}


	// Inicializadora

	public virtual void Start (){

		Clips = ClipsMaximos;
		Player = transform.root.gameObject;
		BolGun = true;
		PistolaVision.SetActive (false);
		audio.clip = ShootOne;

		bullet = (GameObject)Resources.Load ("Bullet_M16");
		// Speeds the Shoot animation up so it fits between taps.
		animation["Shoot"].speed = 4.2f;
		animation["Gun_Walk"].speed = 1.5f;
	
		Fire =GetComponent<GUITexture>();
		Endphase = GetComponent<GUITexture>();
		EndPhaseR = GetComponent<GUITexture>();
		// HUD controls are found by scene object name. If one is missing, Find returns null and
		// .guiTexture throws.
		Joy =  GameObject.Find("LeftTouchPad").guiTexture;
		Fire =  GameObject.Find("FireButton").guiTexture;
		AimButton = GetComponent<GUITexture>();
		AimButton = GameObject.Find("AimButton").guiTexture;
		ReloadButt =GetComponent<GUITexture>();
		ReloadButt = GameObject.Find("ReloadButton").guiTexture;
		Endphase =  GameObject.Find("EndPhaseleft").guiTexture;
		EndPhaseR =  GameObject.Find("EndPhaseRigth").guiTexture;

		// Calcular view emergente joy fijo

		Rect endInset = Endphase.pixelInset;

		// Endphase covers the left half of the screen and EndPhaseR the right half. On a 1280x720
		// screen these are x 0 to 640 and x 640 to 1280, each 720 high.
		endInset.x = Screen.width - Screen.width;

		endInset.y = Screen.height * 0 / 100;

		endInset.width = Screen.width/2;

		endInset.height = Screen.height;

		Endphase.pixelInset = endInset;


		//----------------------------------------------

		Rect endInsetR = EndPhaseR.pixelInset;

		endInsetR.x = Screen.width/2;

		endInsetR.y = Screen.height * 0 / 100;

		endInsetR.width = Screen.width/2;

		endInsetR.height = Screen.height;

		EndPhaseR.pixelInset = endInsetR;


		//-----------------------------------------------

		Rect fireInset = Fire.pixelInset;

		// Integer percentages truncate. On a 1280x720 screen Fire sits at x 908, y 180 and is 128
		// square. Height is taken from the width so the button stays square.
		fireInset.x = Screen.width * 71 / 100;

		fireInset.y = Screen.height * 25 / 100;

		fireInset.width = Screen.width * 10 / 100;

		fireInset.height = Screen.width * 10 / 100;

		Fire.pixelInset = fireInset;

		//---------------------------------

		Rect reloadInset = ReloadButt.pixelInset;

		// The reload button is 7 % of the width square, at 90 % across and 28 % up, at 0.4 alpha.
		reloadInset.x = Screen.width * 90 / 100;
		
		reloadInset.y = Screen.height * 28 / 100;
		
		reloadInset.width = Screen.width * 7 / 100;
		
		reloadInset.height = Screen.width * 7 / 100;

		ReloadButt.pixelInset = reloadInset;

		Color reloadColor = ReloadButt.color;
		reloadColor.a = 0.4f;
		ReloadButt.color = reloadColor;


		//----------------------------------------------

		Rect aimInset = AimButton.pixelInset;
		
		// The aim button has the same size as the reload button, at 80 % across and 12 % up, at
		// 0.5 alpha.
		aimInset.x = Screen.width * 80 / 100;
		
		aimInset.y = Screen.height * 12 / 100;
		
		aimInset.width = Screen.width * 7 / 100;
		
		aimInset.height = Screen.width * 7 / 100;

		AimButton.pixelInset = aimInset;

		Color aimColor = AimButton.color;
		aimColor.a = 0.5f;
		AimButton.color = aimColor;


		//--------------------------------------------

		animation.CrossFade("Gun_Walk");
		// The walk clip is cross-faded in at speed 0, so its pose holds until a joystick drag sets
		// the speed.
		animation["Gun_Walk"].speed = 0;	

	} // End start


	public virtual void OnGUI (){



		// The crosshair is 7 % of the width square, shifted back by half that size (3.5 %) so it
		// is centered on the screen.
		if (BolGun)
			GUI.Label (new Rect ((Screen.width / 2) - (Screen.width * 3.5f / 100), (Screen.height / 2) - (Screen.width * 3.5f / 100), (Screen.width * 7 / 100), (Screen.width * 7 / 100)), Aimtexture);
		
	}

	// Update main

	public virtual void Update (){

		Debug.DrawRay(Pivote.position, Pivote.forward * DistShoot, Color.yellow);

		// Keeps Bullets in step with the shared reserve every frame, for use by ReloadGun.
		Bullets = Manage.Balas_Gun;
		// Touch Controller	
	
		foreach (Touch touch in Input.touches){

			//-----------------------------------------------------------------------------

			if(touch.phase == TouchPhase.Began){			
			// Touches are handled one by one, so one finger can aim while another fires in the
			// same frame.
			if (AimButton.HitTest(touch.position))
				Vision(); 
			}

			//-----------------------------------------------------------------------------		

			if(touch.phase == TouchPhase.Began){					
			// Fires only on Began, so each tap gives one shot. While reloading, taps are ignored.
			// An empty magazine starts a reload instead of firing.
			if (Fire.HitTest(touch.position)){ // Disparar mientras no recargue
				if (!recargando) {
					if (Clips > 0) { // Que solo funcione mientra tenga un cargador
						FireOneShot ();
						machineoff = false;
					}else if (Clips <= 0)
						StartCoroutine (ReloadGun ());
				} // disparar end
			}
			}

			// Cancelar disparo en modo maquina

			if (touch.phase == TouchPhase.Ended) {
				// Lifting a finger on the right half starts StopFire and sets machineoff.
				if(EndPhaseR.HitTest(touch.position)){
					StartCoroutine(StopFire());
					machineoff = true;
				}
			}
				

			// Control de movimiento con el joystick para cambiar la velocidad

			// Velocidad mover Joystick movimiento Touch

			if (touch.phase == TouchPhase.Moved) 
				if (Joy.HitTest(touch.position)) 
					if (!disparando)
						if (!animation.IsPlaying("Shoot"))
							if (!recargando){
								// Dragging on the joystick plays the walk animation at half speed,
								// but only when not shooting and not reloading.
								animation["Gun_Walk"].speed = 0.5f;
								animation.CrossFade("Gun_Walk");
							}


			// Quitar Camina mientras este disparando
			
			if (touch.phase == TouchPhase.Ended)
				if(Endphase.HitTest(touch.position)){
				// Lifting a finger on the left half freezes the walk animation.
				animation["Gun_Walk"].speed = 0.0f;
				}

			// Any resting finger anywhere on the screen also freezes the walk animation.
			if (touch.phase == TouchPhase.Stationary) 
				 animation["Gun_Walk"].speed = 0.0f;


			// Recarga de arma con botón HUD


			if (touch.phase == TouchPhase.Began){	
				// Starts ReloadGun. Its own conditions decide whether any rounds move.
				if (ReloadButt.HitTest(touch.position))
					StartCoroutine (ReloadGun ());
			}

		}


	}







}
