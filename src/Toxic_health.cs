/*
 * Keeps an enemy's health, starting at 1800; both damage methods start IA_Toxic's ShootOne
 * coroutine and subtract the amount. When Update sees health at or below zero, Dead1 starts the
 * Dead coroutine and adds 30 to Manage.Oro.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Object=UnityEngine.Object;
[System.Serializable()]
public class Toxic_health : MonoBehaviour {
	public int health;
	public bool Muerto;
	private Manage manage;
	public Toxic_health()
	{
		health = 1800;
	}
	public virtual void Damage( int dmg )
	{
		StartCoroutine(GetComponent<IA_Toxic>().ShootOne());
		health = health - dmg;
		Debug.Log(health);
	}
	public virtual void ShootgunDMG( int dmg )
	{
		StartCoroutine(GetComponent<IA_Toxic>().ShootOne());
		health = health - dmg;
		Debug.Log(health);
	}
	public virtual void Dead1()
	{
		StartCoroutine(GetComponent<IA_Toxic>().Dead());
		Manage.Oro = Manage.Oro + 30;
	}
	public virtual void Update()
	{
		if (health <= 0)
		{
			// Muerto limits the death and reward to once.
			if (!Muerto)
			{
				Dead1();
			}
			Muerto = true;
		}
	}
	public virtual void Main()
	{
	}
}
