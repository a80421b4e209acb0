using UnityEngine;

/// <summary>
/// Holds the level that the scene plays; UIController reads LevelNo, and on complete compares the
/// stored "Level" with "UnlockedLevels".
/// </summary>
public class GameManager : MonoBehaviour {
	public int LevelNo;

	void Awake () {
		PlayerPrefs.SetInt ("Level", LevelNo);
	}
}
