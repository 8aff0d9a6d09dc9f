/*
 * Runs the end-of-game scene. On start it fades the transition out, shows the congratulations
 * object with a randomly chosen voice clip after 1.5 s, and reveals three explosions in turn. A
 * click on BackButton fades back in and loads the Map scene.
 */
using UnityEngine;
using System.Collections;


public class GameOver : MonoBehaviour {

	public AudioClip[] endTalk;
	public Transform transition;
	public Transform congrats;
	public Transform explosion1, explosion2, explosion3;

	AudioSource voiceManager;
	int sortVoice;
	Animator transitionAnim;

	void Start () {

		voiceManager = GameObject.Find ("VoiceManager").GetComponent<AudioSource> ();

		// Integer Random.Range excludes the upper bound, so with 3 clips the index is 0, 1 or 2.
		sortVoice = Random.Range (0, endTalk.Length);

		if (endTalk [sortVoice] != null) {
			StartCoroutine (PlaySound (1.5f, endTalk[sortVoice]));
		}

		// The explosions appear half a second apart, at 2.0, 2.5 and 3.0 s, all after the voice at
		// 1.5 s.
		StartCoroutine (ShowHideObj (2.0f, explosion1, true));
		StartCoroutine (ShowHideObj (2.5f, explosion2, true));
		StartCoroutine (ShowHideObj (3.0f, explosion3, true));

		transitionAnim = transition.GetComponent<Animator> ();
		transition.gameObject.SetActive (true);
		StartCoroutine (AnimManager (transitionAnim, 0.0f, "FadeOut"));
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetButtonDown("Fire1")){
			Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// The mask 1 << layer index makes the ray hit only colliders on the Buttons layer.
			if (Physics.Raycast(r, out hit, float.MaxValue, 1 << LayerMask.NameToLayer("Buttons"))){
				if(hit.transform.name == "BackButton"){
					StartCoroutine (AnimManager (transitionAnim, 0.0f, "FadeIn"));
					// The 1.5 s wait lets FadeIn play before the scene changes.
					StartCoroutine (LoadGame(1.5f, "Map"));
				}				
			}
		}

	}

	IEnumerator PlaySound(float timeToPlay, AudioClip audioName){
		yield return new WaitForSeconds (timeToPlay);
		congrats.gameObject.SetActive (true);
		voiceManager.PlayOneShot (audioName);
	}

	IEnumerator AnimManager(Animator anim, float timeToAnim, string animName){
		yield return new WaitForSeconds (timeToAnim);
		anim.Play (animName);
	}

	IEnumerator LoadGame(float timeToLoad, string sceneName){
		yield return new WaitForSeconds (timeToLoad);
		Application.LoadLevel (sceneName);
	}

	IEnumerator ShowHideObj(float timeToShowHide, Transform obj, bool show){
		yield return new WaitForSeconds (timeToShowHide);
		obj.gameObject.SetActive(show);
	}
}
