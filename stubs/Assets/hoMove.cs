// A small stand-in for the asset store's waypoint mover, which can't be had here: no waypoints, it moves its object
// each frame by the velocity that the scene sets, until paused.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    /// <summary>Units a second.</summary>
    public Vector3 velocity;
    bool paused;

    public void Pause()
    {
        paused = true;
    }

    public void Resume()
    {
        paused = false;
    }

    void Update()
    {
        if (!paused)
            transform.position += velocity * Time.deltaTime;
    }
}
