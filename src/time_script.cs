/*
 * Counts elapsed seconds every frame, shows them in the timer text, and fails the level once a
 * per-level limit is reached. Update reads LevelSelectionDemo.instance.currentLevel each frame to
 * pick the limit, then activates level_fail and time_chaoshi.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;

public class time_script : MonoBehaviour
{
    public Text timer;
    public float time;
	/// <summary>
	/// Counts how many times a limit was reached, not clock minutes.
	/// </summary>
	public float minutes;

	public GameObject level_fail;
	public GameObject time_chaoshi;

	void Start ()
	{
		// Hidden at start so it appears only when a limit is hit.
		time_chaoshi.SetActive (false);
		
	}

    void Update()
    {
        time += Time.deltaTime;
        // Shows the raw float seconds, not formatted as minutes.
        timer.text = time.ToString();

        // Levels 1 to 5 share a 300 second limit; levels outside 1 to 10 match no branch and never
        // fail.
        if (LevelSelectionDemo.instance.currentLevel == 1 && time >= 300)
        {
            minutes += 1;
            // Subtracting keeps the overshoot, so 300.02 becomes 0.02 and counting continues,
            // firing again after another full limit.
            time -= 300;
            level_fail.SetActive(true);
            print("after60");
            time_chaoshi.SetActive(true);
        }

        if (LevelSelectionDemo.instance.currentLevel == 2 && time >= 300)
        {
            minutes += 1;
            time -= 300;
            level_fail.SetActive(true);
			time_chaoshi.SetActive(true);
            print("after60");
        }

        if (LevelSelectionDemo.instance.currentLevel == 3 && time >= 300)
        {
            minutes += 1;
            time -= 300;
			level_fail.SetActive(true);
			time_chaoshi.SetActive(true);
            print("after60");
        }

        if (LevelSelectionDemo.instance.currentLevel == 4 && time >= 300)
        {
            minutes += 1;
            time -= 300;
			level_fail.SetActive(true);
			time_chaoshi.SetActive(true);
            print("after60");
        }

        if (LevelSelectionDemo.instance.currentLevel == 5 && time >= 300)
        {
            minutes += 1;
            time -= 300;
			level_fail.SetActive(true);
			time_chaoshi.SetActive(true);
            print("after60");
        }
		// Later levels get longer limits: 320, 350, 400, 430 and 460 seconds for levels 6 to 10.
		if (LevelSelectionDemo.instance.currentLevel == 6 && time >= 320)
		{
			minutes += 1;
			time -= 320;
			level_fail.SetActive(true);
			time_chaoshi.SetActive(true);
			print("after60");
		}

		if (LevelSelectionDemo.instance.currentLevel == 7 && time >= 350)
		{
			minutes += 1;
			time -= 350;
			level_fail.SetActive(true);
			time_chaoshi.SetActive(true);
			print("after60");
		}

		if (LevelSelectionDemo.instance.currentLevel == 8 && time >= 400)
		{
			minutes += 1;
			time -= 400;
			level_fail.SetActive(true);
			time_chaoshi.SetActive(true);
			print("after60");
		}
		if (LevelSelectionDemo.instance.currentLevel == 9 && time >= 430)
		{
			minutes += 1;
			time -= 430;
			level_fail.SetActive(true);
			time_chaoshi.SetActive(true);
			print("after60");
		}
		if (LevelSelectionDemo.instance.currentLevel == 10 && time >= 460)
		{
			minutes += 1;
			time -= 460;
			level_fail.SetActive(true);
			time_chaoshi.SetActive(true);
			print("after60");
		}
    }
}
