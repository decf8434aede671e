/*
 * Makes one enemy walk toward and attack the object tagged Player. Each frame, Update steers the
 * NavMeshAgent to the player. Beyond 1.3 units, it walks at 0.7 with one of five looping walk
 * clips. Within 1.3 units, it stops, turns and runs Ataque, which costs the player 7 health per
 * attack clip. Hit coroutines set Getshoot to pause Update and Caminando to force a fresh walk
 * clip and speed afterwards; the death coroutines collapse the capsule and destroy the object
 * after five seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IA_Basica : MonoBehaviour {
	public GameObject Yo;
	public AnimationClip idle_1;
	public AnimationClip Walk_1;
	public AnimationClip Walk_2;
	public AnimationClip Walk_3;
	public AnimationClip Walk_4;
	public AnimationClip Walk_5;
	public AnimationClip Getting_Hypershot;
	public bool Caminando = false;
	public string[] actions;
	public AnimationClip Attack_1;
	public AnimationClip Dead_1_Falling_front;
	public AnimationClip Headshot;
	public AnimationClip Getting_shot_1;
	Manage manager;
	public bool atacando = false;
	public bool Getshoot = false;
	public bool Muerto = false;
	public Transform target;
	public Transform myTransform;
	/// <summary>
	/// Truncates to 5: at 60 fps Slerp covers about 0.08 (5 × 0.0167) of the remaining angle per
	/// frame.
	/// </summary>
	int GirarEnemigo = (int)5.3f;
	NavMeshAgent agent; // Para el algoritmo A*
	public virtual void Start () {
		// Random start times keep the walk loops of several enemies out of step.
		animation["Walk_1"].time = Random.Range (0,animation["Walk_1"].length);
		animation["Walk_2"].time = Random.Range(0,animation["Walk_2"].length);
		animation["Walk_3"].time = Random.Range (0,animation["Walk_3"].length);
		animation["Walk_4"].time = Random.Range (0,animation["Walk_4"].length);
		animation["Walk_5"].time = Random.Range (0,animation["Walk_5"].length);
		Caminando = false;
		animation["Walk_1"].wrapMode = WrapMode.Loop;
		animation["Walk_2"].wrapMode = WrapMode.Loop;
		animation["Walk_3"].wrapMode = WrapMode.Loop;
		animation["Walk_4"].wrapMode = WrapMode.Loop;
		animation["Walk_5"].wrapMode = WrapMode.Loop;
		myTransform = transform;
		animation.CrossFade("idle_1");
		agent = GetComponent<NavMeshAgent> ();
		if (GameObject.FindWithTag("Player")) target = GameObject.FindWithTag("Player").transform;
	}
	
	public virtual IEnumerator ShootOne()
	{
		if(!Muerto){
			Caminando = true;
			Getshoot = true;
			animation.CrossFade("Getting_shot_1");
			// Speed drops to 0 here, against 0.1 for a headshot; Update's walk branch restores 0.7
			// once Caminando is cleared.
			agent.speed = 0;
			yield return new WaitForSeconds(0.5f);
			Getshoot = false;
			Caminando = false;
		}
		
	}

	public virtual IEnumerator ShootHead()
	{
		if(!Muerto){
			Caminando = true;
			Getshoot = true;
			Debug.Log("Head");
			animation.CrossFade("Headshot");
			agent.speed = 0.1F;
			yield return new WaitForSeconds(animation["Headshot"].length);
			Getshoot = false;
			Caminando = false;
		}
		
	}
	
	public virtual IEnumerator ShootGun()
	{
		if(!Muerto){
			Caminando = true;
			Getshoot = true;
			GameObject.Find("SFX_Zombie").GetComponent<SFX_Zombie_1>().Zdead1();
			animation.CrossFade("Getting_Hypershot");
			agent.speed = 0;
			// The enemy pauses for the whole Getting_Hypershot clip and then resumes, with no
			// collider change.
			yield return new WaitForSeconds(animation["Getting_Hypershot"].length);
			Getshoot = false;
			Caminando = false;
			
		}
	}
	
	public virtual IEnumerator ShootGunDead()
	{
		// The Muerto guard makes a second call do nothing, so only one Destroy is scheduled
		// through this path.
		if(!Muerto){
			Muerto = true;
			GetComponent<CapsuleCollider>().height = 0;
			GetComponent<CapsuleCollider>().radius = 0;
			agent.speed = 0;
			yield return new WaitForSeconds(5.0f);
			Destroy(gameObject);
		}
		
	}
	public virtual IEnumerator Ataque()
	{
		// Update calls this every frame in range; the guard keeps damage to 7 per Attack_1 length,
		// e.g. 7 every 1.5 s for a 1.5-second clip.
		if(!atacando){
			GameObject.Find("SFX_Zombie").GetComponent<SFX_Zombie_1>().Zattack1();
			atacando = true;
			Manage.VidaPlayer -= 7;
			Manage.Sangrar();
			animation.CrossFade("Attack_1");
			yield return new WaitForSeconds(animation["Attack_1"].length);
			atacando = false;
		}
	}
	/// <summary>
	/// No Muerto guard here, so each call replays the sound and clip and waits for its own Destroy.
	/// </summary>
	public virtual IEnumerator Dead()
	{
		Muerto = true;
		GameObject.Find("SFX_Zombie").GetComponent<SFX_Zombie_1>().Zdead1();
		GetComponent<CapsuleCollider>().height = 0;
		GetComponent<CapsuleCollider>().radius = 0;
		animation.CrossFade("Dead_1_Falling_front");
		agent.speed = 0;
		yield return new WaitForSeconds(5.0f);
		Destroy(gameObject);
	}
	public virtual void Update () {

		if(target){
			agent.destination = target.position;
		
			float distanceA = Vector3.Distance(target.position, transform.position);//Calcular la distancia del player con el enemigo para Controlar la velocidad y ataque.
			if(distanceA < 1.3f && !Muerto && !Getshoot)
			{
				agent.speed = 0.0F;
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				myTransform.rotation =  Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime * GirarEnemigo);  // Que siempre mire al player
				StartCoroutine(Ataque());
				Caminando = false;
			}
			// At exactly 1.3 neither branch runs.
			if(distanceA > 1.3f && !Muerto && !Getshoot)
			{
				if(!Caminando)
				{
				// Integer Random.Range excludes 5, so any of indexes 0 to 4 can be chosen; actions
				// needs at least five entries.
				string walk = actions[Random.Range(0,5)];
				animation.CrossFade(walk);
					Debug.Log(walk);
					agent.speed = 0.7F;
				}
					Caminando = true;

			}
			
		}
	
	}

	/// <summary>
	/// Fills the five walk clip names Update chooses from; the array must already have five slots.
	/// </summary>
	public virtual void Main(){
		actions[0] = "Walk_1"; actions[1] = "Walk_2"; actions[2] = "Walk_3"; actions[3] = "Walk_4"; actions[4] = "Walk_5";
	}
}
