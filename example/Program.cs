// The host's part for one level, as the scene does it in the engine: creates the objects, fills
// their Inspector fields, runs frames and delivers the triggers and the Ok click.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fields are filled right after AddComponent, as the Inspector would fill them. Awake runs only at
/// the next Engine.RunFrame, so GameManager.Awake already sees LevelNo when it stores it as
/// "Level".
/// </summary>
public class Program {

	/// <summary>
	/// The level's ad service, GameManager and UIController with its panels, texts and audio.
	/// </summary>
	public static UIController Level (int levelNo) {
		// Created first, so on the first frame its Awake, which sets ConsoliAds.Instance, runs
		// ahead of the Awake and Start of the components added after it.
		new GameObject ("ConsoliAds").AddComponent<ConsoliAds> ();
		UIController uc = new GameObject ("UIController").AddComponent<UIController> ();
		uc.Gm = new GameObject ("GameManager").AddComponent<GameManager> ();
		uc.Gm.LevelNo = levelNo;
		uc.As = uc.gameObject.AddComponent<AudioSource> ();
		uc.completeAudio = new AudioClip ();
		uc.completeAudio.name = "complete";
		uc.failAudio = new AudioClip ();
		uc.failAudio.name = "fail";
		// Level 3 shows the third entry, "Plant the seeds in the field".
		uc.Objective = new string[] { "Drive to the supermarket", "Follow the red dot", "Plant the seeds in the field" };
		uc.objText = new GameObject ("Objective").AddComponent<Text> ();
		uc.hintText = new GameObject ("Hint").AddComponent<Text> ();
		uc.MiniMapPlayer = new GameObject ("MiniMapPlayer");
		uc.controlPanel = new GameObject ("Controls");
		// These panels start inactive, so a later SetActive(true) counts as enabling and calls
		// OnEnable.
		uc.objectivePanel = Hidden ("ObjectivePanel");
		uc.OkBtn = Hidden ("Ok");
		uc.pausePanel = Hidden ("PausePanel");
		uc.failPanel = Hidden ("FailPanel");
		uc.completePanel = Hidden ("CompletePanel");
		uc.loadingPanel = Hidden ("LoadingPanel");
		uc.playerFinishEffect = Hidden ("FinishEffect");
		return uc;
	}

	public static GameObject Hidden (string name) {
		GameObject go = new GameObject (name);
		go.SetActive (false);
		return go;
	}

	static void Main () {
		// With 3 levels unlocked, completing level 3 raises UnlockedLevels to 4.
		PlayerPrefs.SetInt ("UnlockedLevels", 3);
		UIController uc = Level (3);
		// The triggers check the tractor's tag. Its collider is the argument they receive, and
		// Component.tag reads the tag of the collider's object.
		GameObject tractor = new GameObject ("Tractor");
		tractor.tag = "Vehicle";
		BoxCollider body = tractor.AddComponent<BoxCollider> ();
		GameObject door = new GameObject ("GarageDoor");
		TweenScale tween = door.AddComponent<TweenScale> ();
		// Opening flattens the door to a y scale of 0 over the tween's default 1 second.
		tween.from = new Vector3 (1, 1, 1);
		tween.to = new Vector3 (1, 0, 1);
		door.AddComponent<GarageDoor> ().Door = door;
		GameObject goal = new GameObject ("Goal");
		goal.AddComponent<VehicleTrigger> ().UC = uc;
		goal.AddComponent<bl_MiniMapItem> ();

		// This first frame runs Awake and Start for every component above, and the level sets the
		// time scale to 0. The objective then types out on the real seconds of each frame.
		Engine.RunFrame (0.035f);
		Console.WriteLine ("Hint: " + uc.hintText.text + "; objective: " + uc.objText.text);
		// Polls until the whole objective is typed and Ok appears. For level 3 that takes 29
		// frames of 0.035 s.
		while (!uc.OkBtn.activeSelf)
			Engine.RunFrame (0.035f);
		Console.WriteLine ("Objective: " + uc.objText.text + "; Ok shown");
		uc.Ok ();
		Console.WriteLine ("Ok: controls shown " + uc.controlPanel.activeSelf + ", time scale " + Time.timeScale);

		// Delivers the trigger the way the host would. Thirty frames of 0.05 s make 1.5 s, more
		// than the tween's 1 s, so the scale ends at y 0.
		door.SendMessage ("OnTriggerEnter", body);
		for (int i = 0; i < 30; i++)
			Engine.RunFrame (0.05f);
		Console.WriteLine ("Garage door open: scale y " + door.transform.localScale.y);

		// The Vehicle tag at the goal completes the level. The complete panel appears between 1.45
		// and 1.55 s later, so 40 frames (2 s) cover it.
		goal.SendMessage ("OnTriggerEnter", body);
		for (int i = 0; i < 40; i++)
			Engine.RunFrame (0.05f);
		// The bool cast uses Object's implicit operator, which gives false once the marker has
		// been destroyed and taken off.
		Console.WriteLine ("Complete panel shown " + uc.completePanel.activeSelf + ", unlocked levels " + PlayerPrefs.GetInt ("UnlockedLevels") + ", minimap marker left " + (bool)goal.GetComponent<bl_MiniMapItem> ());
	}
}
