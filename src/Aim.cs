/*
 * Turns the object about its Y axis and CamaraPivot about its X axis from touch drags that fall
 * inside the texture of the object named EndPhaseRigth, while Endgame is false. GunVision, set
 * true in Start, uses full SpeedRot; Vision uses the smaller SpeedVision, and if both are set both
 * rotations run in the same frame.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Object=UnityEngine.Object;
[System.Serializable()]
public class Aim : MonoBehaviour {
	public Vector2 startPos;
	public Vector2 direction;
	public GUITexture EndPhaseR;
	public float SpeedRot;
	public Transform CamaraPivot;
	public Transform Mytransform;
	public float SpeedVision;
	public bool Vision;
	public bool GunVision;
	public bool Endgame;
	public Aim()
	{
		SpeedRot = 60f;
	}
	public virtual  void  Start ()  {
		GunVision = true;
		Mytransform = GetComponent<Transform>();
		EndPhaseR = GetComponent<GUITexture>();
		EndPhaseR = GameObject.Find("EndPhaseRigth").guiTexture;
	}
	public virtual  void  Update ()  {
		if (!Endgame)
		{
			// Recomputed each frame as 65 percent of SpeedRot: the default 60 gives 39.
			SpeedVision = SpeedRot * 65 / 100;
			{
				int i = 0;
				Touch[] touches = Input.touches;
				for (; i < touches.Length ; i++)
				{
					Touch touch = touches[i];
					if (touch.phase == TouchPhase.Began && EndPhaseR.HitTest(touch.position))
					{
						startPos = touch.deltaPosition;
					}
					else
					{
						if (touch.phase == TouchPhase.Canceled && EndPhaseR.HitTest(touch.position))
						{
							startPos = new Vector2(0, 0);
							direction = new Vector2(0, 0);
						}
					}
					if (touch.phase == TouchPhase.Moved && EndPhaseR.HitTest(touch.position))
					{
						// deltaPosition is the movement since the last frame, minus startPos;
						// scaled by speed and Time.deltaTime this gives degrees, and an upward
						// drag (positive y) becomes a negative X rotation.
						direction = touch.deltaPosition - startPos;
						if (GunVision)
						{
							Mytransform.Rotate(0, direction.x * SpeedRot * Time.deltaTime, 0);
							CamaraPivot.Rotate(-direction.y * SpeedRot * Time.deltaTime, 0, 0);
						}
						if (Vision)
						{
							Mytransform.Rotate(0, direction.x * SpeedVision * Time.deltaTime, 0);
							CamaraPivot.Rotate(-direction.y * SpeedVision * Time.deltaTime, 0, 0);
						}
					}
				}
			}
		}
	}
	public virtual  void  Main ()  {
	}
}
