/*
 * Starts a one-time conversation when a Player-tagged collider enters the trigger: it hands this
 * object's texts, hint and enable/disable lists to the MyTextPanel on TextsPanel, snaps the player
 * to this object's position and rotation, shows the panel and then switches itself off.
 */
using UnityEngine;
using System;
using UnityEngine.Events;

[System.Serializable] 
public class MultiTask
{
    public string[] conversationTexts;
}

public class ConversationCollider : MonoBehaviour {
    public GameObject TextsPanel;
    public string[] panelTexts;
    public GameObject[] EnableAfterComplete;
    public GameObject[] DisableAfterComplete;
    public string NewHintText;
    int iterator;
    bool done;

    void Start () {
        done = false;
        iterator=0;

    }

    void OnTriggerEnter(Collider col) {
        if(col.tag == "Player"&& !done) {
            MyTextPanel panel=TextsPanel.GetComponent<MyTextPanel>();

            panel.EnableAfterComplete = new GameObject[EnableAfterComplete.Length];
            // The panel ends up holding these same arrays rather than copies.
            panel.EnableAfterComplete = EnableAfterComplete;

            panel.DisableAfterComplete = new GameObject[DisableAfterComplete.Length];
            panel.DisableAfterComplete = DisableAfterComplete;
            col.transform.position = transform.position;
            col.transform.rotation = transform.rotation;

            panel.conversationTexts = new string[panelTexts.Length];
            panel.ChangeHint = NewHintText;

            // The texts, unlike the object lists, are copied one by one into the panel's fresh
            // array.
            for (int i = 0; i < panelTexts.Length; i++)
            {
                panel.conversationTexts[i] = panelTexts[i];
            }

            TextsPanel.SetActive(true);
            done = true;

            gameObject.SetActive(false);
        }
        
    }
    
}
