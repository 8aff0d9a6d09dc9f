/*
 * Runs one drag-and-drop stage. Start counts the objects tagged DragDrop to set the point goal,
 * derives the stage movie from starsStage, and reveals the buttons, timer and markers through
 * delayed coroutines. The public CorrectCard and ErrorCard change points and lives. Update checks
 * those counters every frame, and once points reach maxPoints or lives reach zero it sets finish,
 * which opens the result screen through the canFinish guard. The best result is stored in
 * PlayerPrefs under the starsStage key. Leaving the stage goes through Reset or Return, which fade
 * the screen and load a scene after a short delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	/*
	 *  GENERAL SCRIPT
	 */
	 
	// GAME CONTROL
	public int maxPoints;
	public Transform transition;
	public Transform stage;
	public Transform loadingIcon;
	public AudioClip correctSound;
	public AudioClip errorSound;
	public AudioClip confirmSound;
	public AudioClip winSound;

	// TIME
	private bool canTime;
	private float timeStart;
	private float countDown;
	private int showTime;
	private float minutes, seconds;
	public TextMesh timerTxt;
	public float maxTime = 60.0f;
	
	// BUTTONS
	public Transform nextStageButton;
	public Transform pauseButton;
	public Transform helpButton;
	
	// SCREENS
	public Transform pauseScreen;
	public Transform pauseCanvas;
	public Transform helpScreen;
	public Transform starsScreen;
	public Transform winTxt;
	public Transform loseTxt;
	public Transform[] stars;
	public Transform[] lifeEmpty;
	public Transform[] lifeFull;
	public Transform[] pointsMarker;
	
	// VIDEOS
	public Transform videoButton;
	public Transform backButton;
	public Transform videoCanvasGl;
	public Transform videoGl;
	private bool canPlay = false;
	
	/// <summary>
	/// finish marks the end of the stage, and canFinish makes sure Update starts StarsScreen only
	/// once after that.
	/// </summary>
	private bool finish = false;
	private int points = 0;
	private int sortMsgs;
	private int sortPositions;
	private int allStars;
	private AudioSource musicManager;
	private AudioSource sfxManager;
	private Animator transitionAnim;
	private GameObject[] dragDrop;
	/// <summary>
	/// Serves both as the PlayerPrefs key for the best result and as the stage number. Only the
	/// exact values starsStage1 to starsStage10 produce a movie name; any other value leaves
	/// movieName empty.
	/// </summary>
	public string starsStage = "starsStage1";
	private bool canFinish = true;
	private int lives = 3;
	private string movieName = string.Empty;
	private bool canVolumeDown = false;
    
	void Start () {
		musicManager = GameObject.Find("MusicManager").GetComponent<AudioSource>();
		sfxManager = GameObject.Find("SfxManager").GetComponent<AudioSource>();
		
		stage.transform.gameObject.SetActive(true);
		// The stage is switched on first and then hidden 0.01 seconds later.
		StartCoroutine(ShowHideObj(stage, 0.01f, false));
		transitionAnim = transition.GetComponent<Animator>();
		transition.gameObject.SetActive(true);
		StartCoroutine(AnimManager(transitionAnim, 0.0f, "FadeOut"));
		dragDrop  = GameObject.FindGameObjectsWithTag("DragDrop");
		// The goal is the number of DragDrop objects present at Start, so pointsMarker needs at
		// least that many entries for ShowPointMarkers.
		maxPoints = dragDrop.Length;
		
		if(timerTxt != null)
		{
			timerTxt.GetComponent<Renderer>().sortingLayerName = "Front";
			timerTxt.GetComponent<Renderer>().sortingOrder = 20;
		}
 	
		// The test is exact equality, so starsStage3 gives moviestage3.mp4 and starsStage1 never
		// matches starsStage10.
		for(int i = 1; i <= 10; i++)
		{
			if(starsStage == "starsStage" + i)
			{
				movieName = "moviestage" + i +".mp4";
			}
		}
		
		pauseButton.gameObject.SetActive(false);
		helpButton.gameObject.SetActive(false);
		
		// The pause and help buttons appear at 1.5 s, the video and back buttons and canPlay at
		// 1.5 s, and the timer starts at 2.0 s.
		StartCoroutine(ShowHideObj(pauseButton, 1.5f, true));
		StartCoroutine(ShowHideObj(helpButton, 1.5f, true));
		StartCoroutine(CanPlay(1.5f, true));
		StartCoroutine(CanTime(2.0f));

		StartCoroutine(ShowPointMarkers(0.0f));
		StartCoroutine(ShowLives(0.0f));
	}
	
	void Update () {
		Control();
		
		if(canTime){
			CountDown();
		}
		
		// Losing every life ends the stage without the win sound or the music fade.
		if(lives == 0)
		{
			canPlay = false;
			finish = true;
		}
		
		// The !finish test lets this branch run only once. If lives reached zero first, reaching
		// maxPoints later plays no win sound.
		if(points == maxPoints && !finish)
		{
			canPlay = false;
			finish = true;
			canVolumeDown = true;
			StartCoroutine(PlaySound(1, winSound));
			
		}
		
		// StarsScreen itself reads lives to pick the win or lose text.
		if(finish && canFinish)
		{
			canFinish = false;
			if(lives > 0)
			{
				StartCoroutine(StarsScreen(1.0f));
			}
			else
			{
				StartCoroutine(StarsScreen(1.0f));
			}
		}
		 
		 // The fade happens per frame, so its speed depends on frame rate. At 60 fps, a volume of
		 // 1 reaches 0 in about 200 frames, roughly 3.3 s.
		 if(canVolumeDown)
		 {
		 	musicManager.volume -= 0.005f;
		 }
	}
	
	void Control()
	{
		if (Input.GetButtonDown("Fire1"))
		 {
	        RaycastHit hit;
	        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
	        // The mask 1 << layer index limits hits to the Buttons layer. Buttons are matched by
	        // name, so any object with the same name counts as that button.
	        if (Physics.Raycast(ray, out hit, float.MaxValue ,1 << LayerMask.NameToLayer("Buttons")))
	        {
				if(canPlay)
				{
					if(hit.transform.name == videoButton.transform.name)
					{
						Handheld.PlayFullScreenMovie(movieName, Color.black, FullScreenMovieControlMode.Hidden);
					}
					else if(hit.transform.name == backButton.transform.name)
					{
						Return();
					}
				}
				
				// This check sits outside canPlay, so the next-stage button still works after
				// finish has cleared canPlay.
				if(hit.transform.name == nextStageButton.transform.name)
				{
					Return();
				}
	        }
	    }
	}
	
	/// <summary>
	/// Adds a point after the delay, refreshes the markers 1.3 s later and hides the timer.
	/// </summary>
	IEnumerator FinishStage(float timeToFinish)
	{
		yield return new WaitForSeconds (timeToFinish);
		canPlay = false;
		
		points += 1;
		StartCoroutine(ShowPointMarkers(1.3f));
		timerTxt.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The screen fades in at once, the cards reset at 1.6 s while the screen is covered, and it
	/// fades out at 1.8 s.
	/// </summary>
	IEnumerator RestartLevel(float timeToRestart)
	{
		yield return new WaitForSeconds (timeToRestart);
		
		StartCoroutine(AnimManager(transitionAnim, 0.0f, "FadeIn"));
		StartCoroutine(AnimManager(transitionAnim, 1.8f, "FadeOut"));
		
		StartCoroutine(ResetCards(1.6f));
	}
	
	IEnumerator ResetCards(float timeToReset)
	{
		yield return new WaitForSeconds (timeToReset);
		
		for(int i = 0; i < dragDrop.Length; i++)
		{
			if(dragDrop[i].GetComponent<DragDropFunctionality>() != null)
			{
				dragDrop[i].GetComponent<DragDropFunctionality>().ResetAllDragDrop(0);
			}
		}
	}
	
	/// <summary>
	/// Adds the saved results of stages 1 to 10 into allStars and recomputes movieName. With lives
	/// left it fades in and plays the movie after 1.5 s. Without lives it goes back to the Map.
	/// </summary>
	public void NextStage()
	{
		sfxManager.PlayOneShot(confirmSound);
		
		for(int i = 1; i <= 10; i++)
		{
			allStars += PlayerPrefs.GetInt("starsStage" + i);
			if(starsStage == "starsStage" + i)
			{
				movieName = "moviestage" + i +".mp4";
			}
		}
		if(lives > 0)
		{
			for(int i = 1; i <= 10; i++)
			{
				if(starsStage == "starsStage" + i)
				{	
					StartCoroutine(AnimManager(transitionAnim, 0f, "FadeIn"));
					StartCoroutine(PlayVideo(1.5f, movieName));
				}
			}
		}
		else
		{
			Return();
		}
	}
	
	/// <summary>
	/// Map loads right after the full-screen movie call.
	/// </summary>
	IEnumerator PlayVideo(float timeToPlay, string videoPath)
	{
		yield return new WaitForSeconds (timeToPlay);
		
		Handheld.PlayFullScreenMovie(videoPath, Color.black, FullScreenMovieControlMode.Hidden);
		Application.LoadLevel("Map");
	}
	
	/// <summary>
	/// The record is saved before the wait, so it is stored even if the scene changes during the
	/// delay. On a win only stars[0] is shown, at 0.5 s.
	/// </summary>
	IEnumerator StarsScreen(float timeToShow)
	{
		StarsLevel();
		yield return new WaitForSeconds (timeToShow);
		
		starsScreen.gameObject.SetActive(true);
		if(lives > 0)
		{
			StartCoroutine(ShowHideObj(stars[0], 0.5f, true));
			winTxt.gameObject.SetActive(true);
		}
		else
		{
			loseTxt.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// With timeScale at 0, scaled Time.time and WaitForSeconds stop, so the countdown and any
	/// pending delayed coroutines freeze until Resume.
	/// </summary>
	public void Pause()
	{
		Time.timeScale = 0;
		pauseScreen.gameObject.SetActive(true);
		helpButton.gameObject.SetActive(false);
		pauseButton.gameObject.SetActive(false);
	}
	
	public void Resume()
	{
		Time.timeScale = 1;
		pauseScreen.gameObject.SetActive(false);
		helpButton.gameObject.SetActive(true);
		pauseButton.gameObject.SetActive(true);
		
	}
	
	/// <summary>
	/// Reloads the active scene. pauseCanvas is hidden only while the stage is still running.
	/// </summary>
	public void Reset()
	{
		Time.timeScale = 1;
		if(!finish)
		{
			pauseCanvas.gameObject.SetActive(false);
		}
		
		sfxManager.PlayOneShot(confirmSound);
		StartCoroutine(AnimManager(transitionAnim, 0.0f, "FadeIn"));
		loadingIcon.gameObject.SetActive(true);
		StartCoroutine(LoadScene(0.1f,SceneManager.GetActiveScene().name));
		
	}
	
	public void Return()
	{
		Time.timeScale = 1;
		sfxManager.PlayOneShot(confirmSound);
		if(!finish)
		{
			pauseCanvas.gameObject.SetActive(false);
		}
		StartCoroutine(AnimManager(transitionAnim, 0.0f, "FadeIn"));
		loadingIcon.gameObject.SetActive(true);
		StartCoroutine(LoadScene(0.1f,"Map"));
	}
	
	/// <summary>
	/// Points have no upper bound, and Update only reacts when they exactly equal maxPoints.
	/// </summary>
	public void CorrectCard()
	{
		sfxManager.PlayOneShot(correctSound);
		points += 1;
		StartCoroutine(ShowPointMarkers(0.0f));
	}
	
	/// <summary>
	/// Lives have no lower bound, and ShowLives only handles 0 to 3.
	/// </summary>
	public void ErrorCard()
	{
		sfxManager.PlayOneShot(errorSound);
		lives -= 1;
		StartCoroutine(ShowLives(0.0f));
	}
	
	/// <summary>
	/// Turns on the first maxPoints markers and fills the "full" child of the first points markers.
	/// For example, points 2 fills markers 0 and 1.
	/// </summary>
	IEnumerator ShowPointMarkers(float timeToShow)
	{
		yield return new WaitForSeconds (timeToShow);
		
		for(int i = 0; i < maxPoints; i++)
		{
			pointsMarker[i].gameObject.SetActive(true);
		}
		if(points > 0)
		{
			for(int i = 0; i < points; i++)
			{
				pointsMarker[i].FindChild("full").gameObject.SetActive(true);
			}
		}
	}
	
	IEnumerator AnimManager(Animator anim , float timeToAnim, string animName)
	{
		yield return new WaitForSeconds (timeToAnim);
		anim.Play(animName);
	}
	
	IEnumerator ShowHideObj(Transform obj, float timeToShowHide, bool visibilityMode)
	{
		yield return new WaitForSeconds (timeToShowHide);
		obj.gameObject.SetActive(visibilityMode);
	}

	/// <summary>
	/// Any value outside 0 to 3 leaves the icons as they were.
	/// </summary>
	IEnumerator ShowLives(float timeToShow)
	{
		yield return new WaitForSeconds (timeToShow);
		switch(lives)
		{
			case 0:
				lifeEmpty[0].gameObject.SetActive(true);
				lifeEmpty[1].gameObject.SetActive(true);
				lifeEmpty[2].gameObject.SetActive(true);
				lifeFull[0].gameObject.SetActive(false);
				lifeFull[1].gameObject.SetActive(false);
				lifeFull[2].gameObject.SetActive(false);
			break;
			
			case 1:
				lifeEmpty[0].gameObject.SetActive(false);
				lifeEmpty[1].gameObject.SetActive(true);
				lifeEmpty[2].gameObject.SetActive(true);
				lifeFull[0].gameObject.SetActive(true);
				lifeFull[1].gameObject.SetActive(false);
				lifeFull[2].gameObject.SetActive(false);
			break;
			
			case 2:
				lifeEmpty[0].gameObject.SetActive(false);
				lifeEmpty[1].gameObject.SetActive(false);
				lifeEmpty[2].gameObject.SetActive(true);
				lifeFull[0].gameObject.SetActive(true);
				lifeFull[1].gameObject.SetActive(true);
				lifeFull[2].gameObject.SetActive(false);
			break;
			
			case 3:
				lifeEmpty[0].gameObject.SetActive(false);
				lifeEmpty[1].gameObject.SetActive(false);
				lifeEmpty[2].gameObject.SetActive(false);
				lifeFull[0].gameObject.SetActive(true);
				lifeFull[1].gameObject.SetActive(true);
				lifeFull[2].gameObject.SetActive(true);
			break;
		}
	}
	
	IEnumerator LoadScene(float timeToLoad, string sceneName)
	{
		yield return new WaitForSeconds (timeToLoad);
		SceneManager.LoadScene(sceneName);
	}
	
	IEnumerator CanPlay(float timeToPlay, bool isCanPlay)
	{
		yield return new WaitForSeconds (timeToPlay);
		
		canPlay = isCanPlay;
		videoButton.gameObject.SetActive(true);
		backButton.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so the first result with lives above 0 is
	/// always saved. After that, only a higher count replaces it: a saved 2 with 3 lives becomes 3.
	/// </summary>
	void StarsLevel()
	{
		if(PlayerPrefs.GetInt(starsStage) < lives)
		{
			PlayerPrefs.SetInt(starsStage, lives);
		}
	}

	/// <summary>
	/// The countdown measures from this moment, not from scene load.
	/// </summary>
	IEnumerator CanTime(float timeToTime)
	{
		yield return new WaitForSeconds (timeToTime);
			canTime = true;
			timeStart = Time.time;
			showTime = (int)maxTime;
	}

	/// <summary>
	/// Example: maxTime 60 and 12.7 s elapsed gives 60 - 12 = 48, shown as 0:48. After 75.4 s
	/// showTime is -15 and is set to 0, the text keeps its last value, and nothing here sets
	/// finish.
	/// </summary>
	void CountDown()
	{
		countDown = Time.time - timeStart;
		showTime = (int)maxTime - (int)countDown ;

		// showTime / 60 is already integer division, so Floor leaves it unchanged. For 125 this
		// gives 2 minutes and 5 seconds.
		minutes = Mathf.Floor(showTime / 60);
		seconds = (showTime % 60);
		
		if(showTime >= 0)
		{
			if(timerTxt != null)
			{
				timerTxt.text = minutes.ToString("0") + ":" + seconds.ToString("00");
			}
		}
		else
		{
			showTime = 0;
		}
	}

	/// <summary>
	/// Delays a one-shot clip. Update uses it to play the win sound 1 second after the last point.
	/// </summary>
	IEnumerator PlaySound(float timeToPlay, AudioClip sound)
	{
		yield return new WaitForSeconds (timeToPlay);
			sfxManager.PlayOneShot(sound);
	}
}
