/*
 * Moves the object to point2, waits there for waitTime seconds, then moves it back to point1, and
 * repeats this cycle.
 */
using UnityEngine;
public class MoveBetweenTwoPoints : MonoBehaviour
{
    public Transform point1;
    public Transform point2;
    public float moveSpeed = 1f;
    public float waitTime = 2f;

    private bool movingToPoint1 = false;
    /// <summary>
    /// This timer only counts while movingToPoint1 is true and resets on arrival at point1, so the
    /// wait happens at point2 only.
    /// </summary>
    private float timeSinceArrivedAtPoint2 = 0f;

    private void Update()
    {
        if (!movingToPoint1)
        {
            transform.position = Vector3.MoveTowards(transform.position, point2.position, moveSpeed * Time.deltaTime);
            // MoveTowards never overshoots and lands exactly on the target, so this equality check
            // succeeds.
            if (transform.position == point2.position)
            {
                movingToPoint1 = true;
            }
        }
        else
        {
            timeSinceArrivedAtPoint2 += Time.deltaTime;
            if (timeSinceArrivedAtPoint2 >= waitTime)
            {
                transform.position = Vector3.MoveTowards(transform.position, point1.position, moveSpeed * Time.deltaTime);
                if (transform.position == point1.position)
                {
                    movingToPoint1 = false;
                    timeSinceArrivedAtPoint2 = 0f;
                }
            }
        }
    }
}
