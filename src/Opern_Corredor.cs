/*
 * Opens and closes a corridor door. When a Player- or OpenDoors-tagged collider enters the
 * trigger, it plays the open sound and crossfades the root object's open animation; when one
 * leaves, it plays the close sound and crossfades the close animation.
 */
using UnityEngine;

[System.Serializable]
public class Opern_Corredor : MonoBehaviour
{
	public AudioClip Close_Door;
	public AudioClip Open_Door;
	public void  OnTriggerEnter( Collider other  )
	{
		if(other.tag == "Player" || other.tag == "OpenDoors")
		{
			audio.clip = Open_Door;
			audio.Play();
			transform.root.gameObject.animation.CrossFade("Dorr_Corredo_Open");
		}
	}
	public void  OnTriggerExit( Collider other  )
	{
		if(other.tag == "Player" || other.tag == "OpenDoors")
		{
			audio.clip = Close_Door;
			audio.Play();
			transform.root.gameObject.animation.CrossFade("Dorr_Corredor_Close");
		}
	}
}
