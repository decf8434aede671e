/*
 * Holds health, default 150. Hits subtract from it and start IA_Media reaction coroutines, and
 * Update watches for health at or below zero.
 */
using UnityEngine;

[System.Serializable]
public class Enemy_Medio_health : MonoBehaviour
{
	public int health;
	public bool Muerto;
	public bool shootgun;
	Manage manage;

	public Enemy_Medio_health()
	{
		health = 150;
	}

	public void Damage(int dmg)
	{
		shootgun = false;
		health = health - dmg;
		Debug.Log(health);
		StartCoroutine(GetComponent<IA_Media>().ShootOne());
	}

	public void Shotgundead()
	{
		StartCoroutine(GetComponent<IA_Media>().ShootGunDead());
		Manage.Oro = Manage.Oro + 8;
	}

	public void ShootgunDMG(int dmg)
	{
		shootgun = true;
		health = health - dmg;
		StartCoroutine(GetComponent<IA_Media>().ShootGun());
	}

	public void Dead1()
	{
		Manage.Oro = Manage.Oro + 8;
		StartCoroutine(GetComponent<IA_Media>().Dead());
	}

	public void Update()
	{
		// Example: 150 hit by Damage(100) twice gives -50 with shootgun false, so Dead1 runs and
		// adds 8 to Manage.Oro. Muerto then blocks both branches on later frames, so the reward is
		// granted once.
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
