/*
 * Moves this object up and down with a held mouse drag. Update tracks the pointer's y, and each
 * time the pointer has moved more than 5 pixels from the last recorded y it calls Up or Down,
 * which step localPosition.y by 10 within -128..128. A 2D collision with a "Ball"-tagged object
 * sets AIbar.isMove.
 */
using UnityEngine;

public class DragScript : MonoBehaviour {

    Vector3 dragPosition;
    Transform temp;
    float currentY;
    float previousY;
    float diff;
    float yPos;
    // Use this for initialization
    void Start()
    {
        dragPosition = transform.position;
    }

    public void Draging()
    {
        if (Input.mousePosition.y < 373)
        {
            if (Input.mousePosition.y > 99)
            {
                dragPosition = new Vector3(transform.position.x, Input.mousePosition.y, 0);
            }
        }
    }


    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            previousY = Input.mousePosition.y;
            currentY = previousY;
        }
        if (Input.GetMouseButton(0))
        {
            currentY = Input.mousePosition.y;
            diff = Mathf.Abs(currentY - previousY);

            // Example: previousY 100 and currentY 107 give diff 7, so Up runs and 107 becomes the
            // new reference.
            if (currentY > previousY && diff>5)
            {
                previousY = Input.mousePosition.y;
                Up();
            }

            else if (currentY < previousY && diff>5)
            {
                previousY = Input.mousePosition.y;
                Down();
            }
        }
    }

    void Up()
    {

        // From y 125 the step gives 135, which the clamp holds at 128.
        yPos = transform.localPosition.y + 10;

        transform.localPosition = new Vector2(transform.localPosition.x, Mathf.Clamp(yPos,-128,128));
    }

    void Down()
    {

        yPos = transform.localPosition.y - 10;
        transform.localPosition = new Vector2(transform.localPosition.x, Mathf.Clamp(yPos, -128, 128));
    }

    void OnCollisionEnter2D(Collision2D obj)
    {
        print("Player hit");
        if (obj.gameObject.tag == "Ball")
        {
            AIbar.isMove = true;
        }
    }
}
