/*
 * Scrolls the renderer's main texture each frame at a constant speed on each axis.
 */
using UnityEngine;

[System.Serializable]
public class Texture_Offset : MonoBehaviour {

	public  float scrollSpeedX ;  
	public  float scrollSpeedY ;

	public void Update ()
	{	
		// The offset is elapsed time times speed, so speed 0.5 at 4 seconds gives 2, and it keeps
		// growing with no reset.
		float  offsetX =(Time.time*scrollSpeedX) ;
		float  offsetY =(Time.time*scrollSpeedY) ;
		 GetComponent<Renderer>().material.SetTextureOffset( "_MainTex" , new Vector2( offsetX , offsetY )) ;
	}
	
	public void Main () {
	
	}
}
