using System;
using System.IO;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test for each job in JOBS.md, then the rules the jobs rest on. Each test starts on a fresh
/// scene with time running, and reads what the stand-ins printed.
/// </summary>
public class JobTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so every test gets its own writer and Said counts
	/// only its own prints.
	/// </summary>
	StringWriter output = new StringWriter ();

	public JobTests () {
		// Destroys the previous test's objects and drops its coroutines. This runs before
		// Console.SetOut, so its "LoadScene 0" line goes to the old writer and is never counted.
		SceneManager.LoadScene (0);
		// A test that pauses or fails a level leaves the shared time scale at 0.
		Time.timeScale = 1;
		Console.SetOut (output);
	}

	/// <summary>
	/// At the default 0.05 s, 20 frames make one second.
	/// </summary>
	static void Frames (int count, float seconds = 0.05f) {
		for (int i = 0; i < count; i++)
			Engine.RunFrame (seconds);
	}

	int Said (string text) {
		// Counts non-overlapping occurrences: a text split on "x" in "axbx" gives three pieces,
		// which means two matches.
		return output.ToString ().Split (text).Length - 1;
	}

	/// <summary>
	/// The game's triggers read other.tag, which Component.tag takes from the collider's object.
	/// </summary>
	static Collider Body (string tag) {
		GameObject go = new GameObject (tag);
		go.tag = tag;
		return go.AddComponent<BoxCollider> ();
	}

	/// <summary>
	/// objectiveOpen is cleared before the single frame in which the new components get Awake and
	/// Start.
	/// </summary>
	static UIController PlayingLevel (int levelNo) {
		UIController uc = Program.Level (levelNo);
		uc.objectiveOpen = false;
		Frames (1);
		return uc;
	}

	[Fact]
	public void ObjectiveTypesOutInRealTimeAndOkStartsTheLevel () {
		// Time scale is 0, so the objective types on real frame seconds. One frame gives "P", 12
		// frames give the 12 characters "Plant the se", and after 29 frames all 28 characters are
		// out and Ok is shown.
		UIController uc = Program.Level (3);
		Frames (1, 0.035f);
		Assert.Equal ("P", uc.objText.text);
		Assert.Equal ("Plant Seeds", uc.hintText.text);
		Assert.Equal (0, Time.timeScale);
		Assert.False (uc.controlPanel.activeSelf);
		Assert.True (uc.MiniMapPlayer.activeSelf);
		Frames (11, 0.035f);
		Assert.Equal ("Plant the se", uc.objText.text);
		Assert.False (uc.MiniMapPlayer.activeSelf);
		Assert.False (uc.OkBtn.activeSelf);
		Frames (17, 0.035f);
		Assert.Equal ("Plant the seeds in the field", uc.objText.text);
		Assert.True (uc.OkBtn.activeSelf);
		// The result is checked only after 10 further frames, so any delayed step that Ok starts
		// has had time to run.
		uc.Ok ();
		Frames (10);
		Assert.False (uc.objectivePanel.activeSelf);
		Assert.True (uc.controlPanel.activeSelf);
		Assert.True (uc.MiniMapPlayer.activeSelf);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesAndResumeRunsTimeWithAnAdEachPause () {
		UIController uc = PlayingLevel (3);
		uc.Pause ();
		Assert.False (uc.controlPanel.activeSelf);
		Assert.False (uc.MiniMapPlayer.activeSelf);
		Frames (3);
		Assert.True (uc.pausePanel.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Frames (5);
		Assert.Equal (0, Time.timeScale);
		uc.Resume ();
		Assert.False (uc.pausePanel.activeSelf);
		Assert.True (uc.controlPanel.activeSelf);
		Assert.True (uc.MiniMapPlayer.activeSelf);
		Assert.Equal (1, Time.timeScale);
		uc.Pause ();
		// One interstitial at placement 3 for each of the two Pause calls.
		Assert.Equal (2, Said ("ShowInterstitial 3"));
	}

	[Fact]
	public void TriggerRacingFailsTheLevelOnce () {
		UIController uc = PlayingLevel (3);
		TriggerRacing track = new GameObject ("Track").AddComponent<TriggerRacing> ();
		track.Uc = uc;
		track.gameObject.SendMessage ("OnTriggerEnter", Body ("Player"));
		Assert.Equal (1, Said ("PlayOneShot fail 0.7"));
		Frames (19);
		Assert.False (uc.failPanel.activeSelf);
		Frames (2);
		Assert.True (uc.failPanel.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Frames (5);
		Assert.Equal (0, Time.timeScale);
		// A second entry, here by an Enemy, adds neither a fail sound nor an interstitial; each
		// count stays at 1.
		track.gameObject.SendMessage ("OnTriggerEnter", Body ("Enemy"));
		Assert.Equal (1, Said ("PlayOneShot fail"));
		Assert.Equal (1, Said ("ShowInterstitial 4"));
	}

	[Fact]
	public void FailAndCompleteShowOneInterstitialForEachSceneLoad () {
		for (int load = 1; load <= 2; load++) {
			SceneManager.LoadScene (1);
			// The previous pass may have stopped time.
			Time.timeScale = 1;
			UIController uc = PlayingLevel (3);
			uc.LevelStateChange ("Fail", 1);
			uc.LevelStateChange ("Complete", 1);
			Frames (30);
			Assert.True (uc.completePanel.activeSelf);
			Assert.Equal (load, Said ("ShowInterstitial 4"));
		}
	}

	[Fact]
	public void VehicleAtTheGoalCompletesAndUnlocksTheNextLevel () {
		PlayerPrefs.SetInt ("UnlockedLevels", 3);
		UIController uc = PlayingLevel (3);
		GameObject goal = new GameObject ("Goal");
		goal.AddComponent<VehicleTrigger> ().UC = uc;
		goal.AddComponent<bl_MiniMapItem> ();
		goal.SendMessage ("OnTriggerEnter", Body ("Player"));
		Assert.Equal (0, Said ("In Complete"));
		goal.SendMessage ("OnTriggerEnter", Body ("Vehicle"));
		Assert.Equal (1, Said ("PlayOneShot complete 0.7"));
		Assert.True (uc.playerFinishEffect.activeSelf);
		// Level 3 with 3 unlocked raises the value to 4. The minimap marker is already gone before
		// any frame runs.
		Assert.Equal (4, PlayerPrefs.GetInt ("UnlockedLevels"));
		Assert.Null (goal.GetComponent<bl_MiniMapItem> ());
		// The panel appears between 29 and 31 frames, that is, between 1.45 and 1.55 s.
		Frames (29);
		Assert.False (uc.completePanel.activeSelf);
		Frames (2);
		Assert.True (uc.completePanel.activeSelf);
		Assert.Equal (1, Said ("ShowInterstitial 4"));
	}

	[Theory]
	[InlineData (3, 2)]
	[InlineData (10, 10)]
	public void CompleteUnlocksNothingForALowerLevelOrPastTen (int unlocked, int levelNo) {
		PlayerPrefs.SetInt ("UnlockedLevels", unlocked);
		PlayingLevel (levelNo).LevelStateChange ("Complete", 1.5f);
		Assert.Equal (unlocked, PlayerPrefs.GetInt ("UnlockedLevels"));
	}

	[Fact]
	public void PlayerAtTheBbqStandIsLockedFacingItAndCompletes () {
		UIController uc = PlayingLevel (3);
		Collider player = Body ("Player");
		vTopDownController controller = player.gameObject.AddComponent<vTopDownController> ();
		bbqStand stand = new GameObject ("BbqStand").AddComponent<bbqStand> ();
		stand.Uc = uc;
		stand.playerTrans = player.transform;
		stand.targetPos = new GameObject ("Target").transform;
		stand.targetPos.position = new Vector3 (5, 0, 5);
		stand.bbq = new GameObject ("Bbq");
		stand.bbq.transform.position = new Vector3 (8, 0, 5);
		stand.particles = Program.Hidden ("Particles");
		stand.shoppingBag = new GameObject ("ShoppingBag");
		stand.gameObject.SendMessage ("OnTriggerEnter", Body ("Vehicle"));
		Assert.False (controller.LockMovement);
		stand.gameObject.SendMessage ("OnTriggerEnter", player);
		Assert.Equal (new Vector3 (5, 0, 5), player.transform.position);
		Assert.Equal (Quaternion.Euler (0, 90, 0), player.transform.rotation);
		Assert.True (controller.LockMovement);
		Assert.True (stand.particles.activeSelf);
		Assert.False (stand.shoppingBag.activeSelf);
		// Completion shows between 59 and 61 frames, about 3 s.
		Frames (59);
		Assert.False (uc.completePanel.activeSelf);
		Frames (2);
		Assert.True (uc.completePanel.activeSelf);
	}

	[Fact]
	public void MenuNextAndRestartLoadTheirScenes () {
		UIController uc = PlayingLevel (3);
		Time.timeScale = 0;
		uc.Next ();
		Assert.Equal (1, Time.timeScale);
		Assert.True (uc.loadingPanel.activeSelf);
		Frames (7);
		Assert.Equal (0, Application.loadedLevel);
		Frames (2);
		Assert.Equal (1, Application.loadedLevel);
		Time.timeScale = 0;
		// Menu loads scene 0 within 9 frames, even though time scale was set to 0 first.
		uc.Menu ();
		Frames (9);
		Assert.Equal (0, Application.loadedLevel);
		// Next2d loads at once. Restart then reloads scene 1, the third "LoadScene 1" after the
		// ones from Next and Next2d.
		uc.Next2d ();
		Assert.Equal (1, Application.loadedLevel);
		uc.Restart ();
		Assert.Equal (3, Said ("LoadScene 1"));
	}

	[Fact]
	public void GarageDoorScalesForVehiclesOnly () {
		GameObject door = new GameObject ("GarageDoor");
		TweenScale tween = door.AddComponent<TweenScale> ();
		tween.from = new Vector3 (1, 1, 1);
		tween.to = new Vector3 (1, 0, 1);
		door.AddComponent<GarageDoor> ().Door = door;
		door.SendMessage ("OnTriggerEnter", Body ("Player"));
		Frames (30);
		Assert.Equal (tween.from, door.transform.localScale);
		door.SendMessage ("OnTriggerEnter", Body ("Vehicle"));
		Frames (30);
		Assert.Equal (tween.to, door.transform.localScale);
		door.SendMessage ("OnTriggerExit", Body ("Vehicle"));
		Frames (30);
		Assert.Equal (tween.from, door.transform.localScale);
	}

	/// <summary>
	/// The rotation runs from the default (0,0,0) to a yaw of openAngle.
	/// </summary>
	static GameObject GateDoor (float openAngle) {
		GameObject door = new GameObject ("GateDoor");
		door.AddComponent<TweenRotation> ().to = new Vector3 (0, openAngle, 0);
		return door;
	}

	[Fact]
	public void MainGateDoorsOpenTogetherForThePlayer () {
		MainGateOpen gate = new GameObject ("MainGate").AddComponent<MainGateOpen> ();
		gate.Door = GateDoor (90);
		gate.Door2 = GateDoor (-90);
		gate.gameObject.SendMessage ("OnTriggerEnter", Body ("Player"));
		Frames (2, 0.25f);
		Assert.Equal (Quaternion.Euler (0, 45, 0), gate.Door.transform.rotation);
		Assert.Equal (Quaternion.Euler (0, -45, 0), gate.Door2.transform.rotation);
		gate.gameObject.SendMessage ("OnTriggerExit", Body ("Player"));
		Frames (4, 0.25f);
		Assert.Equal (Quaternion.Euler (0, 0, 0), gate.Door.transform.rotation);
		Assert.Equal (Quaternion.Euler (0, 0, 0), gate.Door2.transform.rotation);
	}

	[Fact]
	public void ConversationRunsOnceThroughItsTexts () {
		GameObject panel = Program.Hidden ("TextsPanel");
		MyTextPanel texts = panel.AddComponent<MyTextPanel> ();
		texts.conversationText = new GameObject ("Line").AddComponent<Text> ();
		texts.hintText = new GameObject ("Hint").AddComponent<Text> ();
		ConversationCollider talk = new GameObject ("Wife").AddComponent<ConversationCollider> ();
		talk.transform.position = new Vector3 (2, 0, 4);
		talk.TextsPanel = panel;
		talk.panelTexts = new string[] { "Hello", "Bring me seeds" };
		talk.EnableAfterComplete = new GameObject[] { Program.Hidden ("Seeds") };
		talk.DisableAfterComplete = new GameObject[] { new GameObject ("Wall") };
		talk.NewHintText = "Plant Seeds";
		Collider player = Body ("Player");
		// Runs Awake and Start before the trigger.
		Frames (1);
		// The Player is moved onto the collider at (2,0,4), and the panel opens on the first text.
		talk.gameObject.SendMessage ("OnTriggerEnter", player);
		Assert.Equal (talk.transform.position, player.transform.position);
		Assert.Equal ("Hello", texts.conversationText.text);
		texts.Next ();
		Assert.Equal ("Bring me seeds", texts.conversationText.text);
		Assert.True (panel.activeSelf);
		// The last Next applies the enable and disable lists and the hint, then hides the panel.
		texts.Next ();
		Assert.True (talk.EnableAfterComplete[0].activeSelf);
		Assert.False (talk.DisableAfterComplete[0].activeSelf);
		Assert.Equal ("Plant Seeds", texts.hintText.text);
		Assert.False (panel.activeSelf);
		// A second entry does not reopen the panel, so the conversation runs only once.
		talk.gameObject.SendMessage ("OnTriggerEnter", player);
		Assert.False (panel.activeSelf);
	}

	/// <summary>
	/// All shelves share one Market and one pair of buttons. The shelf's name is its item, so the
	/// "Milk" shelf sets Market.itemOnShelf to "Milk".
	/// </summary>
	static GameObject Shelf (string name, Market market, GameObject get, GameObject cashOut) {
		MarketShelves shelf = new GameObject (name).AddComponent<MarketShelves> ();
		shelf.MK = market;
		shelf.Getbtn = get;
		shelf.CashOut = cashOut;
		return shelf.gameObject;
	}

	[Fact]
	public void CheckoutShowsOnlyWhenTheListIsDone () {
		Market market = new GameObject ("Market").AddComponent<Market> ();
		market.items = new string[] { "Milk", "Bread" };
		GameObject get = Program.Hidden ("Get"), cashOut = Program.Hidden ("CashOut");
		GameObject milk = Shelf ("Milk", market, get, cashOut), bread = Shelf ("Bread", market, get, cashOut);
		GameObject counter = Shelf ("Counter", market, get, cashOut);
		Collider player = Body ("Player");
		Frames (1);
		milk.SendMessage ("OnTriggerEnter", player);
		Assert.True (get.activeSelf);
		Assert.Equal ("Milk", Market.itemOnShelf);
		market.Get ();
		milk.SendMessage ("OnTriggerExit", player);
		Assert.False (get.activeSelf);
		// With one of the two items taken, the counter keeps CashOut hidden. It shows only after
		// Bread is also taken.
		counter.SendMessage ("OnTriggerEnter", player);
		Assert.False (cashOut.activeSelf);
		bread.SendMessage ("OnTriggerEnter", player);
		market.Get ();
		counter.SendMessage ("OnTriggerEnter", player);
		Assert.True (cashOut.activeSelf);
	}

	[Fact]
	public void TwoHayBalesFillTheStackAndSendItOn () {
		haystack stack = new GameObject ("Stack").AddComponent<haystack> ();
		BoxCollider area = stack.gameObject.AddComponent<BoxCollider> ();
		stack.hay1 = Program.Hidden ("Hay1");
		stack.hay2 = Program.Hidden ("Hay2");
		stack.destination = Program.Hidden ("Warehouse");
		stack.hint = new GameObject ("Hint").AddComponent<Text> ();
		stack.Player = new GameObject ("Player");
		stack.Player.AddComponent<vThirdPersonController> ();
		Collider bale = Body ("HayStack");
		// Each bale makes the controller drop what it carries and is destroyed, which the Object
		// bool operator reads as false. The first bale shows hay1.
		stack.gameObject.SendMessage ("OnTriggerEnter", bale);
		Assert.Equal (1, Said ("DropBoxNow"));
		Assert.False (bale.gameObject);
		Assert.True (stack.hay1.activeSelf);
		Assert.False (stack.hay2.activeSelf);
		Assert.True (area.enabled);
		// The second bale fills the stack: it shows hay2, sets the hint, shows the destination and
		// disables the stack's collider.
		stack.gameObject.SendMessage ("OnTriggerEnter", Body ("HayStack"));
		Assert.True (stack.hay2.activeSelf);
		Assert.Equal ("Deliver it to the warehouse", stack.hint.text);
		Assert.True (stack.destination.activeSelf);
		Assert.False (area.enabled);
	}

	[Fact]
	public void InteractPromptShowsNearAndHandsOnTheClick () {
		ControlChange control = new GameObject ("Tractor").AddComponent<ControlChange> ();
		control.Interact = Program.Hidden ("Interact");
		int chosen = -1;
		// controlChange is static and receives the index passed to OnClick.
		ControlChange.controlChange = delegate (int index) { chosen = index; };
		control.gameObject.SendMessage ("OnTriggerEnter", Body ("Player"));
		Assert.True (control.Interact.activeSelf);
		control.gameObject.SendMessage ("OnTriggerExit", Body ("Player"));
		Assert.False (control.Interact.activeSelf);
		control.gameObject.SendMessage ("OnTriggerEnter", Body ("Player"));
		control.OnClick (2);
		Assert.Equal (2, chosen);
		Assert.False (control.Interact.activeSelf);
	}

	[Fact]
	public void DragMovesThePaddleInStepsWithinItsBounds () {
		DragScript paddle = new GameObject ("Paddle").AddComponent<DragScript> ();
		paddle.transform.localPosition = new Vector3 (0, 110, 0);
		float[] mouse = { 200, 205, 211, 220, 210 };
		float[] paddleY = { 110, 110, 120, 128, 118 };
		Input.mouseHeld = true;
		for (int i = 0; i < mouse.Length; i++) {
			Input.mousePosition = new Vector3 (0, mouse[i], 0);
			Frames (1);
			Assert.Equal (paddleY[i], paddle.transform.localPosition.y);
		}
		// Input is static, so later tests must not see a held button.
		Input.mouseHeld = false;
	}

	[Fact]
	public void AiPaddleFollowsTheBallUntilItHitsIt () {
		// isMove is static and may have been left false by an earlier test.
		AIbar.isMove = true;
		AIbar ai = new GameObject ("AI").AddComponent<AIbar> ();
		MiniBall ball = new GameObject ("Ball").AddComponent<MiniBall> ();
		ball.gameObject.tag = "Ball";
		ball.transform.position = new Vector3 (0, 100, 0);
		ball.As = ball.gameObject.AddComponent<AudioSource> ();
		ball.clip = new AudioClip ();
		ball.clip.name = "bounce";
		ai.ballpos = ball.transform;
		DragScript player = new GameObject ("Paddle").AddComponent<DragScript> ();
		Collision2D hit = new Collision2D ();
		hit.gameObject = ball.gameObject;
		Frames (1);
		float y = ai.transform.position.y;
		// After one frame the AI has moved only part of the way toward the ball at y 100.
		Assert.InRange (y, 2, 8);
		// The ball hitting the AI stops it, so its y is unchanged on the next frame. A hit on the
		// player's paddle makes it move again.
		ai.gameObject.SendMessage ("OnCollisionEnter2D", hit);
		ball.gameObject.SendMessage ("OnCollisionEnter2D", hit);
		Frames (1);
		Assert.Equal (y, ai.transform.position.y);
		player.gameObject.SendMessage ("OnCollisionEnter2D", hit);
		ball.gameObject.SendMessage ("OnCollisionEnter2D", hit);
		Frames (1);
		Assert.True (ai.transform.position.y > y);
		// Two ball collisions give two bounce sounds at volume 0.7.
		Assert.Equal (2, Said ("PlayOneShot bounce 0.7"));
	}

	[Fact]
	public void CoinRisesAndIsGoneAfterAThirdOfASecond () {
		Coins coin = new GameObject ("Coin").AddComponent<Coins> ();
		// After one frame of 0.05 s the coin stands at y 10, within three decimals.
		Frames (1);
		Assert.Equal (10, coin.transform.position.y, 3);
		// It is still there at 0.25 s and gone by 0.4 s.
		Frames (4);
		Assert.True (coin.gameObject);
		Frames (3);
		Assert.False (coin.gameObject);
	}

	[Fact]
	public void SplashLogoShowsAdsAndSoundAtItsEndAndOnLaterLoads () {
		// The flag is static, so it is reset to start the first load fresh.
		LogoAnim.OnAnimDone = false;
		for (int load = 1; load <= 2; load++) {
			SceneManager.LoadScene (0);
			// A new ad object is made on each load, since LoadScene destroyed the previous one.
			new GameObject ("ConsoliAds").AddComponent<ConsoliAds> ();
			GameObject splash = new GameObject ("Splash");
			LogoAnim logo = new GameObject ("Logo").AddComponent<LogoAnim> ();
			logo.transform.parent = splash.transform;
			logo.SoundObj = Program.Hidden ("Sound");
			Frames (1);
			// On the first load the splash stays up until the animation event arrives. The second
			// load gets no event, yet within its first frame it shows the ads and sound and hides
			// the splash.
			if (load == 1) {
				Assert.True (splash.activeSelf);
				logo.gameObject.SendMessage ("OnAnimEnd");
			}
			Assert.Equal (load, Said ("ShowBanner 7"));
			Assert.Equal (load, Said ("ShowInterstitial 0"));
			Assert.True (logo.SoundObj.activeSelf);
			Assert.False (splash.activeSelf);
		}
	}

	[Fact]
	public void PolicyButtonOpensThePolicyPage () {
		new GameObject ("Policy").AddComponent<PolicyBtnScript> ().BtnClicked ();
		Assert.Equal (1, Said ("Application.OpenURL http://gamestudio.example/privacy.html"));
	}

	[Fact]
	public void UVScrollerOffsetsBothMapsByTime () {
		GameObject water = new GameObject ("Water");
		Material material = water.AddComponent<Renderer> ().material;
		water.AddComponent<UVScroller> ().Speed = 2;
		Frames (1);
		Assert.Equal (new Vector2 (0, Time.time * 2), material.GetTextureOffset ("_MainTex"));
		Assert.Equal (new Vector2 (0, Time.time * 2), material.GetTextureOffset ("_BumpMap"));
	}

	[Fact]
	public void GrassWavesByAtMostATenthOfItsDistancePerSecond () {
		GameObject grass = new GameObject ("Grass");
		Material material = grass.AddComponent<Renderer> ().material;
		material.SetVector ("_WaveAndDistance", new Vector4 (1, 1, 3, 2));
		grass.AddComponent<WavingAnimationScript> ();
		Frames (1, 0.5f);
		Vector4 wave = material.GetVector ("_WaveAndDistance");
		Assert.InRange (wave.x, 1, 1.1f);
		Assert.InRange (wave.y, 0.9f, 1);
		Assert.Equal (3, wave.z);
		Assert.Equal (2, wave.w);
	}

	[Fact]
	public void ScreenGoesFullScreenOnceAtTheDesktopResolution () {
		// Set to 60 first so that the reset to -1 is visible.
		Application.targetFrameRate = 60;
		new GameObject ("Screen").AddComponent<screen_autoresolution> ();
		Frames (3);
		Assert.Equal (1, Said ("Screen.SetResolution 1920x1080 full screen"));
		Assert.Equal (-1, Application.targetFrameRate);
	}
}
