/*
 * Plays the logo once per run: when it ends, or on any later Awake after that, it requests ads,
 * enables the sound object and hides the parent.
 */
using UnityEngine;

public class LogoAnim : MonoBehaviour {

    public GameObject SoundObj;

    /// <summary>
    /// Static, so it survives scene reloads for the run.
    /// </summary>
    public static bool OnAnimDone = false;

	// Use this for initialization
	void Awake () {

        // Skips the logo if it already finished.
        if (OnAnimDone)
        {
            ConsoliAds.Instance.ShowBanner(7);
            ConsoliAds.Instance.ShowInterstitial(0);
            SoundObj.SetActive(true);
            transform.parent.gameObject.SetActive(false);
        }
	
	}
    void CallAd()
    {
    }

    void OnAnimEnd()
    {
        ConsoliAds.Instance.ShowBanner(7);
        ConsoliAds.Instance.ShowInterstitial(0);
        OnAnimDone = true;
        SoundObj.SetActive(true);
        transform.parent.gameObject.SetActive(false);
        
    }
}
