/*
 * When the player enters the trigger, snaps them to targetPos facing the barbecue, locks their
 * movement, shows particles, hides the shopping bag and completes the level after three seconds.
 */
using Invector.CharacterController;
using UnityEngine;

public class bbqStand : MonoBehaviour 
{
	public GameObject bbq;

	public Transform playerTrans;

	public Animator playerAnim;

	public GameObject particles;
	public UIController Uc;
	public Transform targetPos;

	public GameObject  shoppingBag;

	void Start () 
	{
		
	}




	void Update () 
	{
		
	}

	void OnTriggerEnter (Collider obj)
	{
		if(obj.tag=="Player")
		{
			playerTrans.position = targetPos.position;
			playerTrans.LookAt (bbq.transform.position);
			playerTrans.GetComponent<vTopDownController> ().LockMovement = true;
			particles.SetActive (true);
			shoppingBag.SetActive (false);
			Uc.LevelStateChange ("Complete", 3);
		}
	}

}
