/*
 * Passes hits on this part to the root object's Enemy_Medio_health and starts an IA_Media
 * coroutine. The shotgun flag it sets decides which death path that health component takes.
 */
using UnityEngine;

[System.Serializable]
public class Enemy_Medio_head : MonoBehaviour
{
	public GameObject Zombie;
	public void Start()
	{
		Zombie = transform.root.gameObject;
	}
	public void Damage(int dmgHead)
	{
		// Both fields are set before the next Update of Enemy_Medio_health reads them, so the
		// order of these two assignments has no effect there.
		Zombie.GetComponent<Enemy_Medio_health>().health = Zombie.GetComponent<Enemy_Medio_health>().health - dmgHead;
		Zombie.GetComponent<Enemy_Medio_health>().shootgun = false;
		StartCoroutine(Zombie.GetComponent<IA_Media>().ShootHead());
		Debug.Log(dmgHead);
	}
	public void ShootgunDMG(int dmgHead)
	{
		Zombie.GetComponent<Enemy_Medio_health>().shootgun = true;
		Zombie.GetComponent<Enemy_Medio_health>().health = Zombie.GetComponent<Enemy_Medio_health>().health - dmgHead;
		StartCoroutine(Zombie.GetComponent<IA_Media>().ShootGun());
		Debug.Log(dmgHead);
	}
}
