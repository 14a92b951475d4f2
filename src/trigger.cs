/*
 * While an object tagged car1 stays inside this trigger, its hoMove is paused and the
 * WheelRotation components on it and its children are disabled; leaving resumes both.
 */
using UnityEngine;

public class trigger : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }


    /// <summary>
    /// Runs every physics step while they overlap, so pausing and disabling repeat each step.
    /// </summary>
    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "car1")
        {
            other.gameObject.GetComponent<hoMove>().Pause();

            WheelRotation[] wheels = other.GetComponentsInChildren<WheelRotation>();
            foreach (WheelRotation wheel in wheels)
            {
                wheel.enabled = false;
            }

        }
    }
    void OnTriggerExit(Collider other)
    {


        if (other.gameObject.tag == "car1")
        {
            Debug.Log("exit");
            other.GetComponent<hoMove>().Resume();
            // Disabled components are still returned, so the wheels switched off inside the
            // trigger are found again here.
            WheelRotation[] wheels = other.GetComponentsInChildren<WheelRotation>();
            foreach (WheelRotation wheel in wheels)
            {
                wheel.enabled = true;
            }
        }


    }

}
