/*
 * Main menu button handlers: each plays the click clip on this object's AudioSource, then OnPlay
 * loads scene index 1 and the other two open a URL through Application.OpenURL.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class mainmenu : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	public GameObject dialogexit,fb,exit,play,moreapps,yes,no;
	static public bool mainmenuads = true;
	public AudioClip btnPressed;


	IEnumerator changecolor(GameObject gob)
	{
		yield return new WaitForSeconds(0.2f);
	}
	

	public void OnPlay()
	{
		GetComponent<AudioSource>().PlayOneShot (btnPressed);

		Application.LoadLevel (1);
	}


	public void OnMoreApps(){
		GetComponent<AudioSource>().PlayOneShot (btnPressed);
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Studio+Example");
	}
	public void OnRateUS()
	{
		GetComponent<AudioSource>().PlayOneShot (btnPressed);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.goat.monkey.stunts");
	}
	
}
