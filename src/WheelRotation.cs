/*
 * Spins this object about its X axis each frame by 500 times the first frame's delta time, unless
 * timeScale is exactly 0.000001.
 */
using UnityEngine;

public class WheelRotation : MonoBehaviour
{


    public float speed;

    void Start()
    {

        speed = Time.deltaTime;
    }

    void Update()
    {

        wheelrotate();

    }



    public void wheelrotate()
    {
        if (Time.timeScale != 0.000001f)
        {
            transform.Rotate(speed * 500, 0, 0);
        }

    }

}
