/*
 * Drives a touch-screen rifle: Start sizes on-screen buttons from the screen resolution, and
 * Update reads touches each frame and routes them to aiming, firing, reloading and the walk
 * animation. A fire tap shoots once through FireOneShot and starts MachineOn, which switches on
 * automatic fire (Onmachine) after 0.2 s unless the touch has lifted. Update then keeps starting
 * DelayedShot while Onmachine holds. Magazine rounds live in the static Clips and reserve rounds
 * in Manage.Balas_m16, which Update copies into Bullets each frame. m_LastFrameShot tells
 * LateUpdate on which frame to show the muzzle flash.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class M_16 : MonoBehaviour {
 public Transform muzzleTransform;
 private GameObject bullet;
 private GameObject instantiatedBullet;
 private Quaternion bulletRotation = new Quaternion(0.7f, 0, 0, 0.7f);
 public Camera Camplayer;
 public GameObject PistolaVision;
 public GameObject Pistola;
 public GameObject Player;
 public bool BolVision;
 public bool BolGun;
 public GUITexture AimButton;
 public Renderer muzzleFlashV;
 public GUITexture BloodGUI;
 public GameObject Blood;
 public GameObject Sparks;
 private Manage manager;
 public AnimationClip Gun_Walk;
 public AnimationClip Shoot;

 public AnimationClip Reload;
 public Rect touchZone;
 public GUITexture Fire;
 public GUITexture ReloadButt;
 public bool caminando;
 public GUITexture Joy;
 public bool disparando;
 public GUITexture Endphase;
 public GUITexture EndPhaseR;

 public int Bullets;

 [System.NonSerialized]
 public static int Clips;
 public int ClipsLeft;
 /// <summary>
 /// Magazine capacity; ReloadGun fills Clips up to this value.
 /// </summary>
 private int ClipsMaximos = 33;
 public bool recargando;
 public bool reloadsound;
 public bool canfire;
 public AudioClip ShootOne;
 public AudioClip ShootMachine;
 public AudioClip ReloadClip;
 public Texture2D Aimtexture;

 public bool Onmachine;
 public bool delayBull;
 public bool machineoff;
 public Renderer muzzleFlash;
 /// <summary>
 /// Starts at -1 so no frame count matches it before the first shot.
 /// </summary>
 public int m_LastFrameShot = -1;

 /// <summary>
 /// Raycast range for both shot paths; dmg and dmgHead are what SendMessage("Damage") passes for
 /// body and head hits.
 /// </summary>
 private int DistShoot = 20;
 private int dmg = 35;
 private int dmgHead = 60;

 public Transform Pivote;

 /// <summary>
 /// Each time the component is enabled it returns to hip view (FOV 66, Pistola shown) and mirrors
 /// that state into the root's Aim component. Player is set here too, because OnEnable runs before
 /// Start.
 /// </summary>
 void OnEnable () {
     PistolaVision.SetActive (false);
     Pistola.SetActive (true);
     recargando = false;
     Player = transform.root.gameObject;
     Player.GetComponent<Aim>().GunVision = true;
     Player.GetComponent<Aim>().Vision = false;

 Camplayer.fieldOfView = 66;
     Debug.Log ("Enabked");
     BolGun = true;
     BolVision = false;
     PistolaVision.SetActive (false);
 }

 /// <summary>
 /// Raises delayBull for 0.4 s, and FireOneShot ignores taps while it is set, so single shots come
 /// at most every 0.4 s.
 /// </summary>
 IEnumerator Delayshoot () {
 delayBull = true;
 yield return new WaitForSeconds(0.4f);
 delayBull = false;

 }
 /// <summary>
 /// Toggles between hip view (FOV 66, Pistola) and aimed view (FOV 45, PistolaVision). BolGun and
 /// BolVision are kept opposite; if both are false, nothing changes.
 /// </summary>
 void Vision () {
     if (BolGun == true){
         Player.GetComponent<Aim>().Vision = true;
         Player.GetComponent<Aim>().GunVision = false;

 Debug.Log ("VisionPistola");
 BolVision = true;
 BolGun = false;
 Camplayer.fieldOfView = 45;
 PistolaVision.SetActive (true);

 Pistola.SetActive (false);

 } else if (BolVision == true) {
     Player.GetComponent<Aim>().GunVision = true;
         Player.GetComponent<Aim>().Vision = false;

 Debug.Log ("Vision");
 BolGun = true;
 BolVision = false;
 Camplayer.fieldOfView = 66;
 Pistola.SetActive (true);
 PistolaVision.SetActive (false);

 }
 }

 /// <summary>
 /// Clips is decremented here without a check; the touch loop only calls this when Clips &gt; 0. A
 /// hit tagged "Enemy" takes 35 and gets blood, "Enemy_Head" takes 60 and gets blood, and any other
 /// tag gets sparks.
 /// </summary>
 void FireOneShot () {

if (delayBull == false) {
     StartCoroutine (Delayshoot());

     StartCoroutine (MachineOn());

     Clips--;

 disparando = true;

     m_LastFrameShot = Time.frameCount;

     RaycastHit hit;

     if(Physics.Raycast(Pivote.position, Pivote.forward, out hit, DistShoot)){
     Debug.DrawRay (Pivote.position, Pivote.forward * DistShoot, Color.yellow);
      if (hit.transform.tag == "Enemy"){
        hit.transform.SendMessage("Damage", dmg);
        Instantiate (Blood, hit.point, Quaternion.identity);
                     }
        else if (hit.transform.tag != "Enemy" && hit.transform.tag != "Enemy_Head") Instantiate (Sparks, hit.point, Quaternion.identity);

 if (hit.transform.tag == "Enemy_Head"){
        hit.transform.SendMessage("Damage", dmgHead);
        Instantiate (Blood, hit.point, Quaternion.identity);
                     }
                     }

 animation["Shoot"].wrapMode = WrapMode.Once;
 audio.clip = ShootOne;
 audio.Pause();
 audio.loop = false;
  // Play sound

 audio.Play();
        animation.Play("Shoot");
 // Brightens the fire button; StopFire later dims it back to 0.3 alpha.
 Color fireColor = Fire.color;
 fireColor.a = 1.2f;
 Fire.color = fireColor;

}
}

 /// <summary>
 /// A flash is enabled only on the frame whose count equals m_LastFrameShot, with a random roll
 /// each time so consecutive flashes look different.
 /// </summary>
 void LateUpdate ()
 {

  if(BolGun == true){
  if (muzzleFlash) {
      if (m_LastFrameShot == Time.frameCount) {
          muzzleFlash.transform.localRotation = Quaternion.AngleAxis(Random.value * 360, Vector3.down);
          muzzleFlash.enabled = true;
      }
      if (m_LastFrameShot != Time.frameCount) {
          muzzleFlash.enabled = false;
      }
  }
 }

  if(BolVision == true){
  if (muzzleFlashV) {
      if (m_LastFrameShot == Time.frameCount) {
          muzzleFlashV.transform.localRotation = Quaternion.AngleAxis(Random.value * 360, Vector3.down);
          muzzleFlashV.enabled = true;
      }
      if (m_LastFrameShot != Time.frameCount) {
          muzzleFlashV.enabled = false;
      }
  }
 }

 // Turns off both flashes on frames with no shot, whichever view is active, so the flash of the
 // view just left never stays lit after a toggle.
 if (m_LastFrameShot != Time.frameCount) {
          muzzleFlash.enabled = false;

          muzzleFlashV.enabled = false;

  }

 }
/// <summary>
/// Same hit rules as FireOneShot, applied after the delay. It also stamps m_LastFrameShot so
/// LateUpdate shows the flash on that frame, and it uses up one round.
/// </summary>
IEnumerator DelayedShot (float delay) {

  yield return new WaitForSeconds(delay);
RaycastHit hit;
if(Physics.Raycast(Pivote.position, Pivote.forward, out hit, DistShoot)){
Debug.DrawRay (Pivote.position, Pivote.forward * DistShoot, Color.yellow);
        if (hit.transform.tag == "Enemy"){
        hit.transform.SendMessage("Damage", dmg);
        Instantiate (Blood, hit.point, Quaternion.identity);
                     }
        else if (hit.transform.tag != "Enemy" && hit.transform.tag != "Enemy_Head") Instantiate (Sparks, hit.point, Quaternion.identity);

 if (hit.transform.tag == "Enemy_Head"){
        hit.transform.SendMessage("Damage", dmgHead);
        Instantiate (Blood, hit.point, Quaternion.identity);
                     }

                     }

  // When we shoot, we store the current frame number
  m_LastFrameShot = Time.frameCount;

  // Shoot
  Clips--;

  // Stop waiting
  StopCoroutine ("DelayedShot");
}

 /// <summary>
 /// Turns on automatic fire 0.2 s after a fire tap, unless lifting the touch has set machineoff in
 /// the meantime.
 /// </summary>
 IEnumerator MachineOn () {
 yield return new WaitForSeconds (0.2f);

 if(machineoff == false)

 Onmachine = true;

 }

/// <summary>
/// Holds reloadsound for 0.6 s; during that window Update loads and plays ReloadClip.
/// </summary>
IEnumerator audioreload () {
audio.pitch = 1;
reloadsound = true;

 yield return new WaitForSeconds (0.6f);
reloadsound = false;

}

 /// <summary>
 /// Bullets is the reserve as copied in Update. With more than 33 in reserve the magazine is topped
 /// up fully: Clips 5 and reserve 100 give ClipsLeft 28, so Clips becomes 33 and reserve 72. With 1
 /// to 33 in reserve it adds at most what is left: Clips 10 and reserve 15 give ClipsLeft 23, so
 /// Clips becomes 25 and reserve 0. recargando blocks firing and walking for 1.5 s.
 /// </summary>
 IEnumerator ReloadGun () {
if (Bullets >ClipsMaximos && Clips < ClipsMaximos) {
recargando = true;
 ClipsLeft  = ClipsMaximos- Clips;

 animation.Play("Reload");
   StartCoroutine (audioreload());
Clips = Clips +ClipsLeft;
Manage.Balas_m16 = Manage.Balas_m16-ClipsLeft;

 yield return new WaitForSeconds(1.5f);
 recargando = false;

}

if (Bullets <= ClipsMaximos && Bullets > 0 && Clips < ClipsMaximos) {
recargando = true;
 ClipsLeft  = ClipsMaximos- Clips;

  animation.Play("Reload");

StartCoroutine (audioreload());
 if ( Manage.Balas_m16 >=  ClipsLeft ){

Clips = Clips + ClipsLeft;
Manage.Balas_m16 = Manage.Balas_m16-ClipsLeft;
 }

 else if ( Manage.Balas_m16 < ClipsLeft ){

Clips =Clips + Manage.Balas_m16 ;
Manage.Balas_m16 = Manage.Balas_m16-Manage.Balas_m16 ;

 }

 yield return new WaitForSeconds(1.5f);
recargando = false;

 }
if( Bullets <= 0) {
 Debug.Log ("Nobalas");
 }
 }

/// <summary>
/// Waits the length of the Shoot state, then dims the fire button, clears disparando and Onmachine,
/// and resets pitch, which ends automatic fire.
/// </summary>
IEnumerator StopFire () {

yield return new WaitForSeconds (animation["Shoot"].length);
animation["Shoot"].wrapMode = WrapMode.Once;
Color fireColor = Fire.color;
fireColor.a = 0.3f;
Fire.color = fireColor;
disparando = false;
Onmachine = false;
audio.pitch = 1;

}

 /// <summary>
 /// Button insets use integer arithmetic on the screen size, and heights are taken from the width
 /// so the buttons stay square. For a 1280-wide screen the fire button's x is 1280*71/100 = 908 and
 /// its side is 128.
 /// </summary>
 void Start () {

 // bullets count inici
 Clips = ClipsMaximos;

     Player = transform.root.gameObject;

     BolGun = true;
     PistolaVision.SetActive (false);
animation["Shoot"].speed = 2.2f;
bullet = (GameObject)Resources.Load("Bullet_M16");
animation["Gun_Walk"].speed = 1.1f;
 Fire = GetComponent<GUITexture>();
 Endphase = GetComponent<GUITexture>();
 EndPhaseR = GetComponent<GUITexture>();
Joy = GameObject.Find("LeftTouchPad").guiTexture;
Fire = GameObject.Find("FireButton").guiTexture;
 ReloadButt = GetComponent<GUITexture>();
ReloadButt = GameObject.Find ("ReloadButton").guiTexture;

   Endphase = GameObject.Find ("EndPhaseleft").guiTexture;
   EndPhaseR = GameObject.Find ("EndPhaseRigth").guiTexture;
   AimButton = GetComponent<GUITexture>();
AimButton = GameObject.Find ("AimButton").guiTexture;

// Endphase covers the left half of the screen and EndPhaseR the right half, so
// lifting a finger on the right half stops firing.
Rect endInset = Endphase.pixelInset;
// Evaluates to 0, the left screen edge.
endInset.x = Screen.width-Screen.width;
endInset.y = Screen.height*0/100;
endInset.width = Screen.width/2;
endInset.height = Screen.height;
Endphase.pixelInset = endInset;

Rect endInsetR = EndPhaseR.pixelInset;
endInsetR.x = Screen.width/2;
endInsetR.y = Screen.height*0/100;
endInsetR.width = Screen.width/2;
endInsetR.height = Screen.height;
EndPhaseR.pixelInset = endInsetR;

 Rect fireInset = Fire.pixelInset;
 fireInset.x = Screen.width*71/100;
 fireInset.y = Screen.height*25/100;
 fireInset.width = Screen.width*10/100;
 fireInset.height = Screen.width*10/100;
 Fire.pixelInset = fireInset;

 Rect reloadInset = ReloadButt.pixelInset;
 reloadInset.x = Screen.width*90/100;
 reloadInset.y = Screen.height*28/100;
 reloadInset.width = Screen.width*7/100;
 reloadInset.height = Screen.width*7/100;
 ReloadButt.pixelInset = reloadInset;
 Color reloadColor = ReloadButt.color;
 reloadColor.a = 0.4f;
 ReloadButt.color = reloadColor;

 Rect aimInset = AimButton.pixelInset;
 aimInset.x = Screen.width*80/100;
 aimInset.y = Screen.height*12/100;
 aimInset.width = Screen.width*7/100;
 aimInset.height = Screen.width*7/100;
 AimButton.pixelInset = aimInset;
 Color aimColor = AimButton.color;
 aimColor.a = 0.5f;
 AimButton.color = aimColor;

animation.CrossFade("Gun_Walk");
// Walk animation is loaded but frozen at speed 0 until the joystick moves.
animation["Gun_Walk"].speed = 0;

}
 /// <summary>
 /// In hip view the crosshair is a square with sides 7% of the width, centred on screen. At
 /// 1280x720 the side is 89.6 and the corner sits at (595.2, 315.2).
 /// </summary>
 void OnGUI () {

 if (BolGun == true){
 GUI.Label(  new Rect(Screen.width/2-Screen.width*3.5f/100,Screen.height/2-Screen.width*3.5f/100,Screen.width*7/100,Screen.width*7/100), Aimtexture );

}
 }

 void Update () {

Debug.DrawRay (Pivote.position, Pivote.forward * DistShoot, Color.yellow);
// Refreshed before any reload logic this frame reads Bullets.
Bullets = Manage.Balas_m16;

 // The reload clip starts once per reload, on the first frame that it is not already loaded.
 if (reloadsound == true){
 if (recargando == true && audio.clip != ReloadClip){
 audio.clip = ReloadClip;
 audio.Pause();
 audio.loop = false;
 audio.Play();
 } }

 // While automatic fire is on, each frame with rounds left schedules a DelayedShot 0.08 s ahead
 // and loops the Shoot animation. The looping clip starts only once, because it is loaded only
 // when not already current. An empty magazine ends automatic fire and starts a reload.
 if (Onmachine == true) {

     if (Clips > 0)
 {

    StartCoroutine ("DelayedShot", 0.08f);

    animation["Shoot"].wrapMode = WrapMode.Loop;

     // Play sound: the looping clip starts once, when it is not already loaded.
 if (audio.clip != ShootMachine) {
 audio.clip = ShootMachine;
 audio.Pause();
 audio.pitch = 1.2f;
 audio.loop = true;

 audio.Play();
 }
        animation.Play("Shoot");

 Color fireColor = Fire.color;
 fireColor.a = 1.2f;
 Fire.color = fireColor;

 }
 else if (Clips <= 0)

{

 Onmachine = false;
 StartCoroutine (ReloadGun());
}

 }
 // On leaving automatic fire, the single-shot clip and animation mode come back once, detected by
 // the machine clip still being loaded.
 if(Onmachine == false){

 if (audio.clip == ShootMachine) {
 audio.pitch = 1;
 audio.clip = ShootOne;
 animation["Shoot"].wrapMode = WrapMode.Once;
 audio.loop = false;

 }

}

 ////////////////////////////////// touchs control

for (int i = 0; i < Input.touches.Length; i++)
{
     if(Input.touches[i].phase == TouchPhase.Began && AimButton.HitTest(Input.touches[i].position)){
     Vision();
     }
 // machineoff is cleared so the MachineOn just started by FireOneShot may switch to automatic
 // fire; with an empty magazine the tap reloads instead.
 if(Input.touches[i].phase == TouchPhase.Began && Fire.HitTest(Input.touches[i].position)){

 if (recargando == false) {
 if (Clips > 0 ){
                FireOneShot();
    machineoff = false;
                } else if (Clips <= 0) StartCoroutine (ReloadGun());
                }
}
else if(Input.touches[i].phase == TouchPhase.Ended && EndPhaseR.HitTest(Input.touches[i].position)){

 StartCoroutine (StopFire());

StopCoroutine  ("MachineOn");

// Makes a pending MachineOn skip turning on automatic fire.
machineoff = true;

}

 // Dragging on the joystick plays the walk animation at half speed, but only when no shot, Shoot
 // animation or reload is in progress.
 if(Input.touches[i].phase == TouchPhase.Moved && Joy.HitTest(Input.touches[i].position) && disparando == false) {

 if (animation.IsPlaying("Shoot") == false && recargando == false) {

 animation["Gun_Walk"].speed = 0.5f;
 animation.CrossFade("Gun_Walk");
 }
}

else if (Input.touches[i].phase == TouchPhase.Ended && Endphase.HitTest(Input.touches[i].position) || Input.touches[i].phase == TouchPhase.Canceled){

// && binds tighter than ||, so any cancelled touch anywhere freezes the walk, as does a touch
// ending on the left half.
animation["Gun_Walk"].speed = 0;
}

if(Input.touches[i].phase == TouchPhase.Began && ReloadButt.HitTest(Input.touches[i].position)){

 StartCoroutine (ReloadGun());

}

}

 }

}

/// <summary>
/// While Fire1 is held, each frame starts a DelayedShot that logs and increments counter 0.2 s
/// later.
/// </summary>
[System.Serializable]
public class MachineGunCoroutine : MonoBehaviour {

private int counter;

 void Update () {

 if (Input.GetButton ("Fire1"))

 StartCoroutine ("DelayedShot", 0.2f);

}

 IEnumerator DelayedShot (float delay) {

     yield return new WaitForSeconds(delay);

Debug.Log (counter);

counter++;

     StopCoroutine ("DelayedShot");

 }

}
