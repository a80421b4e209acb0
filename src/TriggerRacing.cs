using UnityEngine;

public class TriggerRacing : MonoBehaviour 
{
	int temp;
	public UIController Uc;

	void Start () 
	{
		
	}

	void Update () 
	{
		
	}

	void OnTriggerEnter (Collider obj)
	{
		// Any collider fails the level while temp is 0; only Player or Enemy set temp and stop
		// repeats.
		if (temp == 0) {

		if (obj.tag == "Player") {
			temp = 1;
		}
		else if (obj.tag == "Enemy") {
			temp = 2;
		}
		Uc.LevelStateChange ("Fail", 1);
		}
	}
}
