/*
 * Handles a passenger stop with the same flow as the other pickup point scripts. Start shows the
 * level's waiting group. When a Player enters the trigger, it freezes the car, starts the station1
 * passengers and plays a camera clip. Timers then swap to nextpoint, run a fade, release physics
 * and open the park panel at 9 seconds. Only its level-to-clip table differs, covering levels 1 to
 * 8, and okbtn must run to give control back to the driver.
 */
using UnityEngine;

public class pickupPoints1 : MonoBehaviour
{

    /// <summary>
    /// Parent of the per-level passenger groups; child n minus one belongs to level n, and the
    /// whole parent is hidden at the 6-second step.
    /// </summary>
    public GameObject StandPasengers;
    public GameObject fadecamera;
    public GameObject currentpoint;
    public GameObject nextpoint;
    public GameObject parkpanel;
    public GameObject player;
    public GameObject CiviliansDrop1;
    public GameObject game_panel;
    public GameObject Animcamera;

    void Start()
    {
        print(" current level = " + LevelSelectionDemo.instance.currentLevel);

        // Level n shows child n minus one, so level 2 shows child 1. Levels beyond 10 show none,
        // and having fewer children than the level number makes GetChild throw.
        if ((LevelSelectionDemo.instance.currentLevel == 1))
        {
            StandPasengers.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if ((LevelSelectionDemo.instance.currentLevel == 2))
        {
            StandPasengers.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if ((LevelSelectionDemo.instance.currentLevel == 3))
        {
            StandPasengers.transform.GetChild(2).gameObject.SetActive(true);
        }
        else if ((LevelSelectionDemo.instance.currentLevel == 4))
        {
            StandPasengers.transform.GetChild(3).gameObject.SetActive(true);
        }
        else if ((LevelSelectionDemo.instance.currentLevel == 5))
        {
            StandPasengers.transform.GetChild(4).gameObject.SetActive(true);
        }
        else if ((LevelSelectionDemo.instance.currentLevel == 6))
        {
            StandPasengers.transform.GetChild(5).gameObject.SetActive(true);
        }
        else if ((LevelSelectionDemo.instance.currentLevel == 7))
        {
            StandPasengers.transform.GetChild(6).gameObject.SetActive(true);
        }
        else if ((LevelSelectionDemo.instance.currentLevel == 8))
        {
            StandPasengers.transform.GetChild(7).gameObject.SetActive(true);
        }
        else if ((LevelSelectionDemo.instance.currentLevel == 9))
        {
            StandPasengers.transform.GetChild(8).gameObject.SetActive(true);
        }
        else if ((LevelSelectionDemo.instance.currentLevel == 10))
        {
            StandPasengers.transform.GetChild(9).gameObject.SetActive(true);
        }
    }



    void Update()
    {

    }

    /// <summary>
    /// Each entry by a collider tagged Player schedules a new set of timers, so a second entry runs
    /// the whole sequence again on top of the first.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // With entry at t=0, the next point appears at 6 s, the fade starts at 7 s, physics
            // return at 8 s, the park panel opens at 9 s and the fade ends at 13 s. All of these
            // use scaled time and look up the method by name.
            Invoke("showfadecam", 7f);
            Invoke("disablepasenger", 6f);
            Invoke("startplayer", 8f);
            // Freezing the Rigidbody of the object tagged Player keeps the car from drifting
            // during the clip; startplayer undoes it at 8 s.
            GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Rigidbody>().isKinematic = true;


            // Every active object tagged station1 must have both an Animation and a Passengers
            // component, or the loop throws on a null result.
            GameObject[] passengers = GameObject.FindGameObjectsWithTag("station1");
            foreach (GameObject passenger in passengers)
            {
                passenger.GetComponent<Animation>().enabled = true;
                passenger.GetComponent<Passengers>().enabled = true;
            }
            print("stand");

            Invoke("ParkPanelFunction", 9.0f);
            AnimationsControls.instance.AnimCameraObject.SetActive(true);
            // Only levels 1 to 3 switch Animcamera on before playing. Levels 4 to 8 play the clip
            // without touching Animcamera, so its active state is whatever it already was. Levels
            // 9 and 10 play no clip, but the shared camera object stays on until the park panel.
            if ((LevelSelectionDemo.instance.currentLevel == 1))
            {
                Animcamera.SetActive(true);
                AnimationsControls.instance.AnimCamera.Play("Start1");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 2))
            {
                Animcamera.SetActive(true);
                AnimationsControls.instance.AnimCamera.Play("Drop3");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 3))
            {
                Animcamera.SetActive(true);
                AnimationsControls.instance.AnimCamera.Play("Drop4_2");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 4))
            {
                AnimationsControls.instance.AnimCamera.Play("Drop4_2");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 5))
            {
                AnimationsControls.instance.AnimCamera.Play("Drop1");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 6))
            {
                AnimationsControls.instance.AnimCamera.Play("Drop3");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 7))
            {
                AnimationsControls.instance.AnimCamera.Play("Drop6");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 8))
            {
                AnimationsControls.instance.AnimCamera.Play("Park8_2");
            }
            // The controller stays off past the physics release at 8 s; only okbtn turns it back
            // on.
            player.GetComponent<RCC_CarControllerV3>().enabled = false;
            CiviliansDrop1.SetActive(true);
            game_panel.SetActive(false);
        }

    }
    /// <summary>
    /// At 9 s it closes the cutscene by hiding the shared camera and the civilians, and shows both
    /// the park panel and game_panel.
    /// </summary>
    public void ParkPanelFunction()
    {
        parkpanel.SetActive(true);
        AnimationsControls.instance.AnimCameraObject.SetActive(false);
        CiviliansDrop1.SetActive(false);
        game_panel.SetActive(true);

    }


    /// <summary>
    /// Returns control to the driver through the player field's car controller and hides the park
    /// panel.
    /// </summary>
    public void okbtn()
    {
        player.GetComponent<RCC_CarControllerV3>().enabled = true;
        parkpanel.SetActive(false);
    }
    /// <summary>
    /// Starts at 7 s and turns itself off 6 s later, at 13 s.
    /// </summary>
    public void showfadecam()
    {
        fadecamera.SetActive(true);
        Invoke("offfadecam", 6f);
    }
    public void offfadecam()
    {
        fadecamera.SetActive(false);
    }

    /// <summary>
    /// At 6 s it hides every passenger group at once and hands over from currentpoint to nextpoint.
    /// </summary>
    public void disablepasenger()
    {
        StandPasengers.SetActive(false);

        currentpoint.SetActive(false);
        nextpoint.SetActive(true);
    }
    /// <summary>
    /// Uses a fresh tag lookup, matching the object frozen on entry, rather than the player field.
    /// </summary>
    public void startplayer()
    {

        GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Rigidbody>().isKinematic = false;
    }
}
