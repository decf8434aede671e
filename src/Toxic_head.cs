/*
 * Subtracts damage from a head hit from the Toxic_health component on the root object.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;

[Serializable]
public class Toxic_head : MonoBehaviour
{
	public GameObject Zombie;
	
	public virtual void Start ()
	{
		Zombie = transform.root.gameObject;
	}
	
	public virtual void Damage (int dmgHead)
	{
		Zombie.GetComponent<Toxic_health>().health = Zombie.GetComponent<Toxic_health>().health - dmgHead;
		Debug.Log(dmgHead);
	}
	
	/// <summary>
	/// Shotgun hits on the head take the same path and amount as any other damage.
	/// </summary>
	public virtual void ShootgunDMG (int dmgHead)
	{
		Damage(dmgHead);
	}
	
	public virtual void Main ()
	{
	}
	
}
