/*
 * Pushes a 2D body in a random direction and picks a new one every one to two seconds while the
 * component runs. Start caches the ConstantForce2D on the same object and starts the loop
 * coroutine by name, so that component must be present and the method name must match the string.
 */
using System;
using UnityEngine;
using System.Collections;



public class CForce : MonoBehaviour
{

    ConstantForce2D c2d;

    /// <summary>
    /// Applied per axis, so diagonal picks push with speed on both axes, about 1.41 times speed in
    /// total.
    /// </summary>
    public float speed;


    // Use this for initialization
    void Start()
    {
        c2d = gameObject.GetComponent<ConstantForce2D>();
        StartCoroutine("AddForce");

    }

    IEnumerator AddForce()
    {
        // A zero-second wait yields once before the first direction is picked.
        yield return new WaitForSeconds(0);

        while (true)
        {
            // The integer Range excludes its upper bound, so temp runs from 1 to 16 and each of
            // the sixteen branches is equally likely. The final else catches 16.
            int temp = UnityEngine.Random.Range(1, 17);
            // Cases 1 to 8 set only the world-space force and clear the relative force. Cases 9 to
            // 16 repeat the same eight directions and also apply that vector in the body's local
            // space.
            if (temp == 1)
            {
                c2d.force = new Vector2(-speed, 0);
                c2d.relativeForce = new Vector2(0, 0);
            }
            else if (temp == 2)
            {
                c2d.force = new Vector2(speed, 0);
                c2d.relativeForce = new Vector2(0, 0);
            }
            else if (temp == 3)
            {
                c2d.force = new Vector2(0, -speed);
                c2d.relativeForce = new Vector2(0, 0);
            }
            else if (temp == 4)
            {
                c2d.force = new Vector2(0, speed);
                c2d.relativeForce = new Vector2(0, 0);
            }
            else if (temp == 5)
            {
                c2d.force = new Vector2(-speed, -speed);
                c2d.relativeForce = new Vector2(0, 0);
            }
            else if (temp == 6)
            {
                c2d.force = new Vector2(speed, speed);
                c2d.relativeForce = new Vector2(0, 0);
            }
            else if (temp == 7)
            {
                c2d.force = new Vector2(speed, -speed);
                c2d.relativeForce = new Vector2(0, 0);
            }
            else if (temp == 8)
            {
                c2d.force = new Vector2(-speed, speed);
                c2d.relativeForce = new Vector2(0, 0);
            }
            else if (temp == 9)
            {
                c2d.force = new Vector2(-speed, 0);
                c2d.relativeForce = new Vector2(-speed, 0);
            }
            else if (temp == 10)
            {
                c2d.force = new Vector2(speed, 0);
                c2d.relativeForce = new Vector2(speed, 0);
            }
            else if (temp == 11)
            {
                c2d.force = new Vector2(0, -speed);
                c2d.relativeForce = new Vector2(0, -speed);
            }
            else if (temp == 12)
            {
                c2d.force = new Vector2(0, speed);
                c2d.relativeForce = new Vector2(0, speed);
            }
            else if (temp == 13)
            {
                c2d.force = new Vector2(-speed, -speed);
                c2d.relativeForce = new Vector2(-speed, -speed);
            }
            else if (temp == 14)
            {
                c2d.force = new Vector2(speed, speed);
                c2d.relativeForce = new Vector2(speed, speed);
            }
            else if (temp == 15)
            {
                c2d.force = new Vector2(speed, -speed);
                c2d.relativeForce = new Vector2(speed, -speed);
            }
            else
            {
                c2d.force = new Vector2(-speed, speed);
                c2d.relativeForce = new Vector2(-speed, speed);
            }
            // The float overload includes both ends, so the next change comes after a random 1 to
            // 2 seconds.
            yield return new WaitForSeconds(UnityEngine.Random.Range(1f,2f));
        }
    }




}
