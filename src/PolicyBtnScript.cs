/*
 * Opens the privacy policy web page when the button calls BtnClicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class PolicyBtnScript : MonoBehaviour {

    public void BtnClicked()
    {
		Application.OpenURL("http://gamestudio.example/privacy.html");
    }
}
