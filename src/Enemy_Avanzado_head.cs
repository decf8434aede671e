/*
 * Passes hits on this part to the root object's Enemy_Avanzado_health, setting the shotgun flag
 * that picks its death path, then starts an IA_Avanzada coroutine on this component.
 */
using UnityEngine;

[System.Serializable]
public class Enemy_Avanzado_head : MonoBehaviour
{
	public GameObject Zombie;

	public void Start()
	{
		// Damage and ShootgunDMG rely on this assignment. A hit arriving before Start finds Zombie
		// unset unless it was set in the Inspector, and any Inspector value is replaced here by
		// the root.
		Zombie = transform.root.gameObject;
	}
	public void Damage(int dmgHead)
	{
		Zombie.GetComponent<Enemy_Avanzado_health>().shootgun = false;
		Zombie.GetComponent<Enemy_Avanzado_health>().health = Zombie.GetComponent<Enemy_Avanzado_health>().health - dmgHead;
		StartCoroutine(Zombie.GetComponent<IA_Avanzada>().ShootHead());
		Debug.Log(dmgHead);
	}
	public void ShootgunDMG(int dmgHead)
	{
		Zombie.GetComponent<Enemy_Avanzado_health>().shootgun = true;
		Zombie.GetComponent<Enemy_Avanzado_health>().health = Zombie.GetComponent<Enemy_Avanzado_health>().health - dmgHead;
		StartCoroutine(Zombie.GetComponent<IA_Avanzada>().ShootGun());
		Debug.Log(dmgHead);
	}
}
