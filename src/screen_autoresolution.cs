/*
 * Switches to fullscreen at the monitor's current resolution, once, on the first Update after
 * Start records that resolution.
 */
using UnityEngine;

[System.Serializable]
public class screen_autoresolution : MonoBehaviour {
	public int xres;
	public int yres;
	public bool full_screen;
	
	public virtual void  Update (){
		// If full_screen is ticked beforehand, the switch never happens.
		if (!full_screen){
			Screen.SetResolution(xres,yres,true);
			full_screen = true;
		}
	}
	
	public virtual void  Start(){
		xres = Screen.currentResolution.width;
		yres = Screen.currentResolution.height;
		Application.targetFrameRate = -1 ;
	}
}
