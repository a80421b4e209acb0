using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the texts that a ConversationCollider hands over, one for each press of Next; after the last
/// it turns the collider's objects on and off, sets the new hint and hides itself.
/// </summary>
public class MyTextPanel : MonoBehaviour {
	public string[] conversationTexts;
	public GameObject[] EnableAfterComplete;
	public GameObject[] DisableAfterComplete;
	public string ChangeHint;
	public Text conversationText;
	public Text hintText;
	int current;

	void OnEnable () {
		current = 0;
		conversationText.text = conversationTexts[0];
	}

	public void Next () {
		current++;
		if (current < conversationTexts.Length) {
			conversationText.text = conversationTexts[current];
			return;
		}
		for (int i = 0; i < EnableAfterComplete.Length; i++) {
			EnableAfterComplete[i].SetActive (true);
		}
		for (int i = 0; i < DisableAfterComplete.Length; i++) {
			DisableAfterComplete[i].SetActive (false);
		}
		hintText.text = ChangeHint;
		gameObject.SetActive (false);
	}
}
