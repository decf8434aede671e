/*
 * Makes one enemy chase and attack the object tagged Player. Each frame, Update points the
 * NavMeshAgent at the player. Farther than 1.3 units, it runs at speed 1.6 with one of two looping
 * run clips. Within 1.3 units, it stops, turns toward the player and starts Ataque, which takes 14
 * from Manage.VidaPlayer once per attack clip. The hit and death coroutines are not started in
 * this class; they share the Caminando, Getshoot and Muerto flags with Update, which stops chasing
 * while Getshoot or Muerto is set.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class IA_Avanzada : MonoBehaviour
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
    public bool acostado = false;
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
    /// The float is truncated, so the turn rate is 12: at 60 fps Slerp moves about 0.2 (12 ×
    /// 0.0167) of the remaining angle each frame.
    /// </summary>
    int GirarEnemigo = (int)12.3f;
    NavMeshAgent agent; // Para el algoritmo A*
    public virtual void Start()
    {
        // Starting each run loop at a random time keeps several enemies from running in step;
        // Run_1 and Run_2 are the names Main puts into actions.
        animation["Run_1"].time = Random.Range(0, animation["Run_1"].length);
        animation["Run_2"].time = Random.Range(0, animation["Run_2"].length);
        Caminando = false;
        animation["Run_1"].wrapMode = WrapMode.Loop;
        animation["Run_2"].wrapMode = WrapMode.Loop;
        animation["Run_1"].speed = 1.2f;
        animation["Run_2"].speed = 1.2f;
        myTransform = transform;
        animation.CrossFade("idle_1");
        agent = GetComponent<NavMeshAgent>();
        if (GameObject.FindWithTag("Player")) target = GameObject.FindWithTag("Player").transform;
    }

    public virtual IEnumerator ShootOne()
    {
        if (!Muerto)
        {
            // Setting Caminando now and clearing it at the end makes the next Update re-enter the
            // walk branch, which crossfades a run clip again and restores speed 1.6 after this
            // slowdown.
            Caminando = true;
            // While Getshoot is set both branches of Update are skipped, so the enemy neither
            // attacks nor changes speed for the half second.
            Getshoot = true;
            animation.CrossFade("Getting_shot_1");
            agent.speed = 0.1F;
            yield return new WaitForSeconds(0.5f);
            Getshoot = false;
            Caminando = false;
        }

    }

    public virtual IEnumerator ShootHead()
    {
        if (!Muerto)
        {
            Caminando = true;
            Getshoot = true;
            animation.CrossFade("Headshot");
            agent.speed = 0.1F;
            // Unlike ShootOne, the pause lasts the whole Headshot clip.
            yield return new WaitForSeconds(animation["Headshot"].length);
            Getshoot = false;
            Caminando = false;
        }

    }

    /// <summary>
    /// Knockdown: while lying, the capsule drops to 0.3 height, centred at 0.3. After the stand-up
    /// clip it goes back to 1.17 height, centred at 0.75. If the zombie died meanwhile, the
    /// stand-up clip is skipped and, after the wait, the collapsed capsule stays.
    /// </summary>
    public virtual IEnumerator ShootGun()
    {
        if (!Muerto)
        {
            StopCoroutine("ShootGun");
            Caminando = true;
            Getshoot = true;
            // acostado marks the lying state and is cleared only when the stand-up finishes while
            // alive.
            acostado = true;
            GameObject.Find("SFX_Zombie3").GetComponent<SFX_Zombie_1>().Zdead1();
            animation.CrossFade("Getting_Hypershot");
            GetComponent<CapsuleCollider>().height = 0.3f;
            Vector3 center = GetComponent<CapsuleCollider>().center;
            center.y = 0.3f;
            GetComponent<CapsuleCollider>().center = center;
            agent.speed = 0;
            yield return new WaitForSeconds(animation["Getting_Hypershot"].length);
            if (!Muerto) animation.CrossFade("Stan_Up_front_back");
            yield return new WaitForSeconds(animation["Stan_Up_front_back"].length);
            // Leaving here keeps Getshoot and Caminando set; Muerto already keeps Update from
            // chasing.
            if (Muerto) yield break;
            GetComponent<CapsuleCollider>().height = 1.17f;
            Vector3 standCenter = GetComponent<CapsuleCollider>().center;
            standCenter.y = 0.75f;
            GetComponent<CapsuleCollider>().center = standCenter;
            acostado = false;
            Getshoot = false;
            Caminando = false;

        }
    }

    /// <summary>
    /// Ends the enemy without a clip or sound of its own; the Muerto guard makes repeat calls do
    /// nothing, and the capsule is collapsed for the five seconds before Destroy.
    /// </summary>
    public virtual IEnumerator ShootGunDead()
    {
        if (!Muerto)
        {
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
        // Update starts this coroutine every frame in range, so this guard makes damage land once
        // per Attack_1 length; with a 1-second clip the player loses 14 each second.
        if (!atacando)
        {
            GameObject.Find("SFX_Zombie3").GetComponent<SFX_Zombie_1>().Zattack1();
            atacando = true;
            Manage.VidaPlayer -= 14;
            Manage.Sangrar();
            animation.CrossFade("Attack_1");
            yield return new WaitForSeconds(animation["Attack_1"].length);
            atacando = false;
        }
    }
    /// <summary>
    /// No Muerto guard here, so each call replays the falling clip and sound and waits for its own
    /// Destroy.
    /// </summary>
    public virtual IEnumerator Dead()
    {
        Muerto = true;
        GetComponent<CapsuleCollider>().height = 0;
        GetComponent<CapsuleCollider>().radius = 0;
        GameObject.Find("SFX_Zombie3").GetComponent<SFX_Zombie_1>().Zdead1();
        animation.CrossFade("Dead_1_Falling_front");
        agent.speed = 0;
        yield return new WaitForSeconds(5.0f);
        Destroy(gameObject);
    }
    public virtual void Update()
    {

        if (target)
        {
            agent.destination = target.position;

            float distanceA = Vector3.Distance(target.position, transform.position);//Calcular la distancia del player con el enemigo para Controlar la velocidad y ataque.
            // At exactly 1.3 neither branch runs, so speed and animation stay as they were.
            if (distanceA < 1.3f && !Muerto && !Getshoot)
            {
                agent.speed = 0.0F;
                Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
                myTransform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * GirarEnemigo);  // Que siempre mire al player
                StartCoroutine(Ataque());
                Caminando = false;
            }
            if (distanceA > 1.3f && !Muerto && !Getshoot)
            {
                // Caminando makes the crossfade and speed change happen once on entering the
                // chase, not every frame.
                if (!Caminando)
                {
                    // Integer Random.Range excludes its upper bound, so this picks actions[0] or
                    // actions[1].
                    animation.CrossFade(actions[Random.Range(0, 2)]);
                    agent.speed = 1.6F;
                }
                Caminando = true;

            }

        }

    }

    /// <summary>
    /// Fills actions with the two run clip names Update picks from; the array must already have at
    /// least two slots.
    /// </summary>
    public virtual void Main()
    {
        actions[0] = "Run_1"; actions[1] = "Run_2";
    }
}
