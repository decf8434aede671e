/*
 * Drives a melee enemy that chases the Player-tagged object with a NavMeshAgent, attacks within
 * 1.3 units and picks among five looping walk clips beyond that. Besides the plain hit and
 * headshot reactions, ShootGun knocks the enemy down, lowers its CapsuleCollider while it lies,
 * and restores it after the stand-up clip. Update shares two flags with these coroutines: Getshoot
 * pauses chasing and attacking during a reaction, and Muerto ends both for good. Dead and
 * ShootGunDead collapse the collider and destroy the object after five seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;

[Serializable]
public class IA_Media : MonoBehaviour
{
	public GameObject Yo;
	public AnimationClip idle_1;
	public AnimationClip Walk_1;
	public AnimationClip Walk_2;
	public AnimationClip Walk_3;
	public AnimationClip Walk_4;
	public AnimationClip Walk_5;
	public AnimationClip Getting_Hypershot;
	public AnimationClip Stan_Up_front_back;
	public bool Caminando;
	public bool acostado;
	public string[] actions;
	public AnimationClip Attack_1;
	public AnimationClip Dead_1_Falling_front;
	public AnimationClip Headshot;
	public AnimationClip Getting_shot_1;
	private Manage manager;
	public bool atacando;
	public bool Getshoot;
	public bool Muerto;
	public Transform target;
	public Transform myTransform;
	/// <summary>
	/// (int)5.3f truncates to 5, so at 60 frames per second each turn step covers about 5/60 of the
	/// remaining angle.
	/// </summary>
	private int GirarEnemigo = (int)5.3f;
	private NavMeshAgent agent;
	
	public virtual void Start ()
	{
		// Each walk clip starts at a random point in its length, so instances spawned together
		// begin at different phases of their walk.
		animation["Walk_1"].time = Random.Range(0, animation["Walk_1"].length);
		animation["Walk_2"].time = Random.Range(0, animation["Walk_2"].length);
		animation["Walk_3"].time = Random.Range(0, animation["Walk_3"].length);
		animation["Walk_4"].time = Random.Range(0, animation["Walk_4"].length);
		animation["Walk_5"].time = Random.Range(0, animation["Walk_5"].length);
		Caminando = false;
		animation["Walk_1"].wrapMode = WrapMode.Loop;
		animation["Walk_2"].wrapMode = WrapMode.Loop;
		animation["Walk_3"].wrapMode = WrapMode.Loop;
		animation["Walk_4"].wrapMode = WrapMode.Loop;
		animation["Walk_5"].wrapMode = WrapMode.Loop;
		// All walk clips play 1.4 times faster than their authored rate.
		animation["Walk_1"].speed = 1.4f;
		animation["Walk_2"].speed = 1.4f;
		animation["Walk_3"].speed = 1.4f;
		animation["Walk_4"].speed = 1.4f;
		animation["Walk_5"].speed = 1.4f;
		myTransform = transform;
		animation.CrossFade("idle_1");
		agent = GetComponent<NavMeshAgent>();
		if (GameObject.FindWithTag("Player"))
		{
			target = GameObject.FindWithTag("Player").transform;
		}
	}
	
	public virtual IEnumerator ShootOne ()
	{
		if (!Muerto)
		{
			Caminando = true;
			Getshoot = true;
			animation.CrossFade("Getting_shot_1");
			agent.speed = 0.1f;
			yield return new WaitForSeconds(0.5f);
			Getshoot = false;
			Caminando = false;
		}
	}
	
	public virtual IEnumerator ShootHead ()
	{
		if (!Muerto)
		{
			Caminando = true;
			Getshoot = true;
			animation.CrossFade("Headshot");
			agent.speed = 0.1f;
			yield return new WaitForSeconds(animation["Headshot"].length);
			Getshoot = false;
			Caminando = false;
		}
	}
	
	public virtual IEnumerator ShootGun ()
	{
		if (!Muerto)
		{
			StopCoroutine("ShootGun");
			Caminando = true;
			Getshoot = true;
			// Getshoot stays true until the enemy is back up, so during the whole knockdown Update
			// neither chases nor attacks.
			acostado = true;
			GameObject.Find("SFX_Zombie2").GetComponent<SFX_Zombie_1>().Zdead1();
			animation.CrossFade("Getting_Hypershot");
			// Height 0.3 with center y 0.3 keeps the capsule near the ground while the enemy lies;
			// the upright values 1.17 and 0.75 are written back at the end.
			GetComponent<CapsuleCollider>().height = 0.3f;
			Vector3 centroAbajo = GetComponent<CapsuleCollider>().center;
			centroAbajo.y = 0.3f;
			GetComponent<CapsuleCollider>().center = centroAbajo;
			agent.speed = 0;
			// The lying time is the Getting_Hypershot length plus the Stan_Up_front_back length;
			// the second wait runs even when the stand-up clip was not started.
			yield return new WaitForSeconds(animation["Getting_Hypershot"].length);
			if (!Muerto)
			{
				animation.CrossFade("Stan_Up_front_back");
			}
			yield return new WaitForSeconds(animation["Stan_Up_front_back"].length);
			// An enemy that died while lying keeps the collapsed collider and its flags.
			if (Muerto) yield break;
			GetComponent<CapsuleCollider>().height = 1.17f;
			Vector3 centroArriba = GetComponent<CapsuleCollider>().center;
			centroArriba.y = 0.75f;
			GetComponent<CapsuleCollider>().center = centroArriba;
			acostado = false;
			Getshoot = false;
			Caminando = false;
		}
	}
	
	public virtual IEnumerator ShootGunDead ()
	{
		if (!Muerto)
		{
			// Muerto is set before anything else so that Update, the other hit coroutines and a
			// second call all stop acting on this enemy.
			Muerto = true;
			GetComponent<CapsuleCollider>().height = 0;
			GetComponent<CapsuleCollider>().radius = 0;
			agent.speed = 0;
			yield return new WaitForSeconds(5f);
			Object.Destroy(gameObject);
		}
	}
	
	public virtual IEnumerator Ataque ()
	{
		if (!atacando)
		{
			GameObject.Find("SFX_Zombie2").GetComponent<SFX_Zombie_1>().Zattack1();
			atacando = true;
			Manage.VidaPlayer -= 9;
			Manage.Sangrar();
			animation.CrossFade("Attack_1");
			yield return new WaitForSeconds(animation["Attack_1"].length);
			atacando = false;
		}
	}
	
	public virtual IEnumerator Dead ()
	{
		Muerto = true;
		GameObject.Find("SFX_Zombie2").GetComponent<SFX_Zombie_1>().Zdead1();
		GetComponent<CapsuleCollider>().height = 0;
		GetComponent<CapsuleCollider>().radius = 0;
		animation.CrossFade("Dead_1_Falling_front");
		agent.speed = 0;
		yield return new WaitForSeconds(5f);
		Object.Destroy(gameObject);
	}
	
	public virtual void Update ()
	{
		if (target)
		{
			agent.destination = target.position;
			float distancia = Vector3.Distance(target.position, transform.position);
			if (distancia < 1.3f && !Muerto && !Getshoot)
			{
				agent.speed = 0;
				Quaternion mobjetivo = Quaternion.LookRotation(target.position - transform.position);
				myTransform.rotation = Quaternion.Slerp(transform.rotation, mobjetivo, Time.deltaTime * GirarEnemigo);
				StartCoroutine_Auto(Ataque());
				Caminando = false;
			}
			if (distancia > 1.3f && !Muerto && !Getshoot)
			{
				if (!Caminando)
				{
					// The exclusive upper bound gives an index from 0 to 4, one for each name Main
					// writes.
					string walk = actions[Random.Range(0, 5)];
					animation.CrossFade(walk);
					Debug.Log(walk);
					agent.speed = 1.2f;
				}
				Caminando = true;
			}
		}
		
	}
	
	public virtual void Main ()
	{
		actions[0] = "Walk_1";
		actions[1] = "Walk_2";
		actions[2] = "Walk_3";
		actions[3] = "Walk_4";
		actions[4] = "Walk_5";
	}
	
}
