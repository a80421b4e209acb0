using UnityEngine;

public class TriggerRacing : MonoBehaviour 
{
	int enteredBy;
	public UIController Uc;

	void Start () 
	{
		
	}

	void Update () 
	{
		
	}

	void OnTriggerEnter (Collider obj)
	{
		// Any collider fails the level while enteredBy is 0; only Player or Enemy set enteredBy
		// and stop repeats.
		if (enteredBy == 0) {

		if (obj.tag == "Player") {
			enteredBy = 1;
		}
		else if (obj.tag == "Enemy") {
			enteredBy = 2;
		}
		Uc.LevelStateChange ("Fail", 1);
		}
	}
}
