/*
 * Moves a coin a fixed fraction of the way toward a point 100 units above its start each frame,
 * and destroys it after 0.3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Coins : MonoBehaviour 
{
	public float speed=0.1f;
	Vector3 endMarker;


    void Start () 
	{
		endMarker = transform.position;
		endMarker.y += 100;
		StartCoroutine("DestroyIt");
	}

	IEnumerator DestroyIt()
	{
		yield return new WaitForSeconds(.3f);
		Destroy (this.gameObject);
	}

	void Update () 
	{
		transform.position = Vector3.Lerp(transform.position , endMarker , speed);
	}
}
