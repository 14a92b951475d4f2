using UnityEngine;

public class camerafollowobject : MonoBehaviour
{
    /// <summary>
    /// Fraction of the remaining gap closed each frame. Lerp clamps it to 0..1, where 1 snaps to
    /// the target and 0 never moves.
    /// </summary>
    public float smoothspeed = 0.125f;
    public Transform TargetObject;
    public Vector3 offset;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs in LateUpdate so the target has already moved this frame.
    /// </summary>
    private void LateUpdate()
    {
        Vector3 targetpos = TargetObject.position + offset;
        // At 0.125 and 8 units away, the step is 1 unit. The pace depends on frame rate.
        Vector3 smoothpos = Vector3.Lerp(transform.position, targetpos, smoothspeed);
        transform.position = smoothpos;
    }
}
