/*
 * Handles a passenger stop with the same timed sequence as the other pickup point scripts. It
 * shows the level's waiting group at start, and on a Player entry it freezes the car, starts the
 * station1 passengers and cuts driver control. Later steps swap to nextpoint, run a fade, release
 * physics and open the park panel at 8 seconds. A camera clip plays only on level 8; on other
 * levels the shared camera object is still switched on and off around the sequence.
 */
using UnityEngine;

public class pickupPoints3 : MonoBehaviour
{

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

        // Level n reveals child n minus one; levels outside 1 to 10 reveal nothing, and too few
        // children make GetChild throw.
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
    /// A repeat entry by a collider tagged Player stacks another full set of timers on the first.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // With entry at t=0, the next point appears at 6 s, the fade starts at 7 s and ends at
            // 13 s, and physics and the park panel both return at 8 s. All steps are found by
            // method name.
            Invoke("showfadecam", 7f);
            Invoke("disablepasenger", 6f);
            Invoke("startplayer", 8f);
            // Freezes the Rigidbody of the object found by the Player tag until 8 s.
            GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Rigidbody>().isKinematic = true;


            // Each active object tagged station1 needs both components, or the loop throws.
            GameObject[] passengers = GameObject.FindGameObjectsWithTag("station1");
            foreach (GameObject passenger in passengers)
            {
                passenger.GetComponent<Animation>().enabled = true;
                passenger.GetComponent<Passengers>().enabled = true;
            }
            print("stand");

            Invoke("ParkPanelFunction", 8.0f);
            AnimationsControls.instance.AnimCameraObject.SetActive(true);

            // Only level 8 has a clip. On any other level nothing plays, but the shared camera
            // object switched on above stays on until the panel at 8 s.
            if ((LevelSelectionDemo.instance.currentLevel == 8))
            {
                Animcamera.SetActive(true);
                AnimationsControls.instance.AnimCamera.Play("Drop1");
            }

            // Stays off until okbtn; the physics release at 8 s does not restore driving.
            player.GetComponent<RCC_CarControllerV3>().enabled = false;
            CiviliansDrop1.SetActive(true);
            game_panel.SetActive(false);
        }

    }

    /// <summary>
    /// At 8 s it ends the cutscene state and shows the park panel with game_panel.
    /// </summary>
    public void ParkPanelFunction()
    {
        parkpanel.SetActive(true);
        AnimationsControls.instance.AnimCameraObject.SetActive(false);
        CiviliansDrop1.SetActive(false);
        game_panel.SetActive(true);

    }

    /// <summary>
    /// Gives driving back through the player field and hides the panel.
    /// </summary>
    public void okbtn()
    {
        player.GetComponent<RCC_CarControllerV3>().enabled = true;
        parkpanel.SetActive(false);
    }
    /// <summary>
    /// Runs at 7 s and turns itself off after 6 s.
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
    /// At 6 s it hides all passenger groups and moves the active point to nextpoint.
    /// </summary>
    public void disablepasenger()
    {
        StandPasengers.SetActive(false);

        currentpoint.SetActive(false);
        nextpoint.SetActive(true);
    }
    /// <summary>
    /// Releases the same object frozen on entry, found by tag rather than through the player field.
    /// </summary>
    public void startplayer()
    {

        GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Rigidbody>().isKinematic = false;
    }
}
