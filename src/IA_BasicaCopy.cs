/*
 * Drives a melee enemy that chases the object tagged Player with a NavMeshAgent and plays legacy
 * Animation clips by name. Each frame, Update steers toward the target. Within 1.3 units it starts
 * the Ataque coroutine, and beyond that it picks a random walk clip from the names Main writes
 * into actions. The hit coroutines and Dead set the shared flags Getshoot and Muerto, which Update
 * checks to pause or end chasing and attacking.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;

[Serializable]
public class IA_BasicaCopy : MonoBehaviour
{
	public GameObject Yo;
	public AnimationClip idle_1;
	public AnimationClip Walk_1;
	public AnimationClip Walk_2;
	public AnimationClip Walk_3;
	public bool Caminando;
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
	/// The cast truncates 2.3 to 2, so each frame the turn in Update slerps by 2 × deltaTime of the
	/// remaining angle.
	/// </summary>
	private int GirarEnemigo = (int)2.3f;
	private NavMeshAgent agent;
	
	public virtual void Start ()
	{
		Caminando = false;
		animation["Walk_1"].wrapMode = WrapMode.Loop;
		animation["Walk_2"].wrapMode = WrapMode.Loop;
		animation["Walk_3"].wrapMode = WrapMode.Loop;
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
			// Caminando is set here and cleared after the wait, so the next out-of-range Update
			// chooses a walk clip again and restores agent speed 0.5.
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
	
	public virtual IEnumerator Ataque ()
	{
		// Update starts this every frame while in range, but the atacando flag lets only one run
		// per Attack_1 length, so 9 health is taken once per clip.
		if (!atacando)
		{
			GameObject.Find("SFX_Zombie").GetComponent<SFX_Zombie_1>().Zattack1();
			atacando = true;
			Manage.VidaPlayer -= 9;
			animation.CrossFade("Attack_1");
			yield return new WaitForSeconds(animation["Attack_1"].length);
			atacando = false;
		}
	}
	
	public virtual IEnumerator Dead ()
	{
		Muerto = true;
		GameObject.Find("SFX_Zombie").GetComponent<SFX_Zombie_1>().Zattack1();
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
			// At exactly 1.3 units neither branch runs, so the enemy keeps its last speed and
			// animation for that frame.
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
					// Random.Range with int bounds excludes the upper one, so the index is 0, 1 or
					// 2, matching the three names Main writes.
					string walk = actions[Random.Range(0, 3)];
					animation.CrossFade(walk);
					Debug.Log(walk);
					agent.speed = 0.5f;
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
	}
	
}
