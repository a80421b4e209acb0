// Stand-in for the ConsoliAds ad service, which is not rebuilt: Instance is the scene's ConsoliAds
// object, and each ad call prints the placement that it was asked to show.
using UnityEngine;

public class ConsoliAds : MonoBehaviour {
	public static ConsoliAds Instance;

	void Awake () {
		Instance = this;
	}

	public void ShowBanner (int placement) {
		print ("ConsoliAds.ShowBanner " + placement);
	}

	public void ShowInterstitial (int placement) {
		print ("ConsoliAds.ShowInterstitial " + placement);
	}
}
