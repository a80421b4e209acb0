/*
 * Makes this paddle follow the ball's height each frame while the static isMove flag holds; a
 * collision with a Ball-tagged object clears the flag for all instances.
 */
using UnityEngine;

public class AIbar : MonoBehaviour {
    public static bool isMove = true;
    private float startTime;
    private float journeyLength;
    public Transform ballpos;
    public float speed = 1f;


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(isMove)
        {
            speed = Random.Range(.02f,.08f);
            float distCovered = (Time.time - startTime) * speed;
            float fractionofJourney = distCovered / journeyLength;
            Vector3 target = new Vector3(transform.position.x,ballpos.position.y,transform.position.z);
            // speed is used as the Lerp fraction: at 0.05 with the ball 10 units away, the paddle
            // moves 0.5 units this frame.
            transform.position = Vector3.Lerp(transform.position, target , speed);
        }
	}
    void OnCollisionEnter2D(Collision2D obj)
    {
        print("Player hit");
        if(obj.gameObject.tag =="Ball")
        {
            isMove = false;
        }
    }
}
