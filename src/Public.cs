/*
 * Keeps its game object alive across scene loads and, one second after Start, invokes banner and
 * interstitial requests and a banner hide through static GoogleMobileAdsDemoScript calls.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Public : MonoBehaviour {

	public void Start () {
		
		// Without this, loading another scene would destroy the object.
		DontDestroyOnLoad(transform.gameObject);
		StartCoroutine(rutina());
	}
	
	public IEnumerator rutina(){
		yield return new WaitForSeconds(1);

		StartCoroutine("Reqebanner");
		StartCoroutine("Reqeinter");
		StartCoroutine("hidebaner");
	}
	
	private GoogleMobileAdsDemoScript googleMobileAdsDemoScript;

	public void Reqebanner()
	{
		GoogleMobileAdsDemoScript.RequestBanner();
	}

	public void Reqeinter(){
		GoogleMobileAdsDemoScript.RequestInterstitial();
	}
	public void showinter(){
		GoogleMobileAdsDemoScript.ShowInterstitial();
	}
	public void showbaner() {
		GoogleMobileAdsDemoScript.bannerView.Show();
	}
	public void hidebaner(){
		GoogleMobileAdsDemoScript.bannerView.Hide ();
	}

		public void Main () {
		
		}

}
