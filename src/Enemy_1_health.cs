/*
 * Holds an enemy's health, default 100. Hits subtract from it and start IA_Basica reaction
 * coroutines. Update checks every frame for health at or below zero and runs one of two death
 * paths, each adding 5 to Manage.Oro.
 */
using UnityEngine;

[System.Serializable]
public class Enemy_1_health : MonoBehaviour
{
	public int health;
	public bool Muerto;
	public bool shootgun;
	Manage manage;

	public Enemy_1_health()
	{
		health = 100;
	}
	public void Damage(int dmg)
	{
		shootgun = false;
		health = health - dmg;
		Debug.Log(health);
		StartCoroutine(GetComponent<IA_Basica>().ShootOne());
	}
	public void Dead1()
	{
		StartCoroutine(GetComponent<IA_Basica>().Dead());
		Manage.Oro = Manage.Oro + 5;
	}
	public void Shotgundead()
	{
		StartCoroutine(GetComponent<IA_Basica>().ShootGunDead());
		Manage.Oro = Manage.Oro + 5;
	}

	public void ShootgunDMG(int dmg)
	{
		shootgun = true;
		health = health - dmg;
		StartCoroutine(GetComponent<IA_Basica>().ShootGun());
	}

	public void Update()
	{
		// Muerto makes death run only once. Example: health 100 and ShootgunDMG(120) leave -20
		// with shootgun true, so the next Update calls Shotgundead and later frames skip it.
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
