/*
 * Keeps the menu system alive across scene loads and drives it with boolean flags, one per screen.
 * Start loads saved ammo, gold (Oro), aim sensitivity, weapon purchases and mission flags from
 * PlayerPrefs, then either runs the timed intro or opens the lobby directly. The intro leads to
 * the publicity screen, then the touch-to-start screen, then the lobby, which links to the
 * equipment, options, missions and exit screens by flipping flags. OnGUI redraws every flagged
 * screen each frame, and its buttons change both flags and saved values; Update reacts to the
 * escape key and to touches. After a level is picked, the object stays through the load, shows a
 * continue button once a Player-tagged object exists, and destroys itself when that button is
 * pressed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Manager : MonoBehaviour {
	/// <summary>
	/// Item counts and Oro, the gold spent in the equipment screen. Start overwrites each one from
	/// PlayerPrefs when its key exists, so inspector values only matter on a first run.
	/// </summary>
	public int Balas_m16;
	public int Balas_Gun;
	public int Balas_Shootgun;
	public int FirstAid;
	public int Oro;
	
	/// <summary>
	/// Aim sensitivity. The options slider keeps it between 0 and 60, and it is saved only when the
	/// options screen is closed with a value above 0.
	/// </summary>
	public float Aimsens = 40; 
	
	//--Misiones--
	public int Mision2;
	/// <summary>
	/// A nonzero Mision2 to Mision6 unlocks the matching level button in the missions screen; zero
	/// leaves that level greyed out.
	/// </summary>
	public int Mision3;
	public int Mision4;
	public int Mision5;
			public int Mision6;
			public int Mision7;
			public int Mision8;
			public int Mision9;
			public int Mision10;
	
	/// <summary>
	/// Purchase flags stored as ints, where 1 means the M16 (Guns) or the shotgun (Guns2) has been
	/// bought. They are turned into Buy_M16 and Buy_Shotgun, which make further clicks on those buy
	/// buttons do nothing.
	/// </summary>
	public int Guns;
	public int Guns2;
	
	//Estilos:
	public GUIStyle font_Touch;
	public GUIStyle font_Balas;
	public GUIStyle Orohd;
	
	//Texturas:
	public Texture2D conti; //BTN continuar partida
	/// <summary>
	/// The On textures are drawn over the Off ones for unlocked missions and for level 1, which is
	/// always open.
	/// </summary>
	public Texture2D lv1On;
	public Texture2D lv2On; 
	public Texture2D lv3On;
	public Texture2D lv4On;
	public Texture2D lv5On; 
	public Texture2D lv6On;
	public Texture2D lv1Off; 
	public Texture2D lv2Off;
	public Texture2D lv3Off; 
	public Texture2D lv4Off; 
	public Texture2D lv5Off;
	public Texture2D lv6Off; 
	
	//Skines Gui:
	public GUISkin Intro;
	/// <summary>
	/// Each screen sets its own skin before drawing its full-screen box, so the background image
	/// comes from that skin's box style.
	/// </summary>
	public GUISkin StartSkin;
	public GUISkin Lobby;
	public GUISkin Equipamento;
	public GUISkin Exit;
	public GUISkin Options;
	public GUISkin Misions;
	public GUISkin Loading;
	public GUISkin PubliS;
	
	
	//--Pantallas menu:
	public bool starrutine;
	/// <summary>
	/// OnGUI draws every screen whose flag is set, in a fixed order, so later screens paint over
	/// earlier ones. ExitOn hides the publicity, lobby, options, equipment and missions screens
	/// while it is set.
	/// </summary>
	public bool bolintro;
	public bool IntroOn;
	public bool StartOn;
	public bool LobbyOn;
	public bool EquipOn;
	public bool ExitOn;
	public bool OpcionOn;
	public bool OnTouch;
	public bool MisionBol;
	public bool Loadlevel;
	public bool Publicity;
	public bool Buy_Shotgun;
	public bool Buy_M16; 
	
	//Equipamento:
	public AudioClip buysound;
	/// <summary>
	/// While MoneyBol is set, the MoneyButton texture appears as a not-enough-gold notice and every
	/// purchase is blocked. The first touch that begins (in Update) or closing the equipment screen
	/// clears it.
	/// </summary>
	public Texture2D MoneyButton;
	public bool MoneyBol;
	
	//--Funciones
	
	
	//Texto Presionar Pantalla
	public IEnumerator TouchText(float delay){
	// Blinks the touch prompt. With the 0.7 passed from OnGUI, the prompt shows after 0.7 s and
	// hides 0.7 s later. Update only reacts to a touch while OnTouch is true.
	yield return new WaitForSeconds(delay);
	OnTouch = true;
	yield return new WaitForSeconds(delay);
	OnTouch = false;
	StopCoroutine("TouchText");

	}
	
	/// <summary>
	/// Toggles starrutine in the same way, and the loading screen's continue button appears only
	/// while it is true.
	/// </summary>
	public IEnumerator Startgame(float delay){
	yield return new WaitForSeconds(delay);
	starrutine = true;
	yield return new WaitForSeconds(delay);
	starrutine = false;
	StopCoroutine("Startgame");
	
	}
	
	public void Start () {
	// Keeps this object through Application.LoadLevel so the loading screen and continue button
	// can still be drawn in the chosen level.
	DontDestroyOnLoad(transform.gameObject);

	
	// A missing key leaves the field at its inspector value, so a fresh install starts with those
	// defaults.
	if(PlayerPrefs.HasKey("Balas_m16")) Balas_m16 = PlayerPrefs.GetInt("Balas_m16");
	if(PlayerPrefs.HasKey("Balas_Gun")) Balas_Gun = PlayerPrefs.GetInt("Balas_Gun");
	if(PlayerPrefs.HasKey("Balas_Shootgun")) Balas_Shootgun = PlayerPrefs.GetInt("Balas_Shootgun");
	if(PlayerPrefs.HasKey("FirstAid")) FirstAid =  PlayerPrefs.GetInt("FirstAid");
	if(PlayerPrefs.HasKey("Oro")) Oro = PlayerPrefs.GetInt("Oro");
	if(PlayerPrefs.HasKey("Aimsens")) Aimsens = PlayerPrefs.GetFloat("Aimsens");
	if(PlayerPrefs.HasKey("Guns")) Guns = PlayerPrefs.GetInt("Guns");
	if(PlayerPrefs.HasKey("Guns2")) Guns2 = PlayerPrefs.GetInt("Guns2");
	//--Hay Mision:
	if(PlayerPrefs.HasKey("Mision2")) Mision2 = PlayerPrefs.GetInt("Mision2");
	if(PlayerPrefs.HasKey("Mision3")) Mision3 = PlayerPrefs.GetInt("Mision3");
	if(PlayerPrefs.HasKey("Mision4")) Mision4 = PlayerPrefs.GetInt("Mision4");
	if(PlayerPrefs.HasKey("Mision4")) Mision4 = PlayerPrefs.GetInt("Mision4");
	if(PlayerPrefs.HasKey("Mision5")) Mision5 = PlayerPrefs.GetInt("Mision5");
	if(PlayerPrefs.HasKey("Mision6")) Mision6 = PlayerPrefs.GetInt("Mision6");
	if(PlayerPrefs.HasKey("Mision7")) Mision7 = PlayerPrefs.GetInt("Mision7");
	if(PlayerPrefs.HasKey("Mision8")) Mision8 = PlayerPrefs.GetInt("Mision8");
	if(PlayerPrefs.HasKey("Mision9")) Mision9 = PlayerPrefs.GetInt("Mision9");
	if(PlayerPrefs.HasKey("Mision10")) Mision10 = PlayerPrefs.GetInt("Mision10");

	// Only the exact value 1 counts as bought.
	if(Guns == 1) Buy_M16 = true;
	if(Guns2 == 1) Buy_Shotgun = true;
		
	
	
	
//--Estilos:
	Orohd.fontSize  = (Screen.width*5)/100 ;
	// Font sizes are set as whole percentages of screen width using integer division. On an
	// 800-pixel-wide screen, Orohd becomes 40, font_Touch 48 and font_Balas 32.
	font_Touch.fontSize  = (Screen.width*6)/100;
	font_Balas.fontSize  = (Screen.width*4)/100 ;
	
	// With bolintro false the intro sequence runs; with it true the lobby opens straight away.
	if(!bolintro)	StartCoroutine(Inicio());
	else if(bolintro) LobbyOn = true;//--Menos intro
	}

	/// <summary>
	/// Shows the intro skin for 5 seconds, then swaps to the publicity screen in the same step.
	/// </summary>
	public IEnumerator Inicio(){
	IntroOn = true;
	yield return new WaitForSeconds (5f);
	Publicity = true;
	IntroOn = false;
	
	}
	

		//Menus Intro,Start, Lobby etc..
	public void OnGUI () {//--Gui.box employ Background customize
	if(IntroOn){
		GUI.skin = Intro;
		// Se toma toda la pantalla
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height),""); 
	}
	
	if(StartOn){
		GUI.skin = StartSkin;
		// Se toma toda la pantalla
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height),"");
		if(OnTouch) GUI.Label(new Rect(Screen.width*35/100,Screen.height*50/100,100,200), "Touch the screen",font_Touch);
		// This is started every frame while the start screen is drawn, which keeps the prompt
		// blinking.
		StartCoroutine("TouchText",.7f);
	}
	
	if(Publicity && !ExitOn){
	GUI.skin = PubliS;
	GUI.Box(new Rect(0, 0, Screen.width, Screen.height),"");
	
	// The bottom-right button calls showbaner on the Public component of the object named
	// Publicidad, then moves on to the start screen. If no such object is found, GameObject.Find
	// returns null and the call throws.
	if(GUI.Button(new Rect(Screen.width*68/100,(Screen.height*85.5f)/100,Screen.width*32/100,Screen.height*12/100),"")){
		GameObject.Find("Publicidad").GetComponent<Public>().showbaner();
		StartOn = true;
		Publicity = false;
		}
	
	// Both of these buttons open the same store page through Application.OpenURL.
	if(GUI.Button(new Rect(Screen.width*4/100,Screen.height*33/100,Screen.width*45/100,Screen.height*50/100),"")){
				Application.OpenURL("market://details?id=com.QuaroRia.Dr.Slender");
			}
	
	if(GUI.Button(new Rect(Screen.width*70/100,Screen.height*35/100,Screen.width*20/100,Screen.height*33/100),"")){
				Application.OpenURL("market://details?id=com.QuaroRia.Dr.Slender");
			}
	}
	
	// The lobby shows the gold label and four invisible buttons laid over the skin's background.
	// Button heights scale with screen width, not height.
	if(LobbyOn && !ExitOn){
		GUI.skin = Lobby;//--Skin personazado
		// Se toma toda la pantalla
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height),""); 

		GUI.Label(new Rect((Screen.width*56.3f)/100,(Screen.height*4.4f)/100,100,50),""+Oro,Orohd);
		
		if(GUI.Button(new Rect((Screen.width*9.5f)/100,(Screen.height*47)/100,(Screen.width*36.5f)/100,(Screen.width*10)/100),"") ){
		EquipOn = true;
		LobbyOn = false;}
		
		if(GUI.Button(new Rect((Screen.width*63)/100,(Screen.height*49)/100,(Screen.width*31)/100,(Screen.width*11)/100),"") ){
		OpcionOn = true;
		LobbyOn = false;}
		
		if(GUI.Button(new Rect((Screen.width*62.5f)/100,(Screen.height*26.5f)/100,(Screen.width*32)/100,(Screen.width*10)/100),"") ){
		MisionBol = true;
		LobbyOn = false;}
		
		// The exit button only sets ExitOn and leaves LobbyOn set, so cancelling the exit screen
		// brings the lobby back.
		if(GUI.Button(new Rect((Screen.width*68)/100,(Screen.height*75.8f)/100,(Screen.width*22)/100,(Screen.width*12)/100),"") )ExitOn = true;
	
	}
	
	if(OpcionOn && !ExitOn){
		GUI.skin = Options;//--Skin personazado
		// Se toma toda la pantalla
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height),"");
		
		// The close button saves Aimsens only if it is above 0; a value of 0 stays in memory but
		// is not stored.
		if(GUI.Button(new Rect((Screen.width*92)/100,(Screen.height*1)/100,(Screen.width*7)/100,(Screen.width*8)/100),"") ){
			if(Aimsens > 0)
			PlayerPrefs.SetFloat("Aimsens",Aimsens); 
			OpcionOn = false;
			LobbyOn = true;}
		
		Aimsens = GUI.HorizontalSlider (new Rect ((Screen.width*40.5f)/100, (Screen.height*46)/100, (Screen.width*47)/100, 233), Aimsens, 0, 60f);
		
	}
	
	if(EquipOn && !ExitOn){
		GUI.skin = Equipamento;//--Skin personazado
		// Se toma toda la pantalla
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height),"");
		
		// Closing returns to the lobby, clears the money notice and calls PlayerPrefs.Save to
		// write the purchases to storage.
		if(GUI.Button(new Rect((Screen.width*93.6f)/100,(Screen.height*2)/100,(Screen.width*6)/100,(Screen.width*6)/100),"") ){
			EquipOn = false;
			LobbyOn = true;
			MoneyBol = false;
			PlayerPrefs.Save();}
	
		GUI.Label(new Rect((Screen.width*12)/100,(Screen.height*2.5f)/100,100,50),""+Oro,Orohd);
		
		// Each count is drawn after " / ", beside the matching item row of the skin's background.
		GUI.Label(new Rect((Screen.width*9)/100,(Screen.height*51)/100,100,50)," / "+Balas_Gun,font_Balas);
		GUI.Label(new Rect((Screen.width*9)/100,(Screen.height*74.8f)/100,100,50)," / "+Balas_m16,font_Balas);
		GUI.Label(new Rect((Screen.width*9)/100,(Screen.height*88)/100,100,50)," / "+Balas_Shootgun,font_Balas);
		GUI.Label(new Rect((Screen.width*9)/100,(Screen.height*62)/100,100,50)," / "+FirstAid,font_Balas);
		
		if(MoneyBol) GUI.Label(new Rect(Screen.width*40/100,Screen.height*43/100,Screen.width*40/100,Screen.height*15/100),MoneyButton);
		
		// GUI.Button is evaluated first, so every buy button is still drawn while a notice blocks
		// it. With enough gold, a purchase plays buysound, adds the item, subtracts the price and
		// stores both values. For example, with Oro 130 a first aid kit (price 120) leaves
		// FirstAid one higher and Oro at 10; with Oro 100 the notice opens instead.
		if(GUI.Button(new Rect((Screen.width*52)/100,(Screen.height*24.6f)/100,(Screen.width*45)/100,(Screen.width*7.5f)/100),"") && !MoneyBol)
			if(Oro >= 120){
			audio.clip = buysound;
			audio.Play();
			FirstAid++;
			Oro-= 120;
			PlayerPrefs.SetInt("FirstAid",FirstAid);
			PlayerPrefs.SetInt("Oro",Oro);
			}
			else if(Oro < 120 && !MoneyBol) MoneyBol = true;
			
		// 50 gold buys 200 pistol rounds.
		if(GUI.Button(new Rect((Screen.width*52)/100,(Screen.height*36.5f)/100,(Screen.width*45)/100,(Screen.width*7.5f)/100),"") && !MoneyBol)
			if(Oro >= 50){
			audio.clip = buysound;
			audio.Play();
			Balas_Gun+= 200;
			Oro-= 50;
			PlayerPrefs.SetInt("Balas_Gun",Balas_Gun);
			PlayerPrefs.SetInt("Oro",Oro);
			}
			else if(Oro < 50 && !MoneyBol) MoneyBol = true;
		
		// A one-time M16 purchase for 1500 gold. It sets Guns to 1 and saves it, so Start restores
		// Buy_M16 on the next run.
		if(GUI.Button(new Rect((Screen.width*52)/100,(Screen.height*48.3f)/100,(Screen.width*45)/100,(Screen.width*7.5f)/100),"")&& !MoneyBol && !Buy_M16) // Buy M16
			if(Oro >= 1500){
			audio.clip = buysound;
			audio.Play();
			Buy_M16 = true;
			Oro-= 1500;
			Guns = 1; // active gun at lobby
			PlayerPrefs.SetInt("Guns",Guns);
			PlayerPrefs.SetInt("Oro",Oro);
			}
			else if(Oro < 1500 && !MoneyBol)MoneyBol = true;

		
		// 100 gold buys 200 M16 rounds.
		if(GUI.Button(new Rect((Screen.width*52)/100,(Screen.height*60)/100,(Screen.width*45)/100,(Screen.width*7.5f)/100),"")&& !MoneyBol) 
			if(Oro >= 100){
			audio.clip = buysound;
			audio.Play();
			Balas_m16+= 200;
			Oro-= 100;
			PlayerPrefs.SetInt("Balas_m16",Balas_m16);
			PlayerPrefs.SetInt("Oro",Oro);
			}
			else if(Oro < 100 && !MoneyBol)MoneyBol = true;
		
		
		// A one-time shotgun purchase for 3000 gold, stored as Guns2 = 1.
		if(GUI.Button(new Rect((Screen.width*52)/100,(Screen.height*72)/100,(Screen.width*45)/100,(Screen.width*7.5f)/100),"")&& !MoneyBol && !Buy_Shotgun) //Buy ShootGun
			if(Oro >= 3000){
			audio.clip = buysound;
			audio.Play();
			Buy_Shotgun = true;
			Oro-= 3000;
			Guns2 = 1;
			PlayerPrefs.SetInt("Guns2",Guns2);
			PlayerPrefs.SetInt("Oro",Oro);
			}
			else if(Oro < 3000 && !MoneyBol)MoneyBol = true;
		
		
		// 150 gold buys 100 shotgun shells.
		if(GUI.Button(new Rect((Screen.width*52)/100,(Screen.height*84)/100,(Screen.width*45)/100,(Screen.width*7.5f)/100),"")&& !MoneyBol) 
			if(Oro >= 150){
			audio.clip = buysound;
			audio.Play();
			Balas_Shootgun+= 100;
			Oro-= 150;
			PlayerPrefs.SetInt("Balas_Shootgun",Balas_Shootgun);
			PlayerPrefs.SetInt("Oro",Oro);
			}
			else if(Oro < 150 && !MoneyBol) MoneyBol = true;
		
		
	}
	
	// All the greyed-out level images are drawn first, then the level 1 image. Each unlocked
	// mission then paints its On image in the same rectangle and adds a button on top.
	if(MisionBol && !ExitOn){
		GUI.skin = Misions;//--Skin personazado
		// Se toma toda la pantalla
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height),"");
		GUI.Label(new Rect(Screen.width*4.5f/100,(Screen.height*33)/100,(Screen.width*26)/100,(Screen.height*25)/100),lv1On);
		GUI.Label(new Rect((Screen.width*38)/100,(Screen.height*33)/100,(Screen.width*26)/100,(Screen.height*25)/100),lv2Off);
		GUI.Label(new Rect((Screen.width*70)/100,(Screen.height*33)/100,(Screen.width*26)/100,(Screen.height*25)/100),lv3Off);
		
		GUI.Label(new Rect(Screen.width*4.5f/100,(Screen.height*65)/100,(Screen.width*26)/100,(Screen.height*25)/100),lv4Off);
		GUI.Label(new Rect((Screen.width*38)/100,(Screen.height*65)/100,(Screen.width*26)/100,(Screen.height*25)/100),lv5Off);
		GUI.Label(new Rect((Screen.width*70)/100,(Screen.height*65)/100,(Screen.width*26)/100,(Screen.height*25)/100),lv6Off);
		//-----Los Butones
		if(GUI.Button(new Rect(Screen.width*4.5f/100,(Screen.height*33)/100,(Screen.width*26)/100,(Screen.height*25)/100),"")){
			// Loadlevel is set before the load so the loading screen is drawn in the new scene,
			// which works because this object survives the load.
			Loadlevel = true;
			MisionBol = false;
			Application.LoadLevel("Level_1");}
		
		if(Mision2 != 0){
		GUI.Label(new Rect((Screen.width*38)/100,(Screen.height*33)/100,(Screen.width*26)/100,(Screen.height*25)/100),lv2On);
		if(GUI.Button(new Rect((Screen.width*38)/100,(Screen.height*33)/100,(Screen.width*26)/100,(Screen.height*25)/100),"")){
			Loadlevel = true;
			MisionBol = false;
			Application.LoadLevel("Level_2");}
		}
		
		if(Mision3 != 0){
		GUI.Label(new Rect((Screen.width*70)/100,(Screen.height*33)/100,(Screen.width*26)/100,(Screen.height*25)/100),lv3On);
		if(GUI.Button(new Rect((Screen.width*70)/100,(Screen.height*33)/100,(Screen.width*26)/100,(Screen.height*25)/100),"")){
			Loadlevel = true;
			MisionBol = false;
			Application.LoadLevel("Level_3");}
		}
		
		if(Mision4 != 0){
		GUI.Label(new Rect(Screen.width*4.5f/100,(Screen.height*65)/100,(Screen.width*26)/100,(Screen.height*25)/100),lv4On);
		if(GUI.Button(new Rect(Screen.width*4.5f/100,(Screen.height*65)/100,(Screen.width*26)/100,(Screen.height*25)/100),"")){
			Loadlevel = true;
			MisionBol = false;
			Application.LoadLevel("Level_4");}
		}
		
		if(Mision5 != 0){
		GUI.Label(new Rect((Screen.width*38)/100,(Screen.height*65)/100,(Screen.width*26)/100,(Screen.height*25)/100),lv5On);
		if(GUI.Button(new Rect((Screen.width*38)/100,(Screen.height*65)/100,(Screen.width*26)/100,(Screen.height*25)/100),"")){
			Loadlevel = true;
			MisionBol = false;
			Application.LoadLevel("Level_5");}
		}
		
		if(Mision6 != 0){
		GUI.Label(new Rect((Screen.width*70)/100,(Screen.height*65)/100,(Screen.width*26)/100,(Screen.height*25)/100),lv6On);
		if(GUI.Button(new Rect((Screen.width*70)/100,(Screen.height*65)/100,(Screen.width*26)/100,(Screen.height*25)/100),"")){
			Loadlevel = true;
			MisionBol = false;
			Application.LoadLevel("Level_6");}
		}
		
		// The back button returns to the lobby.
		if(GUI.Button(new Rect(Screen.width*92.3f/100,(Screen.height*8.4f)/100,(Screen.width*6)/100,(Screen.width*6)/100),"") ){
			MisionBol = false;
			LobbyOn = true;}
		
	}
	// The left button calls showinter on the Public component of the object named Publicidad and
	// then quits. The right button only clears ExitOn, which shows whichever screen was open
	// underneath again.
	if(ExitOn){
		GUI.skin = Exit;//--Skin personazado
		// Se toma toda la pantalla
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height),"");
		//-----Los Butones
		if(GUI.Button(new Rect((Screen.width*31)/100,(Screen.height*52)/100,(Screen.width*18)/100,(Screen.height*11)/100),"")){
			GameObject.Find("Publicidad").GetComponent<Public>().showinter();
			Application.Quit();
			}
		if(GUI.Button(new Rect((Screen.width*52)/100,(Screen.height*52)/100,(Screen.width*18)/100,(Screen.height*11)/100),"")){
			ExitOn = false;
			}
		
	}
	// The loading screen restarts Startgame each frame. The continue button appears only once a
	// Player-tagged object exists and starrutine is true; pressing it shows the banner and
	// destroys this manager, which ends all menu drawing.
	if(Loadlevel){StartCoroutine("Startgame",.7f);
	GUI.skin = Loading;//--Skin personazado
		// Se toma toda la pantalla
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height),"");
	
	if(GameObject.FindWithTag("Player") && starrutine == true)
	if(GUI.Button(new Rect((Screen.width*41.5f)/100,(Screen.height*60)/100,(Screen.width*19)/100,(Screen.height*10)/100),conti)){
		GameObject.Find("Publicidad").GetComponent<Public>().showbaner();
		Destroy(this.gameObject);//Destruyo manager
	
	}
		
	
	}
	}


	public void Update(){
	// The escape key opens the exit screen from any screen.
	if(Input.GetKey("escape")) ExitOn = true;
	// Any touch that begins closes the money notice.
	if(MoneyBol)
	foreach(Touch T in Input.touches){
		if(T.phase == TouchPhase.Began) MoneyBol = false; // cierra el box de notificacion de dinero
		}
	
	// A touch while the prompt is visible leaves the start screen for the lobby; touches during
	// the hidden half of the blink are ignored.
	if(OnTouch)
	foreach (Touch T in Input.touches) {
			if(T.phase == TouchPhase.Began ) {
				LobbyOn = true;
				StartOn = false;
				OnTouch = false;
				}
		}
	}
}
