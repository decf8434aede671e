/*
 * A touch-controlled gun: Update reads each touch, firing through FireOneShot when the fire button
 * is tapped with rounds loaded, starting the ReloadGun coroutine on an empty clip or a reload tap,
 * and driving the walk animation from the left pad. Rounds sit in two counters: Clips for the
 * loaded clip and the static Manage.Balas_Gun reserve, which Update copies into Bullets every
 * frame. Start must run first, since it finds the on-screen buttons by scene name and sizes them
 * from the screen. Short coroutines set timed flags (delayBull, recargando, reloadsound), and
 * delayBull and recargando gate firing.
 */
using UnityEngine;

using System.Collections;

[System.Serializable]
public class PistolaCopy : MonoBehaviour
{

	
	public Transform muzzleTransform;
	
	

	GameObject bullet;
	
	

	GameObject instantiatedBullet;

	Quaternion bulletRotation = new Quaternion(0.7f, 0, 0, 0.7f);

	private Manage manager;
	
	
	public AnimationClip walk;

	public AnimationClip Shoot;
	
	
	public AnimationClip Reload;

	public Rect touchZone;
	
	

	public GUITexture Fire;

	public GUITexture ReloadButt;

	
	public bool caminando = false;
	
	

	public GUITexture Joy;
	
	
	public bool disparando = false;

	public GUITexture Endphase;

	public GUITexture EndPhaseR;
	
	
	public int Bullets;

	public int Clips;
	
	
	public int ClipsLeft;

	/// <summary>
	/// ReloadGun fills the clip up to this count, so a clip holding 5 needs 12 more.
	/// </summary>
	int ClipsMaximos = 17;

	public bool recargando = false;

	public bool reloadsound = false;
	
	
	public bool canfire = true;

	public AudioClip ShootOne;
	
	
	public AudioClip ShootMachine;
	
	

	public AudioClip ReloadClip;

	
	public Texture2D Aimtexture;

	public bool Onmachine = false;

	public bool delayBull = false;

	public bool machineoff = false;
	
	

	public Renderer muzzleFlash;
	

	/// <summary>
	/// Frame number of the latest shot; LateUpdate shows the muzzle flash only during that same
	/// frame.
	/// </summary>
	public int m_LastFrameShot = -1;
	


	/// <summary>
	/// Maximum raycast range of a shot, in world units.
	/// </summary>
	int DistShoot = 20;
	
	

	int dmg = 15;
	
	

	int dmgHead = 50;
	
	
	public Transform Pivote;

	

	
	
	/// <summary>
	/// Holds delayBull true for 0.18 seconds after each shot so FireOneShot ignores taps in
	/// between, capping the fire rate.
	/// </summary>
	public IEnumerator  Delayshoot (){
		delayBull = true;
		yield return new WaitForSeconds (.18f);
		delayBull = false;
		
	}
	
	
	
	public virtual void  FireOneShot (){
		if (!delayBull){
			audio.clip = ShootOne;
			audio.Play();

			StartCoroutine("Delayshoot");
		
			// Spends one round; Update calls here only while Clips is above zero.
			Clips --;
			
			disparando = true;

			m_LastFrameShot = Time.frameCount;
			RaycastHit Impact;
			// The ray starts at Pivote rather than the muzzle, and only the first collider within
			// DistShoot counts: a body tag sends Damage 15, a head tag sends 50.
			if (Physics.Raycast(Pivote.position, Pivote.forward,out Impact, DistShoot)){
				Debug.DrawRay(Pivote.position, Pivote.forward * DistShoot, Color.yellow);
				if (Impact.transform.tag == "Enemy")
					Impact.transform.SendMessage("Damage",dmg);
				if (Impact.transform.tag == "Enemy_Head")
					Impact.transform.SendMessage("Damage",dmgHead);
			}
			
			

			animation["Shoot"].wrapMode = WrapMode.Once;
			
			audio.Play();

			animation.Play("Shoot");
			
			
			// Raises the fire button's alpha to show it pressed; StopFire sets it back to 0.3.
			Color PulsingColor = Fire.color;
			
			PulsingColor.a = 1.2f;

			Fire.color = PulsingColor;
			
		}
		
	}
	
	
	
	
	public virtual void  LateUpdate (){
		if (muzzleFlash){
			
			if (m_LastFrameShot == Time.frameCount){
				// Spins the flash to a random angle around the vertical axis so repeated shots
				// look different.
				muzzleFlash.transform.localRotation = Quaternion.AngleAxis(Random.value*360, Vector3.down);
				muzzleFlash.enabled = true;

			} 
			
			if (m_LastFrameShot != Time.frameCount){
				muzzleFlash.enabled = false;

			}	
			
			
		}

	}

	/// <summary>
	/// Holds reloadsound true for 0.6 seconds; only the partial-reserve reload path starts it.
	/// </summary>
	public IEnumerator  audioreload (){
		reloadsound = true;
		yield return new WaitForSeconds (0.6f);
		reloadsound = false;
		
		
	}
	/// <summary>
	/// The path depends on the reserve copied into Bullets: above 16 the clip is topped up to
	/// ClipsMaximos straight from the reserve, from 1 to 16 the move is capped by what remains.
	/// Both skip when the clip already holds 16 or more, and both keep recargando true while
	/// waiting so Update blocks firing and walking.
	/// </summary>
	public IEnumerator  ReloadGun (){
		
		if (Bullets > 16 && Clips < 16)
		{
			audio.clip = ReloadClip;
			audio.loop = false;
			audio.Play();
			
			recargando=true;
			// The gap to a full clip: with Clips at 4 it becomes 13.
			ClipsLeft = ClipsMaximos - Clips;
			animation.CrossFade("Reload");
			Clips += ClipsLeft;
			
			Manage.Balas_Gun -= ClipsLeft;
			yield return new WaitForSeconds (1.1f);	
			
			
			recargando = false;
			
		}
		
		
		if (Bullets <= 16 && Bullets > 0 && Clips < 16)
		{
			recargando=true;
			audio.clip = ReloadClip;
			audio.loop = false;
			audio.Play();
			
			ClipsLeft = ClipsMaximos - Clips;
			animation.CrossFade("Reload");
			
			StartCoroutine("audioreload");
			
			// Only one of these two blocks moves rounds: the reserve covers the gap, or the clip takes
			// what is left, e.g. reserve 8 and clip 5 end as 13 and 0.
			if (Manage.Balas_Gun >= ClipsLeft)
			{
				Clips += ClipsLeft;
				Manage.Balas_Gun -= ClipsLeft;

			}
			
			else if (Manage.Balas_Gun < ClipsLeft)
			{
				Clips += Manage.Balas_Gun;
				Manage.Balas_Gun -= Manage.Balas_Gun;

			}

			
			yield return new WaitForSeconds (1.5f);	
			
			recargando = false;
			
		}
		
		// An empty reserve only logs; no sound or animation plays.
		if (Bullets <= 0)
		{
			Debug.Log("Nobalas");
		}
		
	}
	
	
	
	
	
	/// <summary>
	/// Waits one Shoot clip length so the button fades only after the animation, then clears
	/// disparando, which lets walking resume.
	/// </summary>
	public IEnumerator  StopFire (){
		yield return new WaitForSeconds (animation["Shoot"].length);
		
		animation["Shoot"].wrapMode = WrapMode.Once;
		
		var PulsingColor = Fire.color;
		
		PulsingColor.a = 0.3f;

		Fire.color = PulsingColor;
		
		disparando = false;
	}
	
	
	public virtual void  Start (){
		audio.clip = ShootOne;
		bullet = (Resources.Load("Bullet_M16") as GameObject);
		
		

		animation["Shoot"].speed = 4.2f;
		
		animation["walk"].speed = 12.5f;
		
        
        Fire = GetComponent<GUITexture>();
		Endphase = GetComponent<GUITexture>();
		EndPhaseR = GetComponent<GUITexture>();
		
		
		// The controls are found by scene object name, so Start throws if LeftTouchPad,
		// FireButton, ReloadButton, EndPhaseleft or EndPhaseRigth is absent.
		Joy = GameObject.Find("LeftTouchPad").guiTexture;
		
		
		
		Fire = GameObject.Find("FireButton").guiTexture;
		
		
		
		ReloadButt = GetComponent<GUITexture>();				
		
		ReloadButt = GameObject.Find("ReloadButton").guiTexture;
		
		Endphase = GameObject.Find("EndPhaseleft").guiTexture;
		
		EndPhaseR = GameObject.Find("EndPhaseRigth").guiTexture;
		
		
		//responsive left
		// Left and right halves of the screen catch touch releases that stop walking and firing.
		var EndPhaIz = Endphase.pixelInset;
		EndPhaIz.x = Screen.width - Screen.width;
		Endphase.pixelInset = EndPhaIz;
		
		EndPhaIz.y = Screen.height*0/100;
		Endphase.pixelInset = EndPhaIz;
		
		EndPhaIz.width = Screen.width/2;
		Endphase.pixelInset = EndPhaIz;
		
		EndPhaIz.height = Screen.height;
		Endphase.pixelInset = EndPhaIz;
		
		
		//responsive right
		var EndPhaDr = EndPhaseR.pixelInset;
		EndPhaDr.x = Screen.width/2;
		EndPhaseR.pixelInset = EndPhaDr;
		
		EndPhaDr.y = Screen.height*0/100;
		EndPhaseR.pixelInset = EndPhaDr;
		
		EndPhaDr.width = Screen.width/2;
		EndPhaseR.pixelInset = EndPhaDr;
		
		EndPhaDr.height = Screen.height;
		EndPhaseR.pixelInset = EndPhaDr;
		
		
		var firePos = Fire.pixelInset;
		
		// Integer percentages of the screen: at 1280x720 the fire button sits at x 908, y 180 and
		// is 128 pixels square, since its height also uses the width.
		firePos.x = Screen.width*71/100;
		Fire.pixelInset = firePos;
		
		firePos.y = Screen.height*25/100;
		Fire.pixelInset = firePos;
		
		firePos.width = Screen.width*10/100;
		Fire.pixelInset = firePos;
		
		firePos.height = Screen.width*10/100;
		Fire.pixelInset = firePos;
		
		
		var RelButPos = ReloadButt.pixelInset;
		
		// At 1280x720 this gives x 1152, y 201 and an 89-pixel square.
		RelButPos.x = Screen.width*90/100;
		ReloadButt.pixelInset = RelButPos;
		
		RelButPos.y = Screen.height*28/100;
		ReloadButt.pixelInset = RelButPos;
		
		RelButPos.width = Screen.width*7/100;
		ReloadButt.pixelInset = RelButPos;
		
		RelButPos.height = Screen.width*7/100;
		ReloadButt.pixelInset = RelButPos;
		
		
		var ReloadColor = ReloadButt.color;
		
		ReloadColor.a = 0.2f;
		
		ReloadButt.color = ReloadColor;
		
		
		// The walk clip starts frozen at speed 0; Update sets 0.5 while the pad is dragged and 0
		// when that touch ends.
		animation.CrossFade("walk");
		
		animation["walk"].speed = 0;
		
	}		
	
	public virtual void  OnGUI (){
		// Shows loaded rounds over reserve at top right, and centres a crosshair whose side is 7%
		// of the screen width.
		GUI.Label(new Rect((Screen.width*80/100), (Screen.height*5/100), 100, 50), "Balas_Gun "+Clips+" / "+Manage.Balas_Gun);
		GUI.Label(new Rect(((Screen.width/2) - (Screen.width*3.5f/100)),((Screen.height/2) - (Screen.width*3.5f/100)),(Screen.width*7/100),(Screen.width*7/100)), Aimtexture);
	}
	
	public virtual void  Update (){
		Debug.DrawRay(Pivote.position, Pivote.forward * DistShoot, Color.yellow);
		
		// Refreshed every frame so ReloadGun reads the current reserve.
		Bullets = Manage.Balas_Gun;
		
		
		if (Onmachine == false && audio.clip == ShootMachine){
			
			animation["Shoot"].wrapMode = WrapMode.Once;
		}
		
		
				
		foreach (Touch touch in Input.touches) {
			
			// A fire tap shoots if rounds remain or starts a reload on an empty clip; while
			// recargando is set neither happens.
			if (touch.phase == TouchPhase.Began && Fire.HitTest (touch.position)){
					
					if (recargando == false)
					if(Clips > 0)
					{
						FireOneShot();
						
						machineoff = false;
					}
						
						
					else if(Clips <= 0)
					{
						StartCoroutine("ReloadGun");
					}
				
				
				
			}
			
			else if (touch.phase == TouchPhase.Ended && EndPhaseR.HitTest(touch.position))
			{
				// Releasing a touch on the right half ends the firing state once the Shoot
				// animation has run.
				StartCoroutine("StopFire");
				
				
				machineoff = true;
				
			}
			
			
			// Walking needs a moving touch over the pad, with no shot in progress and no reload.
			if (touch.phase == TouchPhase.Moved && Joy.HitTest (touch.position) && disparando == false){
				if(!animation.IsPlaying("Shoot") && recargando == false){
				
					animation["walk"].speed = .5f;
				
					animation.CrossFade("walk");
				}
			
			}
			
			else if(touch.phase == TouchPhase.Ended && Endphase.HitTest(touch.position) || touch.phase == TouchPhase.Canceled)
			{
				// A cancelled touch also stops walking, wherever it was.
				animation["walk"].speed = 0;
			}
			
			
			
			//reload
			
			if (touch.phase == TouchPhase.Began && ReloadButt.HitTest (touch.position)){
					
					
				
					// Starts ReloadGun whatever the clip holds; ReloadGun itself skips when the
					// clip has 16 or more.
					StartCoroutine("ReloadGun");
					
				
				
			}
			
			
		}
		
		
		
		
	}
	
	
	public virtual void  Main (){
	}
}
