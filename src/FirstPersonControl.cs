using UnityEngine;

/// <summary>
/// The player's movement control on "Player". Manage switches it off while the menu is open and when
/// the game ends or the player dies, and back on when the menu closes.
/// </summary>
[System.Serializable]
public class FirstPersonControl : MonoBehaviour
{
	public void OnEndGame()
	{
		enabled = false;
	}

	public void OnGame()
	{
		enabled = true;
	}
}
