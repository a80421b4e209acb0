/*
 * Each frame, drifts the material's _WaveAndDistance vector, raising x and lowering y by random
 * steps scaled by its w component.
 */
using UnityEngine;

[System.Serializable]
public class WavingAnimationScript : MonoBehaviour {

	public virtual void Start () 
	{}
	
	
	public virtual void Update () 
	{
		Vector4 v4f = GetComponent<Renderer>().material.GetVector("_WaveAndDistance");
		
		float f = v4f.w;
		
		// With w at zero the vector stays unchanged.
		v4f.x += Time.deltaTime*0.1f*f*Random.value;
		v4f.y -= Time.deltaTime*0.1f*f*Random.value;

		
		GetComponent<Renderer>().material.SetVector("_WaveAndDistance", v4f);
		

	}
	
	public virtual void Main () {}
}
