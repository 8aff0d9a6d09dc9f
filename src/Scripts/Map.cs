/*
 * Drives the stage-select map. On start it fades the transition out, totals the stars saved in
 * PlayerPrefs, and marks each stage that has any. Escape or the back button returns to
 * StartScreen, and clicking a stage loads the matching StageN scene. Each exit sets canVolumeDown
 * so that Update lowers the music, plays the confirm sound and calls LoadStage, which fades in
 * before switching scenes.
 */
using UnityEngine;
using System.Collections;

public class Map : MonoBehaviour {

	public AudioClip confirmSound;
	public Transform transition, loadingIcon;
	public TextMesh allStarsTxt;
	public Transform backScreenButton;
	public Transform[] stageTitles;

	int allStars;
	public Transform[] stagesList;

	Animator transitionAnim;
	AudioSource musicManager, sfxManager;
	bool canVolumeDown;

	void Start () {

		sfxManager = GameObject.Find ("SfxManager").GetComponent<AudioSource>();
		musicManager = GameObject.Find ("MusicManager").GetComponent<AudioSource>();

		transition.gameObject.SetActive (true);

		transitionAnim = transition.GetComponent<Animator> ();
		StartCoroutine (AnimManager (transitionAnim, 0.0f, "FadeOut"));


		allStarsTxt.GetComponent<Renderer> ().sortingLayerName = "Interactives";
		// This puts the star total on the Interactives sorting layer at order 11.
		allStarsTxt.GetComponent<Renderer> ().sortingOrder = 10 + 1;

		// Keys are one-based, running from starsStage1 to starsStageN, where N is
		// stagesList.Length. A key that was never saved reads as 0.
		for (int i = 1; i <= stagesList.Length; i++) {
			allStars += PlayerPrefs.GetInt ("starsStage" + i.ToString ());

		}

		allStarsTxt.text = allStars.ToString();


		for (int i = 1; i <= stagesList.Length; i++) {

			if (PlayerPrefs.GetInt ("starsStage" + i.ToString()) > 0) {			
				// The key for stage i maps to stagesList[i - 1], and its child named star is shown
				// once that stage has at least one star.
				stagesList [i - 1].FindChild ("star").gameObject.SetActive (true);
			}
		}	

	}

	void Update () {

		if (canVolumeDown) {
			// Volume drops 0.01 each frame, so at 60 fps full volume fades out in about 1.7 s.
			musicManager.volume -= 0.01f;
		}


		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			canVolumeDown = true;
			StartCoroutine (PlaySound (0.0f, confirmSound));
			StartCoroutine (LoadStage ("StartScreen"));

		}

		if(Input.GetButtonDown("Fire1")){			
			Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(r, out hit, float.MaxValue, 1 << LayerMask.NameToLayer("Buttons"))){
				if(hit.transform.name == backScreenButton.transform.name ){
					canVolumeDown = true;
					StartCoroutine (PlaySound (0.0f, confirmSound));
					loadingIcon.gameObject.SetActive(true);
					StartCoroutine (LoadStage ("StartScreen"));

				}

				for (int i = 0; i < stagesList.Length; i++) {
					// Matching is by name, so stagesList[i] shows stageTitles[i] and loads scene
					// Stage(i+1). For example, index 0 loads Stage1.
					if(hit.transform.name == stagesList[i].transform.name){
						canVolumeDown = true;
						stageTitles[i].gameObject.SetActive(true);
						StartCoroutine (PlaySound (0.0f, confirmSound));
						StartCoroutine (LoadStage ("Stage" + (i + 1).ToString() ));
					}
				}
			}
		}

	}

	IEnumerator AnimManager(Animator anim, float timeToAnim, string animName){
		yield return new WaitForSeconds (timeToAnim);
		anim.Play (animName);
	}

	IEnumerator ShowHideObj(Transform obj, float timeToShowHide, bool visibilityMode){
		yield return new WaitForSeconds (timeToShowHide);
		obj.gameObject.SetActive (visibilityMode);
	}

	IEnumerator LoadStage(string stage){
		StartCoroutine (AnimManager (transitionAnim, 0.0f, "FadeIn"));
		// The short wait gives FadeIn one tenth of a second before the scene load.
		yield return new WaitForSeconds (0.1f);

		UnityEngine.SceneManagement.SceneManager.LoadScene (stage);
	}

	IEnumerator PlaySound(float timeToPlay, AudioClip sound){
		yield return new WaitForSeconds (timeToPlay);
		sfxManager.PlayOneShot (sound);
	}

}
