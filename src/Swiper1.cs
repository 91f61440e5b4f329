/*
 * Turns cam from touch drags: sideways drags add to yaw with no limit, vertical drags add to roll
 * kept within -20 to 20 degrees, and pitch is reset to 0 on each move.
 */
using UnityEngine;

public class Swiper1 : MonoBehaviour
{
    Touch initTouch = new Touch();
    float rotz;
    float roty;
    public float rotSpeed = 0.5f;
    Vector3 originRot;
    public float dir = -1;
    public GameObject cam;

    void Start()
    {
        originRot = cam.transform.eulerAngles;
        rotz = originRot.z;
        roty = originRot.y;
        // eulerAngles reads a small negative tilt as near 360; back to -180..180 before the clamp.
        if (rotz > 180)
        {
            rotz -= 360;
        }
    }

    void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                initTouch = touch;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                // Measured against the Began position, so the turn speed grows with distance from
                // it and continues while the finger rests. With deltaX 50, deltaTime 0.02,
                // rotSpeed 0.5 and dir -1, yaw changes by -0.5 degrees per frame.
                float deltaX = initTouch.position.x - touch.position.x;
                float deltaY = initTouch.position.y - touch.position.y;
                rotz -= (deltaY * Time.deltaTime) * rotSpeed * dir;
                roty += (deltaX * Time.deltaTime) * rotSpeed * dir;
                rotz = Mathf.Clamp(rotz, -20, 20);
                cam.transform.eulerAngles = new Vector3(0, roty, rotz);
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                initTouch = new Touch();
            }
        }
    }
}
