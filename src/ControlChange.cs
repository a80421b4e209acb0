/*
 * Shows the Interact object while a Player-tagged collider is inside this trigger and hides it on
 * exit; a click sends an index to the handlers on the static controlChange delegate.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class myEvents : UnityEvent {}
public class ControlChange : MonoBehaviour 
{
	public GameObject Interact;
	public delegate void ControlsChange(int index);
	public static ControlsChange controlChange;

	void Start () 
	{
		
	}

	void Update () 
	{
		
	}


	void OnTriggerEnter(Collider obj)
	{
		if(obj.tag == "Player")
		{
			Interact.SetActive (true);
		}
	}

	void OnTriggerExit( Collider obj)
	{
		if (obj.tag == "Player") 
		{
			Interact.SetActive (false);
		}
	}
	public void OnClick(int index)
	{
		print("It Was Clicked");
		// With no handlers the delegate is null, so no index is sent, but Interact is still
		// hidden.
		if (controlChange != null)
		{
			controlChange (index);
		}
		Interact.SetActive (false);
	}
}
