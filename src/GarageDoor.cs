/*
 * Plays the Door's TweenScale forward when a "Vehicle"-tagged collider enters this trigger, and
 * plays it in reverse when that collider leaves.
 */
using UnityEngine;

public class GarageDoor : MonoBehaviour {

    public GameObject Door;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider obj)
    {
        print(obj.tag);
        if (obj.tag == "Vehicle")
        {
            Door.GetComponent<TweenScale>().PlayForward();
        }
    }

    void OnTriggerExit(Collider obj)
    {
        if (obj.tag == "Vehicle")
        {
            Door.GetComponent<TweenScale>().PlayReverse();
        }
    }
}
