/*
 * Completes the level after 1.5 seconds and removes this object's minimap item when a
 * Vehicle-tagged collider enters.
 */
using UnityEngine;

public class VehicleTrigger : MonoBehaviour 
{
	public UIController UC;



	void Start ( )
	{
		
	
	}




	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider obj)
	{
		if(obj.tag=="Vehicle")
		{
			UC.LevelStateChange ("Complete", 1.5f);
			GetComponent<bl_MiniMapItem> ().DestroyItem (true);

		}
			
	}
		
		
}
