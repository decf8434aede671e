/*
 * Holds health, default 200. Hits subtract from it and start IA_Avanzada reaction coroutines, and
 * Update checks every frame for health at or below zero.
 */
using UnityEngine;

[System.Serializable]
public class Enemy_Avanzado_health : MonoBehaviour
{
	public int health;
	public bool Muerto;
	public bool shootgun;
	Manage manage;

	public Enemy_Avanzado_health()
	{
		health = 200;
	}

	public void Damage(int dmg)
	{
		shootgun = false;
		health = health - dmg;
		Debug.Log(health);
		StartCoroutine(GetComponent<IA_Avanzada>().ShootOne());
	}

	public void Shotgundead()
	{
		StartCoroutine(GetComponent<IA_Avanzada>().ShootGunDead());
		Manage.Oro = Manage.Oro + 10;
	}

	public void ShootgunDMG(int dmg)
	{
		shootgun = true;
		health = health - dmg;
		StartCoroutine(GetComponent<IA_Avanzada>().ShootGun());
	}

	public void Dead1()
	{
		StartCoroutine(GetComponent<IA_Avanzada>().Dead());
		Manage.Oro = Manage.Oro + 10;
	}

	public void Update()
	{

		// The shotgun flag from the latest hit picks Dead1 or Shotgundead, and Muerto lets only
		// one of them run, once, each adding 10 to Manage.Oro. Example: 200 minus four hits of 50
		// reaches exactly 0, which counts as dead.
		if (health <= 0 && shootgun == false)
		{
            if (!Muerto)
            {
                Dead1();
            }
            Muerto = true;
		}
		if (health <= 0 && shootgun == true)
		{
            if (!Muerto)
            {
                Shotgundead();
            }
            Muerto = true;
		}
	}


}
