using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// Serializable so that answer sets show up in the Inspector.
/// </summary>
[System.Serializable]
public class SubAnswer
{
    public string[] Answers;    //variables to store and access multiple answers in the answeroptons element of every question
    public string correctAnswer;  //variable to store and access correct answer
}

public class MainGateOpen : MonoBehaviour{

    public GameObject Door;
    public GameObject Door2;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider obj)
    {
        print(obj.tag);
        // Both gate tweens run together, so they stay in step only if both tweens have the same
        // duration.
        if (obj.tag == "Player")
        {
            Door.GetComponent<TweenRotation>().PlayForward();
            Door2.GetComponent<TweenRotation>().PlayForward();
        }
    }
    void OnTriggerExit(Collider obj)
    {
        if (obj.tag == "Player")
        {
            Door.GetComponent<TweenRotation>().PlayReverse();
            Door2.GetComponent<TweenRotation>().PlayReverse();
        }
    }
}
