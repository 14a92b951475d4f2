// The host's part, which Unity plays in the game: LevelScene builds the two scenes the way their scene files would,
// and Program runs frames and does what the player, the buttons and the physics would do, printing after each step
// ("> ...") what the player would see. Start: dotnet run --project example -- LEVEL
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>The scenes of the build settings: 0 the splash, 1 a level, whose objects stay reachable here.</summary>
public class LevelScene
{
    /// <summary>
    /// Points at the scene that Build made last; Program and the tests read the level's objects
    /// through it, and a reload of scene 1 replaces it with a new instance.
    /// </summary>
    public static LevelScene current;
    /// <summary>
    /// Each field keeps a handle on an object that Build also hands to a script, so the host can
    /// check what that script shows or hides.
    /// </summary>
    public GameObject bus, busCamera, animCameraObject, startPanel, civiliansStart1, gamePanel, levelFail, timeChaoshi, car, zone;
    /// <summary>
    /// Index i belongs to stop i + 1: its waiting passengers, fade camera, park panel, drop
    /// civilians and stop camera.
    /// </summary>
    public GameObject[] stops = new GameObject[4], standPasengers = new GameObject[4], fadeCameras = new GameObject[4],
        parkPanels = new GameObject[4], civiliansDrops = new GameObject[4], animcameras = new GameObject[4];
    public AnimationsControls intro;
    public time_script timer;

    /// <summary>
    /// Builder for build index 0. It only adds the splash's two behaviours; they run from the first
    /// frame that Engine.Frame gives them.
    /// </summary>
    public static void Splash()
    {
        GameObject splash = new GameObject("splash");
        splash.AddComponent<AAA>();
        splash.AddComponent<chaping>();
    }

    /// <summary>
    /// Builder for build index 1. All objects go into Engine.objects on creation, and their Awake
    /// and Start wait for the next frame.
    /// </summary>
    public static void Build(int level)
    {
        LevelScene s = current = new LevelScene();
        // The chosen level lives only here, so every script that reads LevelSelectionDemo.instance
        // sees the number passed from the command line.
        Make("level selection").AddComponent<LevelSelectionDemo>().currentLevel = level;

        s.intro = Make("intro").AddComponent<AnimationsControls>();
        s.intro.AnimCameraObject = s.animCameraObject = Make("intro camera");
        s.intro.AnimCamera = s.animCameraObject.AddComponent<Animator>();
        s.intro.StartPanel = s.startPanel = Make("start panel", active: false);
        s.intro.CiviliansStart1 = s.civiliansStart1 = Make("civilians at the start");
        s.intro.game_panel = s.gamePanel = Make("game panel", active: false);

        s.bus = Make("bus");
        // The stops are sent the bus's collider in OnTriggerEnter, and the tests show they react
        // to this tag only; the traffic car is not tagged Player, so a stop ignores it.
        s.bus.tag = "Player";
        s.bus.AddComponent<Rigidbody>();
        s.bus.AddComponent<BoxCollider>();
        s.bus.AddComponent<RCC_CarControllerV3>();
        s.busCamera = Make("bus camera");
        camerafollowobject follow = s.busCamera.AddComponent<camerafollowobject>();
        follow.TargetObject = s.bus.transform;
        follow.offset = new Vector3(0f, 4f, -10f);

        for (int i = 0; i < 4; i++)
        {
            // Only stop 1 starts shown, and the stops lie 50 units apart along z: stop 1 at 50,
            // stop 4 at 200.
            s.stops[i] = Make("stop " + (i + 1), active: i == 0);
            s.stops[i].transform.position = new Vector3(0f, 0f, 50f * (i + 1));
            s.stops[i].AddComponent<BoxCollider>();
            s.standPasengers[i] = Make("waiting passengers", s.stops[i].transform);
            // Ten hidden groups per stop, one per level, in child order: the group for level n is
            // child n - 1. The tests expect the stop to show that one, so a level outside 1 to 10
            // shows none.
            for (int n = 1; n <= 10; n++)
            {
                GameObject group = Make("passengers of level " + n, s.standPasengers[i].transform, false);
                group.tag = "station1";
                group.AddComponent<Animation>().enabled = false;
                group.AddComponent<Passengers>().enabled = false;
            }
            s.fadeCameras[i] = Make("fade camera", active: false);
            s.parkPanels[i] = Make("park panel", active: false);
            s.civiliansDrops[i] = Make("civilians at the drop", active: false);
            s.animcameras[i] = Make("stop camera", active: false);
        }
        GameObject end = Make("route end", active: false);
        // The four stops use four different classes, so they are held as plain Components and
        // filled by reflection below.
        Component[] stops = { s.stops[0].AddComponent<pickupPoints>(), s.stops[1].AddComponent<pickupPoints1>(),
            s.stops[2].AddComponent<pickupPoints2>(), s.stops[3].AddComponent<pickupPoints3>() };
        for (int i = 0; i < 4; i++)
        {
            // The four stop classes share these serialized fields; they are set by name, as a scene file sets them.
            object[] values = { s.standPasengers[i], s.fadeCameras[i], s.stops[i], i < 3 ? s.stops[i + 1] : end, s.parkPanels[i], s.bus,
                s.civiliansDrops[i], s.gamePanel, s.animcameras[i] };
            string[] fields = { "StandPasengers", "fadecamera", "currentpoint", "nextpoint", "parkpanel", "player", "CiviliansDrop1", "game_panel", "Animcamera" };
            for (int f = 0; f < fields.Length; f++) stops[i].GetType().GetField(fields[f]).SetValue(stops[i], values[f]);
        }

        s.timer = Make("timer").AddComponent<time_script>();
        s.timer.timer = Make("timer text").AddComponent<Text>();
        s.timer.level_fail = s.levelFail = Make("level failed", active: false);
        s.timer.time_chaoshi = s.timeChaoshi = Make("time up");

        s.car = Make("traffic car");
        s.car.tag = "car1";
        s.car.transform.position = new Vector3(10f, 0f, 0f);
        s.car.AddComponent<BoxCollider>();
        // 5 units a second along z; at 0.02 s a frame that is 0.1 units a frame.
        s.car.AddComponent<hoMove>().velocity = new Vector3(0f, 0f, 5f);
        // Four child wheels; the host and the tests read the first one through GetChild(0).
        for (int w = 0; w < 4; w++) Make("wheel", s.car.transform).AddComponent<WheelRotation>();
        s.zone = Make("stop zone");
        s.zone.AddComponent<BoxCollider>();
        s.zone.AddComponent<trigger>();

        Make("reset").AddComponent<RCCResetScene>();
        RCC_AIBrakeZonesContainer container = Make("brake zones").AddComponent<RCC_AIBrakeZonesContainer>();
        for (int z = 0; z < 2; z++)
        {
            GameObject zone = Make("brake zone", container.transform);
            // Zone z sits at 80 + 100 * z along z, which gives 80 and 180; the second is also
            // turned 90 degrees about y, so the two gizmo matrices differ in both position and
            // rotation.
            zone.transform.position = new Vector3(0f, 0f, 80f + 100f * z);
            zone.transform.eulerAngles = new Vector3(0f, 90f * z, 0f);
            zone.AddComponent<BoxCollider>().size = new Vector3(8f, 2f, 20f);
            zone.AddComponent<RCC_AIBrakeZone>();
            container.brakeZones.Add(zone.transform);
        }
    }

    /// <summary>
    /// The parent is set before SetActive. A child under a hidden parent stays hidden in
    /// activeInHierarchy even when it is itself active.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent;
        o.SetActive(active);
        return o;
    }
}

static class Program
{
    static void Show(string seen) => Console.WriteLine("> " + seen);
    /// <summary>
    /// Reads activeInHierarchy rather than activeSelf, so an object under a hidden parent is
    /// reported as hidden.
    /// </summary>
    static string On(GameObject o) => o.activeInHierarchy ? "shown" : "hidden";

    static void Main(string[] args)
    {
        // Level 1 when no argument is given; a non-numeric argument makes int.Parse throw before
        // anything runs.
        int level = args.Length > 0 ? int.Parse(args[0]) : 1;
        // Build indices follow the argument order: the splash is 0 and the level is 1.
        Engine.Play(LevelScene.Splash, () => LevelScene.Build(level));
        while (SceneManager.GetActiveScene().buildIndex == 0) Engine.Frame();
        Show($"splash over at {Time.time:F2} s: scene {SceneManager.GetActiveScene().buildIndex}, the level, is open");
        // The load happens at the end of a frame, so this extra frame is the one that runs Awake
        // and Start on the new level's objects before anything is read.
        Engine.Frame();
        LevelScene s = LevelScene.current;
        Animator clips = s.intro.AnimCamera;
        Show($"level {level}: {GameObject.FindGameObjectsWithTag("station1").Length} group of waiting passengers at stop 1, timer {s.timer.timer.text}");

        AdController ads = AdController.instance;
        foreach (Action button in new Action[] { ads.ChaPing, ads.OnPanelCha, ads.StartCha, ads.GameVideoSimple, ads.KeFu, ads.YinSi })
            button();
        Show($"activity called: {string.Join(", ", AndroidJavaObject.activityCalls)} (\"{ads.gameObject.name}\" {(Engine.objects.Contains(ads.gameObject) ? "kept" : "lost")} across the load)");

        s.intro.khaali();
        Show($"intro: clip {clips.played.LastOrDefault() ?? "none"}");
        // 400 frames of 0.02 s, long enough for the intro to finish after its 8 seconds.
        Engine.Run(8f);
        Show($"intro over: camera {On(s.animCameraObject)}, civilians {On(s.civiliansStart1)}, start panel {On(s.startPanel)}, game panel {On(s.gamePanel)}");

        Rigidbody body = s.bus.GetComponent<Rigidbody>();
        RCC_CarControllerV3 driving = s.bus.GetComponent<RCC_CarControllerV3>();
        string Bus() => $"bus {(body.isKinematic ? "held" : "free")}, driving {(driving.enabled ? "on" : "off")}";
        for (int i = 0; i < 4; i++)
        {
            // Teleports the bus onto the stop in place of driving there; the trigger is then sent
            // by hand.
            s.bus.transform.position = s.stops[i].transform.position;
            // Counting before the trigger lets the message below show only the clip that this stop
            // asked for.
            int before = clips.played.Count;
            s.stops[i].SendMessage("OnTriggerEnter", s.bus.GetComponent<Collider>());
            float entered = Time.time;
            int boarding = s.standPasengers[i].GetComponentsInChildren<Passengers>().Count(p => p.enabled);
            Show($"stop {i + 1}: {boarding} group of passengers boarding, {Bus()}, clip {clips.played.Skip(before).LastOrDefault() ?? "none"}, camera {On(s.animCameraObject)}, " +
                $"stop camera {On(s.animcameras[i])}, civilians {On(s.civiliansDrops[i])}, game panel {On(s.gamePanel)}");
            while (!s.parkPanels[i].activeSelf) Engine.Frame();
            Show($"stop {i + 1} after {Time.time - entered:F1} s: park panel shown, {Bus()}, waiting passengers {On(s.standPasengers[i])}, " +
                $"next stop {(i < 3 ? On(s.stops[i + 1]) : "none")}, fade {On(s.fadeCameras[i])}, camera {On(s.animCameraObject)}, game panel {On(s.gamePanel)}");
            // Stands in for the park panel's OK button.
            s.stops[i].SendMessage("okbtn");
            Show($"OK pressed: park panel {On(s.parkPanels[i])}, {Bus()}; camera at {s.busCamera.transform.position}, bus at {s.bus.transform.position}");
        }
        // Lets the fade of the last stop run out before its state is printed.
        Engine.Run(6f);
        Show($"fade of stop 4 {On(s.fadeCameras[3])}");

        Transform wheel = s.car.transform.GetChild(0);
        Collider car = s.car.GetComponent<Collider>();
        Vector3 from = s.car.transform.position;
        float angle = wheel.eulerAngles.x;
        // 50 frames at 5 units a second move the car 5 units along z.
        Engine.Run(1f);
        Show($"traffic car drove from {from} to {s.car.transform.position}, wheel turned {wheel.eulerAngles.x - angle:F0} degrees");
        // The physics would repeat OnTriggerStay every frame while the car is inside the zone, so
        // it is sent before each of the 50 frames.
        for (int f = 0; f < 50; f++)
        {
            s.zone.SendMessage("OnTriggerStay", car);
            Engine.Frame();
        }
        Show($"traffic car in the zone: held at {s.car.transform.position}, wheels {(wheel.GetComponent<WheelRotation>().enabled ? "on" : "off")}");
        s.zone.SendMessage("OnTriggerExit", car);
        angle = wheel.eulerAngles.x;
        Engine.Run(1f);
        Show($"traffic car left the zone: at {s.car.transform.position}, wheel turned {wheel.eulerAngles.x - angle:F0} degrees");

        Engine.DrawGizmos();
        foreach (var cube in Gizmos.drawn)
            Show($"gizmo cube at {cube.matrix.MultiplyPoint(cube.center)}, size {cube.size}, {cube.color}");

        // Subtracting the timer's seconds from the clock gives the moment it began counting. The
        // loop then stops when the level fails or after 461 seconds of timer time, whichever comes
        // first.
        float levelStart = Time.time - s.timer.time;
        while (!s.levelFail.activeSelf && Time.time - levelStart < 461f) Engine.Frame();
        Show($"after {Time.time - levelStart:F0} s: timer {s.timer.timer.text}, level failed {On(s.levelFail)}, time up {On(s.timeChaoshi)}");

        // The first frame sees the key and asks for the reload, which happens at that frame's end;
        // the second frame starts the new scene's scripts, so the timer text is fresh.
        Engine.ReleaseKey(KeyCode.R);
        Engine.Frame();
        Engine.Frame();
        Show($"R released: scene {SceneManager.GetActiveScene().buildIndex} loaded again, timer {LevelScene.current.timer.timer.text}, " +
            $"level failed {On(LevelScene.current.levelFail)}");
    }
}
