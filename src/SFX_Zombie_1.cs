/*
 * Plays zombie sounds on the required AudioSource: a random attack clip only when silent, and a
 * death clip that cuts off current sound.
 */
using UnityEngine;


[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class SFX_Zombie_1 : MonoBehaviour
{

	
	
	public AudioClip Clip_Dead_1;
	
	

	public AudioClip[] Ataqs;
	
	
	
	
	public virtual void  Zattack1 (){
		if(audio.isPlaying == false){
		audio.clip = Ataqs[Random.Range(0,5)];
		
		audio.Play();
		}
	}
	
	
	
	public virtual void  Zdead1 (){
		audio.clip = Clip_Dead_1;
		
		audio.Stop();
		
		audio.Play();

	}
	
	
	
	public virtual void  Main (){
	}
}
