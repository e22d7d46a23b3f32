/*
 * Each physics step casts two downward rays from just above this object and publishes the results
 * as two flags. IsTouchingGround is set when anything is hit, and IsOnRamp when the nearest hit is
 * tagged RampObstacle. Other scripts read these flags instead of casting their own rays.
 */
using UnityEngine;

public class GroundSensor : MonoBehaviour {

    public bool IsTouchingGround;
    public bool IsOnRamp;
    public string RampObstacleTag = "RampObstacle";

    void FixedUpdate()
    {
        CheckGroundTouch();
        CheckRampTouch();
    }

    bool CheckGroundTouch()
    {
        Vector3 direction = Vector3.down;
        Ray ray = new Ray(transform.position, direction);
        // The origin is raised 0.2 and the ray is 1.0 long, so it covers surfaces from 0.2 above
        // this object's position down to 0.8 below it.
        ray.origin += new Vector3(0.0f, 0.2f, 0.0f);
        float distance = 1.0f;

        if (Physics.Raycast(ray, distance))
        {
            IsTouchingGround = true;
        }
        else
        {
            IsTouchingGround = false;
        }

        return IsTouchingGround;
    }

    bool CheckRampTouch()
    {
        Vector3 direction = Vector3.down;
        Ray ray = new Ray(transform.position, direction);
        ray.origin += new Vector3(0.0f, 0.2f, 0.0f);
        float distance = 1.0f;

        RaycastHit raycastHit;
        // Only the nearest hit is checked for the ramp tag, so a ramp lying under some other
        // collider is not reported.
        if (Physics.Raycast(ray, out raycastHit, distance))
        {
            string tag = raycastHit.collider.gameObject.tag;
            if (tag == RampObstacleTag)
            {
                IsOnRamp = true;
            }
            else
            {
                IsOnRamp = false;
            }
        }
        else
        {
            IsOnRamp = false;
        }

        return IsOnRamp;
    }
}
