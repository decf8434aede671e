/*
 * Serializable pair of 2D min and max values, both zero until set.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Object=UnityEngine.Object;
[System.Serializable()]
public class Boundary {
	public Vector2 min;
	public Vector2 max;
	public Boundary()
	{
		min = Vector2.zero;
		max = Vector2.zero;
	}
}
