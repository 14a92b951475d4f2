/*
 * Runs one passenger stop. On level start it shows the waiting passenger group for the current
 * level. When the player's car enters the trigger, it freezes the car, starts the passengers and
 * plays a camera clip chosen by level. Timers then swap this stop for the next one, run a fade,
 * unfreeze the car and open the park panel. State lives in the scene objects wired into the public
 * fields and in the LevelSelectionDemo and AnimationsControls singletons. The car controller stays
 * off after the sequence until okbtn runs.
 */
using UnityEngine;

public class pickupPoints : MonoBehaviour
{

    /// <summary>
    /// Parent whose children are the per-level passenger groups, indexed by level minus one;
    /// disablepasenger hides the whole parent at once.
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
        // The child index is currentLevel minus one, so level 4 shows child 3. A level outside 1
        // to 10 leaves every group as the scene set it. StandPasengers needs at least as many
        // children as the level number, or GetChild throws.
        print(" current level = " + LevelSelectionDemo.instance.currentLevel);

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
	
	

	void Update () {

    }

    /// <summary>
    /// Fires for every collider that enters, but only one tagged Player starts the sequence. Each
    /// new entry schedules another full set of timers, because nothing guards or cancels earlier
    /// ones.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Timeline from entry, in scaled seconds: at 6 this stop is swapped for the next, at 7
            // a 6-second fade starts and ends at 13, at 8 car physics return, and at 9 the park
            // panel opens. Invoke finds each step by method name, so renaming a method silently
            // drops that step.
            Invoke("showfadecam", 7f);
            Invoke("disablepasenger", 6f);
            Invoke("startplayer", 8f);
            // Making the Rigidbody of the object tagged Player kinematic stops physics from moving
            // it while the clip plays; startplayer reverses this at 8 seconds.
            GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Rigidbody>().isKinematic = true;


            // Every active object tagged station1 gets its Animation and Passengers components
            // switched on. Each one must carry both, or GetComponent returns null and the loop
            // throws.
            GameObject[] passengers = GameObject.FindGameObjectsWithTag("station1");
            foreach (GameObject passenger in passengers)
            {
                passenger.GetComponent<Animation>().enabled = true;
                passenger.GetComponent<Passengers>().enabled = true;
            }
            print("stand");

            Invoke("ParkPanelFunction", 9.0f);
            // The shared camera object is switched on before a clip plays on it, and
            // ParkPanelFunction switches it off again.
            AnimationsControls.instance.AnimCameraObject.SetActive(true);

            // The level picks the camera clip. Levels 5 and 9 share drop5, and levels 7 and 10
            // share Pick7_1. Any other level plays nothing, while the shared camera object stays
            // on until the park panel appears.
            if ((LevelSelectionDemo.instance.currentLevel == 1))
            {
                Animcamera.SetActive(true);
                AnimationsControls.instance.AnimCamera.Play("Drop1");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 2))
            {
                Animcamera.SetActive(true);
                AnimationsControls.instance.AnimCamera.Play("Drop2");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 3))
            {
                Animcamera.SetActive(true);
                AnimationsControls.instance.AnimCamera.Play("Drop3");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 4))
            {
                Animcamera.SetActive(true);
                AnimationsControls.instance.AnimCamera.Play("Drop4_1");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 5))
            {
                Animcamera.SetActive(true);
                AnimationsControls.instance.AnimCamera.Play("drop5");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 6))
            {
                Animcamera.SetActive(true);
                AnimationsControls.instance.AnimCamera.Play("Drop6");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 7))
            {
                Animcamera.SetActive(true);
                AnimationsControls.instance.AnimCamera.Play("Pick7_1");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 8))
            {
                Animcamera.SetActive(true);
                AnimationsControls.instance.AnimCamera.Play("Drop4_2");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 9))
            {
                Animcamera.SetActive(true);
                AnimationsControls.instance.AnimCamera.Play("drop5");
            }
            else if ((LevelSelectionDemo.instance.currentLevel == 10))
            {
                Animcamera.SetActive(true);
                AnimationsControls.instance.AnimCamera.Play("Pick7_1");
            }
            // Driver input is cut here and restored only by okbtn, not by startplayer, so the car
            // stays still after physics resumes until the panel is dismissed.
            player.GetComponent<RCC_CarControllerV3>().enabled = false;
            CiviliansDrop1.SetActive(true);
            game_panel.SetActive(false);
        }

    }


    /// <summary>
    /// Runs 9 seconds after entry. It ends the cutscene by hiding the shared camera and
    /// CiviliansDrop1, and brings back game_panel alongside the park panel.
    /// </summary>
    public void ParkPanelFunction()
    {
        parkpanel.SetActive(true);
        AnimationsControls.instance.AnimCameraObject.SetActive(false);
        CiviliansDrop1.SetActive(false);
        game_panel.SetActive(true);

    }
    /// <summary>
    /// Runs after ParkPanelFunction has shown the panel. It re-enables the car controller on the
    /// object held in the player field, which may differ from the one found by tag.
    /// </summary>
    public void okbtn()
    {
        player.GetComponent<RCC_CarControllerV3>().enabled = true;
        parkpanel.SetActive(false);
    }

    /// <summary>
    /// Runs at 7 seconds and schedules its own end 6 seconds later, so the fade overlaps the
    /// physics release at 8 and the panel at 9.
    /// </summary>
    public void showfadecam()
	{
		fadecamera.SetActive (true);
		Invoke ("offfadecam", 6f);
	}
	public void offfadecam()
	{
		fadecamera.SetActive (false);
	}

	/// <summary>
	/// Runs at 6 seconds, one second before the fade starts, so the swap to nextpoint happens
	/// before the fade is on screen.
	/// </summary>
	public void disablepasenger()
	{
		StandPasengers.SetActive (false);

		currentpoint.SetActive (false);
		nextpoint.SetActive (true);
	}
    /// <summary>
    /// Looks up Player by tag again instead of using the player field, so the released Rigidbody is
    /// the same one frozen on entry.
    /// </summary>
    public void startplayer()
    {

        GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Rigidbody>().isKinematic = false;
    }
}
