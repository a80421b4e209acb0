using UnityEngine;

/// <summary>
/// Start is empty, so this component runs no logic of its own.
/// </summary>
public class Animations : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
}
