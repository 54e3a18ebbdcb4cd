/*
 * Scrolls the camera horizontally between outerLeft and outerRight while the primary mouse button
 * or a touch is held.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class cameraScroll : MonoBehaviour
{

    /// <summary>
    /// Screen-space point where the current press began; each frame's move is measured from it.
    /// </summary>
    private Vector3 dragOrigin;

    public float dragSpeed = 2;
    public bool cameraDragging = true;

    public float outerLeft = 6f;
    public float outerRight;

    void Update()
    {
        Vector2 touchPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

        // Example: on a 1000-pixel-wide screen the edge strips are x < 200 and x > 800, and a
        // pointer in either one turns dragging on.
        float leftBound = Screen.width * 0.2f;
        float rightBound = Screen.width - (Screen.width * 0.2f);


        if (touchPos.x > rightBound)
        {
            cameraDragging = true;
        }
        else if (touchPos.x < leftBound)
        {
            cameraDragging = true;
        }

        if (cameraDragging)
        {
            if (Input.GetMouseButtonDown(0))
            {
                dragOrigin = Input.mousePosition;
                return;
            }

            if (!Input.GetMouseButton(0)) return;

            // The offset from the press point is converted to viewport units and applied every
            // frame. The camera keeps moving while the pointer is held away from where it was
            // pressed: a 100-pixel drag on that screen gives 0.1, and times dragSpeed 2 that is
            // 0.2 world units per frame.
            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
            Vector3 move = new Vector3(pos.x * dragSpeed, 0, 0);

            // The camera moves right only while left of outerRight, and left only while right of
            // outerLeft.
            if (move.x > 0)
            {
                if (transform.position.x < outerRight)
                    transform.Translate(move, Space.World);
            }
            else
            {
                if (transform.position.x > outerLeft)
                    transform.Translate(move, Space.World);
            }
            // A step may go past a bound: the camera stops at it.
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, outerLeft, outerRight), transform.position.y, transform.position.z);
        }
    }
}
