/*
 * Counts hay deliveries: each HayStack-tagged object entering makes the player drop it, is
 * destroyed, and activates hay1, then hay2; once hay2 is active, the hint changes, the destination
 * appears and the trigger's collider is disabled.
 */
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;

public class haystack : MonoBehaviour 
{

	public GameObject hay1,hay2;
	public GameObject Player;
	public GameObject destination;
	public Text hint;
	void OnTriggerEnter (Collider obj)
	{
		if(obj.tag=="HayStack")
		{
			Player.GetComponent<vThirdPersonController> ().DropBoxNow ();
			print ("Inside hayStack");
			if (hay1.activeSelf) {
				hay2.SetActive (true);
			} else {
				hay1.SetActive (true);
			}

			Destroy (obj.gameObject);
			if (hay2.activeSelf) {
				hint.text = "Deliver it to the warehouse";
				destination.SetActive (true);
				GetComponent<BoxCollider> ().enabled = false;
			}

		}
	}

}
