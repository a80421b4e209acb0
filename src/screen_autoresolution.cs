using UnityEngine;

[System.Serializable]
public class screen_autoresolution : MonoBehaviour {
	public object xres;
	public object yres;
	public bool full_screen;
	
	public virtual void  Update (){
		// Switches only once, using the desktop resolution captured in Start.
		if (!full_screen){
			Screen.SetResolution(System.Convert.ToInt32(xres),System.Convert.ToInt32(yres),true);
			full_screen = true;
		}
	}
	
	public virtual void  Start(){
		xres = Screen.currentResolution.width;
		yres = Screen.currentResolution.height;
		// -1 means the platform default frame rate.
		Application.targetFrameRate = -1 ;
	}
}
