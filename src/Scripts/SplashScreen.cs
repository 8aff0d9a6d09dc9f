/*
 * Shows the logos 3 s after start. At 10.5 s it activates the fade object and loads StartScreen.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {

	public Transform fade, logos;

	void Start () {
	
		StartCoroutine (LoadScene (10.5f));
		StartCoroutine (ShowLogos (3.0f));

	}

	IEnumerator LoadScene(float timeToLoad){
		yield return new WaitForSeconds (timeToLoad);
		fade.gameObject.SetActive (true);
		Application.LoadLevel ("StartScreen");
	}

	IEnumerator ShowLogos(float timeToShow){
		yield return new WaitForSeconds (timeToShow);
		logos.gameObject.SetActive (true);
	}
}
