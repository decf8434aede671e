/*
 * Drives an enemy whose script sits below the object that carries the NavMeshAgent, so movement,
 * facing and destruction go through transform.root. FaseUno runs a repeating 20-second cycle. For
 * the first ten seconds fase1 is set and Update walks at speed 0.8; for the next ten fase2 is set
 * and it runs at 3.4. Within 1.5 units Update stops the agent and starts Ataque, which costs the
 * player 15 health per attack clip, and Dead destroys the whole root object after five seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;

[Serializable]
public class IA_Toxic : MonoBehaviour
{
	public GameObject Yo;
	public AnimationClip Toxic_Idle;
	public AnimationClip Toxic_Walk;
	public AnimationClip Toxic_Run;
	public AnimationClip Toxic_Attack;
	public AnimationClip Toxic_Dead;
	public AnimationClip GetshootToxic;
	public GameObject miprimero;
	public AudioClip Audead;
	public AudioClip AuAttack;
	/// <summary>
	/// Descanzo stays true for the full 20 seconds of a FaseUno cycle, so Update starts only one
	/// cycle at a time.
	/// </summary>
	public bool Descanzo;
	public bool Getshoot;
	public bool Caminando;
	public bool fase2;
	public bool fase1;
	private Manage manager;
	public bool atacando;
	public bool Muerto;
	public Transform target;
	public Transform myTransform;
	/// <summary>
	/// (int)41.3f is 41; at 60 frames per second the slerp step is about 41/60 ≈ 0.68 of the
	/// remaining angle, so turning is nearly immediate.
	/// </summary>
	private int GirarEnemigo = (int)41.3f;
	private NavMeshAgent agent;
	
	public virtual IEnumerator FaseUno ()
	{
		Descanzo = true;
		fase1 = true;
		fase2 = false;
		yield return new WaitForSeconds(10f);
		fase2 = true;
		fase1 = false;
		yield return new WaitForSeconds(10f);
		Descanzo = false;
	}
	
	public virtual void Start ()
	{
		miprimero = transform.root.gameObject;
		Caminando = false;
		animation["Toxic_Run"].wrapMode = WrapMode.Loop;
		animation["Toxic_Attack"].wrapMode = WrapMode.Once;
		animation["Toxic_Dead"].wrapMode = WrapMode.Once;
		animation["Toxic_Run"].time = Random.Range(0, animation["Toxic_Run"].length);
		animation["Toxic_Walk"].time = Random.Range(0, animation["Toxic_Walk"].length);
		animation["Toxic_Run"].speed = 1.7f;
		// Distance and facing use the root, the object the agent moves, rather than this child.
		myTransform = transform.root.gameObject.transform;
		animation.CrossFade("Toxic_Idle");
		agent = transform.root.gameObject.GetComponent<NavMeshAgent>();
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
			animation.Play("GetshootToxic");
			agent.speed = 0.1f;
			// Play switches to the hit clip without blending; after 0.3 s the cleared Getshoot
			// lets Update resume walking or running.
			yield return new WaitForSeconds(0.3f);
			Getshoot = false;
			Caminando = false;
		}
	}
	
	public virtual IEnumerator Ataque ()
	{
		if (!atacando)
		{
			audio.clip = AuAttack;
			audio.Play();
			atacando = true;
			Manage.VidaPlayer -= 15;
			Manage.Sangrar();
			animation.CrossFade("Toxic_Attack");
			yield return new WaitForSeconds(animation["Toxic_Attack"].length);
			atacando = false;
		}
	}
	
	public virtual IEnumerator Dead ()
	{
		GetComponent<CapsuleCollider>().height = 0;
		GetComponent<CapsuleCollider>().radius = 0;
		Muerto = true;
		audio.clip = Audead;
		audio.Play();
		animation.CrossFade("Toxic_Dead");
		agent.speed = 0;
		yield return new WaitForSeconds(5f);
		Object.Destroy(miprimero);
	}
	
	public virtual void Update ()
	{
		if (!Descanzo)
		{
			StartCoroutine_Auto(FaseUno());
		}
		if (target)
		{
			agent.destination = target.position;
			float distancia = Vector3.Distance(target.position, myTransform.position);
			// Only Muerto is checked here, so the attack branch runs even during a hit reaction.
			if (distancia < 1.5f && !Muerto)
			{
				agent.speed = 0;
				Quaternion mobjetivo = Quaternion.LookRotation(target.position - transform.position);
				myTransform.rotation = Quaternion.Slerp(transform.rotation, mobjetivo, Time.deltaTime * GirarEnemigo);
				StartCoroutine_Auto(Ataque());
				Caminando = false;
			}
			if (fase1 && !Getshoot)
			{
				if (distancia > 1.5f && !Muerto)
				{
					animation.CrossFade("Toxic_Walk");
					agent.speed = 0.8f;
					Caminando = true;
				}
			}
			else
			{
				if (fase2 && !Getshoot && distancia > 1.5f && !Muerto)
				{
					animation.CrossFade("Toxic_Run");
					agent.speed = 3.4f;
					Caminando = true;
				}
			}
		}
		
	}
	
	public virtual void Main ()
	{
	}
	
}
