/*
 * Works like the corridor door for the left door, but uses Animation.Play, which switches straight
 * to the open or close clip without blending from the current one.
 */
using UnityEngine;

[System.Serializable]
public class Opern_Door_L : MonoBehaviour
{
	public AudioClip Close_Door;
	public AudioClip Open_Door;
	public void  OnTriggerEnter( Collider other  )
	{
		if(other.tag == "Player" || other.tag == "OpenDoors")
		{
			audio.clip = Open_Door;
			audio.Play();
			transform.root.gameObject.animation.Play("Dorr_1_L_open");
		}
	}
	public void  OnTriggerExit( Collider other  )
	{
		if(other.tag == "Player" || other.tag == "OpenDoors")
		{
			audio.clip = Close_Door;
			audio.Play();
			transform.root.gameObject.animation.Play("Door_1_L_Close");
		}
	}
}
