/*
 * Scrolls this object's main and bump textures vertically together, by elapsed time times Speed.
 */
using UnityEngine;

[System.Serializable]
public class UVScroller : MonoBehaviour {
	public float  Speed=0.5f;
	
	
	public virtual void  Update (){
		// At Speed 0.5, four seconds in the offset is 2.
		float offset = Time.time* Speed;
		
		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(0, offset));
		GetComponent<Renderer>().material.SetTextureOffset ("_BumpMap", new Vector2(0, offset));
	}
	
	
}
