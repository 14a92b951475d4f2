/*
 * Plays a level's opening camera animation and, eight seconds later, switches to the start and
 * game panels. Awake sets the static instance so other scripts can call khaali, and Start hides
 * the animation camera object.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimationsControls : MonoBehaviour
{
    public static AnimationsControls instance;

    public Animator AnimCamera;

    public GameObject AnimCameraObject;
    public GameObject StartPanel;
    public GameObject CiviliansStart1;

    public GameObject game_panel;

    void Awake()
    {

        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        AnimCameraObject.SetActive(false);
    }

    public void StartAnimOff()
    {
        AnimCameraObject.SetActive(false);
        StartPanel.SetActive(true);
        CiviliansStart1.SetActive(false);
        game_panel.SetActive(true);
    }


    /// <summary>
    /// Levels 1 to 6 all play the same "Start1" state; any other level plays nothing but still
    /// schedules StartAnimOff.
    /// </summary>
    public void khaali()
    {

        if (LevelSelectionDemo.instance.currentLevel == 1)
        {
            AnimCamera.Play("Start1");
        }
        if (LevelSelectionDemo.instance.currentLevel == 2)
        {
            AnimCamera.Play("Start1");
        }
        if (LevelSelectionDemo.instance.currentLevel == 3)
        {
            AnimCamera.Play("Start1");
        }
        if (LevelSelectionDemo.instance.currentLevel == 4)
        {
            AnimCamera.Play("Start1");
        }
        if (LevelSelectionDemo.instance.currentLevel == 5)
        {
            AnimCamera.Play("Start1");
        }
        if (LevelSelectionDemo.instance.currentLevel == 6)
        {
            AnimCamera.Play("Start1");
        }

        // The delay lets the animation run before StartAnimOff hides the camera and the starting
        // civilians.
        Invoke("StartAnimOff", 8f);
    }
}
