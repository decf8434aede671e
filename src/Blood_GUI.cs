/*
 * Drives a full-screen blood overlay: Dps_1 makes its alpha rise each frame and Update fades it
 * back out. Start hides it and widens the inset to 120 percent of the screen in each direction.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Object=UnityEngine.Object;
[System.Serializable()]
public class Blood_GUI : MonoBehaviour {
	public GUITexture gui;
	private Rect defaultRect;
	public float Color_base;
	public bool sangrando;
	public Blood_GUI()
	{
	}
	public virtual  void  Start ()  {
		gui = GetComponent<GUITexture>();
		gui = GameObject.Find("GUI_Blood").guiTexture;
		Color startColor = gui.color;
		startColor.a = 0;
		gui.color = startColor;
		defaultRect = gui.pixelInset;
		defaultRect.x += transform.position.x * Screen.width;
		defaultRect.y += transform.position.y * Screen.height;
		// Integer math: a 1280-pixel-wide screen gives 1280 + 256 = 1536.
		int insetWidth = Screen.width + Screen.width * 20 / 100;
		Rect widthInset = gui.pixelInset;
		widthInset.width = insetWidth;
		gui.pixelInset = widthInset;
		int insetHeight = Screen.height + Screen.height * 20 / 100;
		Rect heightInset = gui.pixelInset;
		heightInset.height = insetHeight;
		gui.pixelInset = heightInset;
	}
	public virtual  void  Dps_1 ()  {
		sangrando = true;
	}
	public virtual  void  Update ()  {
		// Alpha climbs 0.1 per frame until it passes 0.7, then sangrando clears and the fade of
		// 0.03 per frame takes over.
		if (!(gui.color.a <= 0.7f))
		{
			sangrando = false;
		}
		if (sangrando)
		{
			Color raised = gui.color;
			raised.a = gui.color.a + 0.1f;
			gui.color = raised;
		}
		if (!(gui.color.a <= 0) && !sangrando)
		{
			Color faded = gui.color;
			faded.a = gui.color.a - 0.03f;
			gui.color = faded;
		}
		// A fade step that lands below zero is replaced with Color_base.
		if (!(gui.color.a >= 0))
		{
			Color reset = gui.color;
			reset.a = Color_base;
			gui.color = reset;
		}
	}
	public virtual  void  Main ()  {
	}
}
