/*
 * Removes its object 0.5 seconds after its first Update; the IsInvoking check stops later frames
 * from scheduling it again.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Object=UnityEngine.Object;
[System.Serializable()]
public class Bullet_M16 : MonoBehaviour {
	public Bullet_M16()
	{
	}
	public virtual  void  Update ()  {
		if (!IsInvoking("AutoDestruct"))
		{
			Invoke("AutoDestruct", 0.5f);
		}
	}
	public virtual  void  AutoDestruct ()  {
		Object.Destroy(gameObject);
	}
	public virtual  void  Main ()  {
	}
}
