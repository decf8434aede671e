/*
 * Spawns a fixed group of enemy prefabs when the Player enters this trigger, choosing the group by
 * level, then destroys the trigger object. The level checks are separate ifs, but level holds one
 * value, so at most one group spawns per entry. Every enemy is created at Instanpoint's position
 * with identity rotation, so a whole group appears stacked on one point.
 */
using UnityEngine;

[System.Serializable]
public class Instantiate : MonoBehaviour
{
	/// <summary>
	/// Expected range is 1 to 10; any other value spawns nothing, but the zone is still destroyed
	/// when the player enters.
	/// </summary>
	public int level;
	/// <summary>
	/// Only its position is read, at the moment the player enters.
	/// </summary>
	public Transform Instanpoint;
	/// <summary>
	/// Each prefab is used only by the levels whose branches name it, so only those need an
	/// assignment for that level to spawn fully.
	/// </summary>
	public GameObject zombieN1;
	public GameObject zombieN2;
	public GameObject zombieN3;
	public GameObject zombieN4;
	public GameObject zombieM1;
	public GameObject zombieM2;
	public GameObject zombieM3;
	public GameObject zombieM4;
	public GameObject zombieM5;
	public GameObject zombieA1;
	public GameObject zombieA2;
	public GameObject zombieA3;
	public GameObject zombieA4;
	public GameObject zombieA5;
	public GameObject Tyrant;

	/// <summary>
	/// Unity calls this when another collider enters this trigger. An entry by any collider not
	/// tagged Player matches no branch and changes nothing.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		// Level 1 spawns the first three N prefabs.
		if (other.tag == "Player" && level == 1)
		{
			GameObject.Instantiate(zombieN1,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieN2,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieN3,Instanpoint.position, Quaternion.identity);
		}
		// Level 2 spawns all four N prefabs, one more than level 1.
		if (other.tag == "Player" && level == 2)
		{
			GameObject.Instantiate(zombieN1,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieN2,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieN3,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieN4,Instanpoint.position, Quaternion.identity);
		}
		// Levels 3 to 5 each spawn four enemies, shifting the mix from N toward M prefabs.
		if (other.tag == "Player" && level == 3)
		{
			GameObject.Instantiate(zombieN1,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieN2,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM1,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM2,Instanpoint.position, Quaternion.identity);
		}
		if (other.tag == "Player" && level == 4)
		{
			GameObject.Instantiate(zombieN3,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM1,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM2,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM3,Instanpoint.position, Quaternion.identity);

		}
		if (other.tag == "Player" && level == 5)
		{
			GameObject.Instantiate(zombieM1,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM2,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM3,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM4,Instanpoint.position, Quaternion.identity);
		}
		// Level 6 is the largest group: N2 to N4 and all five M prefabs, eight in all.
		if (other.tag == "Player" && level == 6)
		{
			GameObject.Instantiate(zombieN3,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieN2,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieN4,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM1,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM2,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM3,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM4,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM5,Instanpoint.position, Quaternion.identity);
		}
		// Level 7 is the first to add A prefabs, mixing three M prefabs with A2 and A3.
		if (other.tag == "Player" && level == 7)
		{
			GameObject.Instantiate(zombieM2,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM3,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieM5,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieA2,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieA3,Instanpoint.position, Quaternion.identity);
		}
		// Levels 8 and 9 spawn only A prefabs, first three and then all five.
		if (other.tag == "Player" && level == 8)
		{
			GameObject.Instantiate(zombieA1,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieA2,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieA3,Instanpoint.position, Quaternion.identity);
		}
		if (other.tag == "Player" && level == 9)
		{
			GameObject.Instantiate(zombieA1,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieA2,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieA3,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieA4,Instanpoint.position, Quaternion.identity);
			GameObject.Instantiate(zombieA5,Instanpoint.position, Quaternion.identity);
		}
		// Level 10 spawns a single Tyrant and nothing else.
		if (other.tag == "Player" && level == 10)
		{
			GameObject.Instantiate(Tyrant,Instanpoint.position, Quaternion.identity);
		}

		// Only the Player removes the zone, so it fires at most once and any other collider leaves it
		// waiting for the player.
		if (other.tag == "Player")
			GameObject.Destroy(gameObject);
	}
}
