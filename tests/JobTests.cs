using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jobs of shared/jobs.md, on the scenes that the example builds, then the rules they rest on.</summary>
public class JobTests
{
    /// <summary>
    /// 3.1 seconds covers the splash's three-second wait plus the frames that load scene 1 and
    /// start its scripts.
    /// </summary>
    static LevelScene Level(int level)
    {
        Engine.Play(LevelScene.Splash, () => LevelScene.Build(level));
        Engine.Run(3.1f);
        return LevelScene.current;
    }

    /// <summary>
    /// Delivers the other object's collider as the physics would; the stop decides by that object's
    /// tag.
    /// </summary>
    static void Enter(GameObject stop, GameObject other) => stop.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());

    [Fact]
    public void SplashLoadsSceneOneAfterThreeSeconds()
    {
        // An empty level builder, since only the change of build index is checked.
        Engine.Play(LevelScene.Splash, () => { });
        // 145 frames of 0.02 s; the load must not yet have happened, and must have happened by 3.1
        // s.
        Engine.Run(2.9f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Engine.Run(0.2f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SplashStartsTheStartPanelAdOnAnObjectThatOutlivesTheLoad()
    {
        Engine.Play(LevelScene.Splash, () => LevelScene.Build(1));
        // Cleared after Play built the splash but before any frame ran, so only the call made by
        // the splash's first frame is recorded.
        AndroidJavaObject.activityCalls.Clear();
        Engine.Frame();
        Assert.Equal(new[] { "StartCha" }, AndroidJavaObject.activityCalls);
        Engine.Run(3.1f);
        Assert.Equal("AndroidObj", AdController.instance.gameObject.name);
        Assert.Contains(AdController.instance.gameObject, Engine.objects);
    }

    [Fact]
    public void AdButtonsCallTheActivityMethodsOfTheSameName()
    {
        // Starts no game of its own; it uses whatever AdController.instance the game that ran
        // before left behind.
        AdController ads = AdController.instance;
        AndroidJavaObject.activityCalls.Clear();
        ads.ChaPing();
        ads.OnPanelCha();
        ads.StartCha();
        ads.GameVideoSimple();
        ads.KeFu();
        ads.YinSi();
        Assert.Equal(new[] { "ChaPing", "OnPanelCha", "StartCha", "GameVideoSimple", "KeFu", "YinSi" }, AndroidJavaObject.activityCalls);
    }

    [Theory]
    [InlineData(1, new[] { "Start1" })]
    [InlineData(7, new string[0])]
    public void IntroPlaysStart1OnLevelsOneToSixAndShowsThePanelsAfterEightSeconds(int level, string[] clips)
    {
        LevelScene s = Level(level);
        // The intro camera starts hidden in the level, so the test shows it before playing the
        // intro; level 7 plays no clip at all.
        Assert.False(s.animCameraObject.activeSelf);
        s.animCameraObject.SetActive(true);
        s.intro.khaali();
        Assert.Equal(clips, s.intro.AnimCamera.played);
        // 7.9 and then 0.2 seconds bracket the 8-second mark at which the panels swap.
        Engine.Run(7.9f);
        Assert.False(s.gamePanel.activeSelf);
        Engine.Run(0.2f);
        Assert.False(s.animCameraObject.activeSelf);
        Assert.False(s.civiliansStart1.activeSelf);
        Assert.True(s.startPanel.activeSelf && s.gamePanel.activeSelf);
    }

    [Fact]
    public void BusAtAStopBoardsPassengersThenMovesTheRouteOnAndShowsTheParkPanel()
    {
        LevelScene s = Level(1);
        Rigidbody body = s.bus.GetComponent<Rigidbody>();
        RCC_CarControllerV3 driving = s.bus.GetComponent<RCC_CarControllerV3>();
        GameObject waiting = s.standPasengers[0].transform.GetChild(0).gameObject;
        Assert.True(waiting.activeSelf);
        Enter(s.stops[0], s.bus);
        Assert.True(body.isKinematic);
        Assert.True(waiting.GetComponent<Animation>().enabled && waiting.GetComponent<Passengers>().enabled);
        Assert.True(s.animCameraObject.activeSelf && s.animcameras[0].activeSelf && s.civiliansDrops[0].activeSelf);
        Assert.Equal("Drop1", s.intro.AnimCamera.played.Last());
        Assert.False(driving.enabled || s.gamePanel.activeSelf);
        // From the trigger on: at 6 s the waiting passengers and this stop hide and the next stop
        // shows; at 7 s the fade is on and the bus is still held; at 8 s the bus is free; at 9 s
        // the park panel and game panel show; by 13 s the fade is gone.
        Engine.Run(5.9f);
        Assert.True(s.standPasengers[0].activeSelf);
        Engine.Run(0.2f);
        Assert.False(s.standPasengers[0].activeSelf || s.stops[0].activeSelf);
        Assert.True(s.stops[1].activeSelf);
        Engine.Run(1f);
        Assert.True(s.fadeCameras[0].activeSelf && body.isKinematic);
        Engine.Run(1f);
        Assert.False(body.isKinematic || s.parkPanels[0].activeSelf);
        Engine.Run(1f);
        Assert.True(s.parkPanels[0].activeSelf && s.gamePanel.activeSelf);
        Assert.False(s.animCameraObject.activeSelf || s.civiliansDrops[0].activeSelf || driving.enabled);
        Engine.Run(4f);
        Assert.False(s.fadeCameras[0].activeSelf);
        // OK turns driving back on, which had stayed off since the trigger.
        s.stops[0].SendMessage("okbtn");
        Assert.True(driving.enabled);
        Assert.False(s.parkPanels[0].activeSelf);
    }

    [Fact]
    public void SomethingWithoutThePlayerTagAtAStopChangesNothing()
    {
        LevelScene s = Level(1);
        // The traffic car carries the tag car1, not Player.
        Enter(s.stops[0], s.car);
        Engine.Run(10f);
        Assert.False(s.bus.GetComponent<Rigidbody>().isKinematic || s.parkPanels[0].activeSelf || s.civiliansDrops[0].activeSelf);
        Assert.True(s.stops[0].activeSelf && s.bus.GetComponent<RCC_CarControllerV3>().enabled);
        Assert.Empty(s.intro.AnimCamera.played);
    }

    /// <summary>
    /// The stop argument is a zero-based index, so these rows cover stops 2 to 4, each with its own
    /// clip and park time.
    /// </summary>
    [Theory]
    [InlineData(1, 2, "Drop3", 9f)]
    [InlineData(2, 4, "Drop2", 8f)]
    [InlineData(3, 8, "Drop1", 8f)]
    public void EachStopClassShowsItsLevelsPassengersPlaysItsOwnClipAndParksAtItsOwnTime(int stop, int level, string clip, float parkPanelAt)
    {
        LevelScene s = Level(level);
        // A stop after the first is hidden in the level; showing it and running a frame lets its
        // Start show the group for this level, child level - 1.
        s.stops[stop].SetActive(true);
        Engine.Frame();
        Assert.True(s.standPasengers[stop].transform.GetChild(level - 1).gameObject.activeSelf);
        Enter(s.stops[stop], s.bus);
        Assert.Equal(clip, s.intro.AnimCamera.played.Single());
        Engine.Run(parkPanelAt - 0.1f);
        Assert.False(s.parkPanels[stop].activeSelf);
        Engine.Run(0.2f);
        Assert.True(s.parkPanels[stop].activeSelf);
    }

    [Fact]
    public void ALevelOutsideOneToTenShowsNoPassengersAndNeverTimesOut()
    {
        LevelScene s = Level(11);
        Assert.Empty(GameObject.FindGameObjectsWithTag("station1"));
        // 2000 frames of 0.5 s, far past any limit the other tests reach.
        Engine.Run(1000f, 0.5f);
        Assert.False(s.levelFail.activeSelf);
        Assert.Equal(0f, s.timer.minutes);
    }

    [Fact]
    public void TimerShowsTheSecondsAndFailsTheLevelAtItsLimit()
    {
        LevelScene s = Level(6);
        // Level 6 has not failed at 316 seconds but has by 320, and each failure raises minutes by
        // one.
        Engine.Run(316f, 0.5f);
        Assert.Equal(s.timer.time.ToString(), s.timer.timer.text);
        Assert.False(s.levelFail.activeSelf || s.timeChaoshi.activeSelf);
        Engine.Run(4f, 0.5f);
        Assert.True(s.levelFail.activeSelf && s.timeChaoshi.activeSelf);
        Assert.Equal(1f, s.timer.minutes);
    }

    [Fact]
    public void TimerKeepsTheOvershootAndFailsAgainAtTheNextLimit()
    {
        LevelScene s = Level(1);
        // The timer has already counted Level's 3.1 seconds. After 300 more it is back at that
        // same value within 2 decimals, so the time past the limit is kept rather than dropped.
        float start = s.timer.time;
        Engine.Run(300f, 0.5f);
        Assert.Equal(1f, s.timer.minutes);
        Assert.Equal(start, s.timer.time, 2);
        Engine.Run(300f, 0.5f);
        Assert.Equal(2f, s.timer.minutes);
    }

    [Theory]
    [InlineData("car1", true)]
    [InlineData("Untagged", false)]
    public void TrafficCarStopsInTheZoneUntilItLeaves(string tag, bool held)
    {
        LevelScene s = Level(1);
        s.car.tag = tag;
        Collider car = s.car.GetComponent<Collider>();
        Vector3 before = s.car.transform.position;
        // With the tag car1, one frame after OnTriggerStay the car keeps its z and its wheels are
        // off; an untagged car moves on. After OnTriggerExit the car moves again, by 0.1 units in
        // one 0.02-second frame.
        s.zone.SendMessage("OnTriggerStay", car);
        Engine.Frame();
        Assert.Equal(held, s.car.transform.position.z == before.z);
        Assert.All(s.car.GetComponentsInChildren<WheelRotation>(), w => Assert.Equal(held, !w.enabled));
        s.zone.SendMessage("OnTriggerExit", car);
        Engine.Frame();
        Assert.NotEqual(before.z, s.car.transform.position.z);
        Assert.All(s.car.GetComponentsInChildren<WheelRotation>(), w => Assert.True(w.enabled));
    }

    [Fact]
    public void WheelsTurnByTheFirstDeltaTimeUnlessTimeIsAlmostStopped()
    {
        LevelScene s = Level(1);
        Transform wheel = s.car.transform.GetChild(0);
        float angle = wheel.eulerAngles.x;
        // A single 0.5-second frame turns the wheel by 10 degrees. After the time scale is made
        // tiny, the next frame adds nothing. Play resets the time scale, so later tests are not
        // affected.
        Engine.Frame(0.5f);
        Assert.Equal(angle + 10f, wheel.eulerAngles.x, 3);
        Time.timeScale = 0.000001f;
        Engine.Frame();
        Assert.Equal(angle + 10f, wheel.eulerAngles.x, 3);
    }

    [Fact]
    public void CameraClosesAnEighthOfTheGapToTheBusEachFrame()
    {
        LevelScene s = Level(1);
        // With the offset of -10 along z, the camera aims for z = 70. From z = c, one frame brings
        // it to c + (70 - c) / 8.
        s.bus.transform.position = new Vector3(0f, 0f, 80f);
        Vector3 before = s.busCamera.transform.position;
        Engine.Frame();
        Assert.Equal(before.z + (70f - before.z) * 0.125f, s.busCamera.transform.position.z, 3);
    }

    [Fact]
    public void ReleasingRReloadsTheActiveScene()
    {
        LevelScene s = Level(1);
        Engine.Run(5f);
        Engine.ReleaseKey(KeyCode.R);
        // A single frame suffices, because the key is seen in Update and the load runs at the end
        // of that same frame; the old bus is then gone from the engine's objects.
        Engine.Frame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.NotSame(s, LevelScene.current);
        Assert.DoesNotContain(s.bus, Engine.objects);
    }

    [Fact]
    public void BrakeZoneGizmosAreTranslucentRedCubesInEachZonesMatrix()
    {
        Level(1);
        // Finds the one container among all objects of the scene.
        RCC_AIBrakeZonesContainer container = Engine.objects.Select(o => o.GetComponent<RCC_AIBrakeZonesContainer>()).Single(c => c != null);
        Engine.DrawGizmos();
        // One cube per zone, in the zone's own matrix: translucent red with alpha 0.25, centred on
        // the origin, sized like the zone's box collider, and in the container's list order.
        Assert.Equal(container.brakeZones.Select(z => (z.localToWorldMatrix, new Color(1f, 0f, 0f, 0.25f), Vector3.zero, z.GetComponent<BoxCollider>().size)),
            Gizmos.drawn);
    }
}
