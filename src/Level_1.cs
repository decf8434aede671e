/*
 * Ends a mission when the Player enters this trigger. With no Enemy-tagged object left,
 * LevelComplete hides the banner, saves, plays a sound, stores the next mission's unlock in
 * PlayerPrefs, shows an interstitial and after 7 seconds loads Looby; mission 6 runs the game
 * ending instead. With enemies left, KillEnemies raises Destruid for 3 seconds. OnGUI draws what
 * these flags select: the prompt, or a full-screen box in the Complete or EndS skin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using Object=UnityEngine.Object;
[System.Serializable()]
public class Level_1 : MonoBehaviour {
	public GUIStyle Stilo;
	public bool Destruid;
	public bool finished;
	public bool End;
	public GUISkin Complete;
	public GUISkin EndS;
	private int Mision2;
	public int MisionLvl;
	public AudioClip SoundComplete;
	public AudioClip Ednsound;
	public Level_1()
	{
	}
	public virtual  void  OnTriggerEnter ( Collider  other  )  {
		// FindWithTag gives null when no active object carries the tag, so this branch runs only
		// once every enemy is gone or inactive.
		if (other.tag == "Player" && !GameObject.FindWithTag("Enemy"))
		{
			StartCoroutine(LevelComplete());
		}
		else
		{
			if (other.tag == "Player" && GameObject.FindWithTag("Enemy"))
			{
				// Started by name, so that a new entry restarts the prompt's 3 seconds.
				StopCoroutine("KillEnemies");
				StartCoroutine("KillEnemies");
			}
		}
	}
	public virtual  IEnumerator  LevelComplete ()  {
		// Missions 1 to 5 set finished and mission 6 sets End before waiting, so re-entering the
		// trigger does not repeat them.
		if (!finished && !End)
		{
			// A MisionLvl outside 1 to 6 matches no branch and sets no flag, so entering does
			// nothing.
			if (MisionLvl == 1)
			{
				GameObject.Find("Publicidad").GetComponent<Public>().hidebaner();
				finished = true;
				GameObject.Find("Manager").GetComponent<Manage>().Savegame();
				audio.clip = SoundComplete;
				audio.Play();
				// Unlocks the next mission: key and value carry its number, so mission 1 writes
				// Mision2 = 2.
				PlayerPrefs.SetInt("Mision2", 2);
				GameObject.Find("Publicidad").GetComponent<Public>().showinter();
				// During this wait finished keeps the Complete box on screen.
				yield return new WaitForSeconds(7);
				Application.LoadLevel("Looby");
			}
			if (MisionLvl == 2)
			{
				GameObject.Find("Publicidad").GetComponent<Public>().hidebaner();
				finished = true;
				GameObject.Find("Manager").GetComponent<Manage>().Savegame();
				audio.clip = SoundComplete;
				audio.Play();
				PlayerPrefs.SetInt("Mision3", 3);
				GameObject.Find("Publicidad").GetComponent<Public>().showinter();
				yield return new WaitForSeconds(7);
				Application.LoadLevel("Looby");
			}
			if (MisionLvl == 3)
			{
				GameObject.Find("Publicidad").GetComponent<Public>().hidebaner();
				finished = true;
				GameObject.Find("Manager").GetComponent<Manage>().Savegame();
				audio.clip = SoundComplete;
				audio.Play();
				PlayerPrefs.SetInt("Mision4", 4);
				GameObject.Find("Publicidad").GetComponent<Public>().showinter();
				yield return new WaitForSeconds(7);
				Application.LoadLevel("Looby");
			}
			if (MisionLvl == 4)
			{
				GameObject.Find("Publicidad").GetComponent<Public>().hidebaner();
				finished = true;
				GameObject.Find("Manager").GetComponent<Manage>().Savegame();
				audio.clip = SoundComplete;
				audio.Play();
				PlayerPrefs.SetInt("Mision5", 5);
				GameObject.Find("Publicidad").GetComponent<Public>().showinter();
				yield return new WaitForSeconds(7);
				Application.LoadLevel("Looby");
			}
			if (MisionLvl == 5)
			{
				GameObject.Find("Publicidad").GetComponent<Public>().hidebaner();
				finished = true;
				GameObject.Find("Manager").GetComponent<Manage>().Savegame();
				audio.clip = SoundComplete;
				audio.Play();
				PlayerPrefs.SetInt("Mision6", 6);
				GameObject.Find("Publicidad").GetComponent<Public>().showinter();
				yield return new WaitForSeconds(7);
				Application.LoadLevel("Looby");
			}
			if (MisionLvl == 6)
			{
				GameObject.Find("Publicidad").GetComponent<Public>().hidebaner();
				End = true;
				GameObject.Find("Manager").GetComponent<Manage>().Savegame();
				// Both Manage calls run before the 30-second wait, during which End keeps the EndS
				// box up; a web page then opens before Looby loads.
				GameObject.Find("Manager").GetComponent<Manage>().Endgame();
				audio.clip = Ednsound;
				audio.Play();
				yield return new WaitForSeconds(30);
				Application.OpenURL("https://www.facebook.com/Gartebexgames");
				Application.LoadLevel("Looby");
			}
		}
	}
	public virtual  IEnumerator  KillEnemies ()  {
		Destruid = true;
		yield return new WaitForSeconds(3);
		Debug.Log("Destruye los enemigos");
		Destruid = false;
	}
	public virtual  void  Start ()  {
		// Scales the prompt with the screen: 1280 pixels wide gives a 64-point font.
		Stilo.fontSize = Screen.width * 5 / 100;
	}
	public virtual  void  OnGUI ()  {
		if (Destruid)
		{
			// Position is 35 and 43 percent of the screen; width and height both use 6 percent of
			// the width, so the rectangle is square.
			GUI.Label(new Rect(Screen.width * 35 / 100, Screen.height * 43 / 100, Screen.width * 6 / 100, Screen.width * 6 / 100), "kill all zombies", Stilo);
		}
		if (finished)
		{
			GUI.skin = Complete;
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
		}
		if (End)
		{
			GUI.skin = EndS;
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
		}
	}
	public virtual  void  Main ()  {
	}
}
