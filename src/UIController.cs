/*
 * Drives a level's UI. Start reads the level number, freezes time, types out that level's
 * objective and sets a hint; Ok hides the objective panel and resumes play. Triggers call
 * LevelStateChange with Pause, Fail or Complete, which hides the controls, plays a sound and
 * starts a coroutine that waits, may show an interstitial ad, opens the matching panel and then
 * freezes time. Waits that must run while timeScale is 0 use real time. Menu and Next restore
 * timeScale before loading a scene behind the loading panel.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class UIController : MonoBehaviour
{
	public AudioClip completeAudio, failAudio;

	public AudioSource As;

	public bool objectiveOpen= true;

	public int levelNo;

	public GameObject MiniMapPlayer;
	public GameManager Gm;

	public Text objText;
	/// <summary>
	/// Indexed by levelNo - 1, so entry 0 is level 1; levelNo must be between 1 and the array
	/// length.
	/// </summary>
	public string[] Objective;

	public GameObject OkBtn;

	[Header ("Vehicle Attributes")]

	public GameObject pausePanel = null;

	public GameObject failPanel = null;

	public GameObject completePanel = null;

	public GameObject loadingPanel = null;

	public GameObject playerFinishEffect;

	public GameObject objectivePanel;

	[Header ("UI")]

	public GameObject controlPanel;
	public Text hintText;

	/// <summary>
	/// Set in Start and cleared by the first Fail or Complete ad, so those two paths show at most
	/// one interstitial per instance.
	/// </summary>
	bool canShowAd;

	/// <summary>
	/// coroutine util
	/// </summary>
	public static class CoroutineUtil
	{
		/// <summary>
		/// Polls realtimeSinceStartup each frame, so it keeps counting while timeScale is 0, where
		/// WaitForSeconds would never finish; for example, starting at 10.0 with 0.35, it ends on
		/// the first frame at or after 10.35.
		/// </summary>
		public static IEnumerator WaitForRealSeconds (float time)
		{
			float start = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < start + time) {
				yield return null;
			}
		}
	}

	void Start ()
	{
		canShowAd = true;
		if (Gm != null) {
			// The GameManager's number replaces any levelNo set in the inspector.
			levelNo = Gm.LevelNo;
		}

		if (objectiveOpen) {
			StartCoroutine (StartDelayMiniMap ());
			controlPanel.SetActive (false);
			objectivePanel.SetActive (true);
			controlPanel.SetActive (false);
			// Play stays frozen until Ok sets timeScale back to 1.
			Time.timeScale = 0f;

			StartCoroutine(writeText(objText, Objective[levelNo-1], 0.035F));

			// Levels outside 1 to 10 keep whatever hint text is already set.
			switch(levelNo){
			case 1:
					hintText.text = "Get To The SuperMarket";
				break;
			case 2:
					hintText.text = "Go To The Red Dot";
				break;
			case 3:
					hintText.text = "Plant Seeds";
				break;
			case 4:
					hintText.text = "Place Scarecrow on to the Field";
				break;
			case 5:
					hintText.text = "Harvest Plants";
				break;
			case 6:
					hintText.text = "Load Truck";
				break;
			case 7:
					hintText.text = "Get To The SuperMarket";
				break;
			case 8:
					hintText.text = "Feed The Cows";
				break;
			case 9:
					hintText.text = "Talk To Your Wife";
				break;
			case 10:
					hintText.text = "Decorate Christmas Tree";
				break;
				default:
				break;
			}
		}
	}

	IEnumerator StartDelayMiniMap(){
		 
		// A real-time wait, since the objective panel holds timeScale at 0: the minimap player
		// hides while the objective shows, and Ok brings it back.
		yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (0.35f));

		if(MiniMapPlayer!=null){
			MiniMapPlayer.SetActive(false);
		}
	}


	void Update ()
	{
		
	}

	/// <summary>
	/// An unrecognised state only hides the controls and the minimap player.
	/// </summary>
	public void LevelStateChange (string state, float delay)
	{
		controlPanel.SetActive (false);

		if(MiniMapPlayer!=null)
			MiniMapPlayer.SetActive (false);

		switch (state) {
		case "Pause":
			StartCoroutine (waitForPause (delay));
			break;

		case "Fail":
			As.Stop ();
			As.PlayOneShot (failAudio, 0.7f);
			As.loop = false;

			StartCoroutine (waitForFail (delay));
			break;

		case "Complete":

			print ("In Complete");
			As.Stop ();
			As.PlayOneShot (completeAudio, 0.7f);
			As.loop = false;

			StartCoroutine (waitForComplete (delay));
			break;
		}
	}

	IEnumerator waitForFail (float delay)
	{
		yield return new WaitForSeconds (delay);

		if (ConsoliAds.Instance && canShowAd) {
			canShowAd = false;
			ConsoliAds.Instance.ShowInterstitial (4);
		}
		failPanel.SetActive (true);
		// This wait is in scaled time and timeScale is still 1 here, so time freezes 0.2 seconds
		// after the panel is shown.
		yield return new WaitForSeconds (0.2f);
		Time.timeScale = 0f;
	}

	IEnumerator waitForPause (float delay)
	{
		// Unlike Fail and Complete, this ad ignores canShowAd and is requested on every pause.
		ConsoliAds.Instance.ShowInterstitial (3);
		yield return new WaitForSeconds (delay);
		pausePanel.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		Time.timeScale = 0f;
	}

	IEnumerator waitForComplete (float delay)
	{
		// Unlocks one more level only when replaying the newest unlocked one, capped at 10:
		// UnlockedLevels 3 with Level 3 becomes 4, while Level 2 leaves it at 3.
		if (PlayerPrefs.GetInt ("UnlockedLevels", 1) < 10 &&  PlayerPrefs.GetInt ("UnlockedLevels", 1) == PlayerPrefs.GetInt("Level"))
			PlayerPrefs.SetInt ("UnlockedLevels", PlayerPrefs.GetInt ("UnlockedLevels", 1) + 1);


		if (playerFinishEffect != null) {
			playerFinishEffect.SetActive (true);
		}
		yield return new WaitForSeconds (delay);

		if (ConsoliAds.Instance && canShowAd) {
			canShowAd = false;
			ConsoliAds.Instance.ShowInterstitial (4);
		}

		completePanel.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		Time.timeScale = 0f;
	}

	IEnumerator waitForload (int sceneNo)
	{

		loadingPanel.SetActive (true);
		yield return new WaitForSeconds (0.4f);

		// The 0.4 second wait is scaled, which is why Menu and Next set timeScale to 1 before
		// starting this coroutine.
		SceneManager.LoadSceneAsync(sceneNo);
	}

	//---------------------------------------UI Fn

	public void  Resume ()
	{
		if(MiniMapPlayer!=null)
			MiniMapPlayer.SetActive (true);

		pausePanel.SetActive (false);
		controlPanel.SetActive (true);
		Time.timeScale = 1f;
	}

	public void Menu ()
	{
		Time.timeScale = 1f;
		StartCoroutine (waitForload (0));
	}

	public void Next ()
	{
		Time.timeScale = 1f;
		StartCoroutine (waitForload (1));
	}


	public void Next2d ()
	{	
		// Loads scene 1 directly, without resetting timeScale or showing the loading panel.
		SceneManager.LoadSceneAsync(1);
	}

	public void Restart ()
	{

		SceneManager.LoadScene (Application.loadedLevel);
	}

	public void  Pause ()
	{		
		LevelStateChange ("Pause", 0.1f);

	}

	public void Ok ()
	{

		// Reverses what Start did for the objective panel.
		objectivePanel.SetActive (false);
		controlPanel.SetActive (true);
		if (MiniMapPlayer != null) {
			MiniMapPlayer.SetActive (true);
		}
		Time.timeScale = 1f;

	}

	/// <summary>
	/// Appends one character per real-time wait and shows OkBtn after the last character's wait;
	/// with empty text the loop never runs and OkBtn stays hidden.
	/// </summary>
	IEnumerator writeText(Text obj,string text,float speed)
	{
		string gradualText=string.Empty;
		obj.text = "_";
		for ( int i= 0; i <text.Length; i++)
		{
			gradualText+=text[i];
			obj.text = gradualText;

			yield return StartCoroutine( CoroutineUtil.WaitForRealSeconds (speed) );
			if(i ==text.Length-1){
				OkBtn.SetActive (true);
			}
		}
		obj.text = text;
	
	}
}
