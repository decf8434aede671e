/*
 * Passes hits on this part to the root object's Enemy_1_health, setting the shotgun flag that
 * later picks its death path, then starts an IA_Basica coroutine.
 */
using UnityEngine;

[System.Serializable]
public class Enemy_1_head : MonoBehaviour
{
	public GameObject Zombie;

	public void Start()
	{
		Zombie = transform.root.gameObject;
	}
	public void Damage(int dmgHead)
	{
		Zombie.GetComponent<Enemy_1_health>().shootgun = false;
		Zombie.GetComponent<Enemy_1_health>().health = Zombie.GetComponent<Enemy_1_health>().health - dmgHead;
		// The coroutine runs on this component, so it stops if this object is disabled or
		// destroyed.
		StartCoroutine(Zombie.GetComponent<IA_Basica>().ShootHead());
		Debug.Log(dmgHead);
	}
	public void ShootgunDMG(int dmgHead)
	{
		Zombie.GetComponent<Enemy_1_health>().shootgun = true;
		Zombie.GetComponent<Enemy_1_health>().health = Zombie.GetComponent<Enemy_1_health>().health - dmgHead;
		StartCoroutine(Zombie.GetComponent<IA_Basica>().ShootGun());
		Debug.Log(dmgHead);
	}
}
