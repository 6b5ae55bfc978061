/*
 * Plays the numbered Level scenes, entered with a saved level and bus, and drives them with enter,
 * exit and hit trigger events, handler clicks and timed waits. Each test checks the shown panels
 * and counters, physics state such as kinematic flags and velocities, and the prefs for cash,
 * controls and unlocked levels. The Camera property reads the follow target and settings from the
 * main camera's controller.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    static VehicleCameraController Camera => O("MainCamera").GetComponent<VehicleCameraController>();

    [Fact]
    public void LevelTimerRunsOutIntoTheFailDialog()
    {
        Level();
        // The driving inputs stay hidden until the bus is boarded, and a start dialog shows
        // instead.
        Assert.False(Shown("LeftButton") || Shown("Steering"));
        Assert.True(Shown("dialoug"));
        Do("wait 1");
        Assert.Equal("1 : 59", Text("TimeText"));
        // The level 1 clock reads 1 : 59 after 1 s. After 120.1 s in all, the fail dialog shows,
        // the music gives way to the fail sound and time freezes. A completion click after that
        // pays nothing.
        Do("wait 119.1");
        Assert.True(Shown("GameFailDialog"));
        Assert.False(O("GPSound").GetComponent<AudioSource>().isPlaying);
        Assert.True(O("LevelFailsound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, Time.timeScale);
        Do("click ExitCarScript.Gamecomplete");
        Assert.Equal(0, Pref("UserCash"));
    }

    [Fact]
    public void PauseAndControls()
    {
        Level(3);
        Do("click PauseMenuScript.PauseButtonClicked");
        Assert.True(Shown("PauseDialog"));
        Assert.Equal(0, Time.timeScale);
        Do("click PauseMenuScript.ResumeButtonClicked");
        Assert.False(Shown("PauseDialog"));
        Assert.Equal(1, Time.timeScale);
        Do("click PauseMenuScript.SteeringOptionClicked");
        // Controls is stored as 1 for steering, 2 for buttons and 3 for tilt. Each choice swaps
        // the ticks and on-screen inputs, and tilt also sets the static istilt flag, which buttons
        // clears.
        Assert.Equal(1, Pref("Controls"));
        Assert.True(Shown("steeringTick") && Shown("Steering") && !Shown("buttonsTick") && !Shown("LeftButton"));
        Do("click PauseMenuScript.TiltOptionClicked");
        Assert.Equal(3, Pref("Controls"));
        Assert.True(Shown("TiltTick") && !Shown("steeringTick") && VehicleStandardInput.istilt);
        Do("click PauseMenuScript.ButtonsOptionClicked");
        Assert.Equal(2, Pref("Controls"));
        Assert.True(Shown("buttonsTick") && Shown("LeftButton") && Shown("RightButton") && !VehicleStandardInput.istilt);
        Do("click GameplayScript.pausebuttonclicked");
        Assert.True(Shown("PauseDialog"));
        Do("click PauseMenuScript.RestartButtonClicked");
        Assert.Equal("Level3", Engine.SceneName);
        Assert.False(Shown("PauseDialog"));
        Do("click PauseMenuScript.HomeButtonClicked");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Theory]
    [InlineData(1, false, true)]
    [InlineData(2, true, false)]
    [InlineData(3, false, false)]
    public void GameButtonsFollowControls(int controls, bool buttons, bool steering)
    {
        PlayerPrefs.SetInt("Controls", controls);
        // istilt is static, so it is cleared by hand to keep a value left by an earlier test from
        // passing the tilt check.
        VehicleStandardInput.istilt = false;
        Level();
        Assert.True(Shown(controls == 1 ? "steeringTick" : controls == 2 ? "buttonsTick" : "TiltTick"));
        // The chosen tick shows at once, but the on-screen inputs appear only after the player
        // boards.
        Do("enter player Bus1Door", "click PlayerSitInCar.EnterButtonClicked");
        Assert.Equal(buttons, Shown("LeftButton") && Shown("RightButton"));
        Assert.Equal(steering, Shown("Steering"));
        Assert.Equal(controls == 3, VehicleStandardInput.istilt);
    }

    [Fact]
    public void ObjectiveDialog()
    {
        Level();
        Assert.True(Shown("Skip") && GameplayScript.isGameStarted);
        Assert.False(Shown("ObjectiveDialog"));
        Do("click ObjectiveDialogScript.ShowObjectiveDialog");
        Assert.True(Shown("ObjectiveDialog"));
        Do("click ObjectiveDialogScript.OkButtonClicked");
        Assert.False(Shown("ObjectiveDialog"));
    }

    [Fact]
    public void NitroPushesTheDrivenBus()
    {
        Level(bus: 2);
        Do("click GameplayScript.NitroButtonClickedDown", "wait 0.5");
        // Holding nitro for 0.5 s speeds the bus forward. After release the speed stays unchanged
        // over the next 0.5 s, and the nitro sound stops.
        Assert.True(Body("Bus2").velocity.z > 1);
        Assert.True(O("nitrobuttonsound").GetComponent<AudioSource>().isPlaying);
        Do("click GameplayScript.NitroButtonClickedUp");
        float speed = Body("Bus2").velocity.z;
        Do("wait 0.5");
        Assert.Equal(speed, Body("Bus2").velocity.z);
        Assert.False(O("nitrobuttonsound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void GettingInAndOutOfTheBus()
    {
        Level(bus: 2);
        Do("enter player Bus2Door");
        // The enter button shows only while the player stands in the door trigger.
        Assert.True(Shown("enterCarButton"));
        Do("exit player Bus2Door");
        Assert.False(Shown("enterCarButton"));
        Do("click PlayerSitInCar.EnterButtonClicked");
        // Boarding points the camera at Bus2Com, shows the driving UI, hides the player and
        // joystick and makes the buses non-kinematic. Leaving puts the player at Bus2Exit, returns
        // the camera and makes the buses kinematic again.
        Assert.Equal(O("Bus2Com").transform, Camera.target);
        Assert.True(Shown("speedmeter") && Shown("LeftButton") && Shown("exitCarButton"));
        Assert.False(Shown("player") || Shown("joystick"));
        Assert.False(Body("Bus1").isKinematic || Body("Bus2").isKinematic);
        Do("click ExitCarScript.ExitCarClicked");
        Assert.Equal(O("Bus2Exit").transform.position, O("player").transform.position);
        Assert.Equal(O("playerCom").transform, Camera.target);
        Assert.True(Shown("player") && !Shown("exitCarButton"));
        Assert.True(Body("Bus1").isKinematic && Body("Bus4").isKinematic);
    }

    [Fact]
    public void ObjectivesCountOnceAndTheLastCompletes()
    {
        Level();
        // A repeated hit on the same box counts once, so 20 distinct boxes are needed. The last
        // one hides the driving buttons, and the 500 reward lands between 2.9 and 3.1 s later.
        Do("hit Bus1 Box1", "hit Bus1 Box1");
        Assert.Equal("1 /20", Text("boxCount"));
        for (int i = 2; i <= 19; i++) Do("hit Bus1 Box" + i);
        Assert.Equal("19 /20", Text("boxCount"));
        Do("click PlayerSitInCar.EnterButtonClicked", "hit Bus1 Box20");
        Assert.False(Shown("LeftButton"));
        Do("wait 2.9");
        Assert.Equal(0, Pref("UserCash"));
        Do("wait 0.2");
        Assert.Equal(500, Pref("UserCash"));
    }

    [Fact]
    public void BasketsBarriersAndWallsCount()
    {
        Level();
        // Baskets, barriers and kinematic barriers each count a repeated entry once. Barriers free
        // both their parts for physics, and the ring takes the bus's basketcheck material. The
        // wall and kinematic barrier events name the bus second.
        Do("enter Bus1 Basket1Ring", "enter Bus1 Basket1Ring");
        Assert.Equal("1 /3", Text("basketCount"));
        Assert.Same(O("Bus1").GetComponent<BasketScript>().basketcheck, O("Basket1Ring").GetComponent<MeshRenderer>().material);
        Do("enter Bus1 Barrier1", "enter Bus1 Barrier1");
        Assert.Equal("1 /10", Text("barriersCount"));
        Assert.False(Body("Barrier1A").isKinematic || Body("Barrier1B").isKinematic);
        Do("enter Wall Bus1");
        Assert.Equal("1 /2", Text("totalwallstext"));
        Do("enter KinameticBarrier Bus1", "enter KinameticBarrier Bus1");
        Assert.Equal("1 /10", Text("KinameticBarriersCount"));
        Assert.False(Body("KinameticBarrierA").isKinematic || Body("KinameticBarrierB").isKinematic);
    }

    [Fact]
    public void CheckpointsAddTimeAndMoveOn()
    {
        // currenttime is static and is reset first, so the sums start at zero: each gate adds 5,
        // giving 5 and then 10.
        TimeTrialScript.currenttime = 0;
        Level();
        Do("enter Bus1 Checkpoint1Gate");
        Assert.Equal(5, TimeTrialScript.currenttime);
        Assert.True(Shown("Checkpoint2") && !Shown("Checkpoint1"));
        // A passed checkpoint is detached from its parent and the next one is shown, so the
        // checkpoints parent keeps only what lies ahead.
        Assert.Null(O("Checkpoint1").transform.parent);
        Do("enter Bus1 Checkpoint2Gate");
        Assert.Equal(10, TimeTrialScript.currenttime);
        Assert.True(Shown("Checkpoint3") && !Shown("Checkpoint2"));
        // After the third gate, Finish is the only child left and is shown. The second run
        // detaches Finish first, so the last gate leaves the parent empty.
        Assert.DoesNotContain("Exception", Log("enter Bus1 Checkpoint3Gate"));
        Assert.True(Shown("Finish") && O("checkpoints").transform.childCount == 1);
        Level();
        O("Finish").transform.parent = null;
        Do("enter Bus1 Checkpoint1Gate", "enter Bus1 Checkpoint2Gate", "enter Bus1 Checkpoint3Gate");
        Assert.True(!Shown("Checkpoint3") && O("checkpoints").transform.childCount == 0);
    }

    [Fact]
    public void HotelParking()
    {
        Level();
        // The fill image appears while the bus waits in the zone and resets to 0 when the bus
        // leaves. A stay of between 0.9 and 1.1 s parks and freezes the bus, shows the exit button
        // and dialog and swaps the hotel path for the parking boy path.
        Do("enter HotelParking Bus1Door", "wait 0.5");
        Assert.True(O("parkingimage").GetComponent<Image>().enabled);
        Do("exit HotelParking Bus1Door");
        Assert.Equal(0, O("parkingimage").GetComponent<Image>().fillAmount);
        Do("enter HotelParking Bus1Door", "wait 0.9");
        Assert.False(Body("Bus1").isKinematic);
        Do("wait 0.2");
        Assert.True(Body("Bus1").isKinematic && Shown("exitCarButton") && Shown("hotelparkingobjectivedialouge"));
        Assert.True(Shown("parkingboypath") && !Shown("hotelparkingpath"));
        // Leaving the bus and the zone does not swap the paths back. The dialog's OK shows the
        // arrow and enables the parking boy's collider.
        Do("click ExitCarScript.ExitCarClicked", "exit HotelParking player");
        Assert.True(Shown("parkingboypath") && !Shown("hotelparkingpath"));
        Do("click HotelParkingScript.OKhotelparkingobjectivedialougeclicked");
        Assert.True(Shown("arrow") && O("ParkingBoy").GetComponent<BoxCollider>().enabled);
        Assert.False(Shown("hotelparkingobjectivedialouge"));
    }

    [Fact]
    public void FinalParkingCompletesOnce()
    {
        PlayerPrefs.SetInt("UserCash", 100);
        Level(2);
        // Final parking freezes and turns the bus, hides the path and stops velocity following.
        // The payout for level 2, 100 to 1100, and the complete dialog arrive between 6.9 and 16.9
        // s after entry.
        Do("enter FinalParking Bus1Door", "wait 0.5", "exit FinalParking player", "wait 0.6");
        Assert.True(Body("Bus1").isKinematic && !Shown("parking path"));
        Assert.False(Camera.smoothFollowSettings.followVelocity);
        Assert.True(O("Bus1Com").transform.eulerAngles.y > 0);
        Do("wait 5.8");
        Assert.Equal(100, Pref("UserCash"));
        Do("wait 10");
        Assert.Equal(1100, Pref("UserCash"));
        Assert.True(Shown("GameCompleteDialog"));
    }

    [Theory]
    [InlineData("Yes", 18)]
    [InlineData("No", 2)]
    public void TicketThenDance(string answer, int completesAfter)
    {
        Level();
        // Two entries into the ticket spot log joystick false only once, because splitting on it
        // gives two pieces.
        Assert.Equal(2, Log("enter Bus1 TicketSpot", "enter Bus1 TicketSpot").Split("joystick false").Length);
        Assert.True(Shown("challandialouge") && !Shown("MyJoystick"));
        Do("click ExitCarScript.OkButtonclicked");
        Assert.False(Shown("challandialouge") || Shown("parkingpath") || O("GPSound").GetComponent<AudioSource>().enabled);
        Assert.True(Shown("passengercharacter") && O("passengercharacter").GetComponent<Animator>().enabled);
        Do("wait 1.02");
        Assert.True(Shown("DanceDialog"));
        // The wait stops 0.1 s short of the completion delay, which is 18 s after Yes or 2 s after
        // No, and 0.2 s more brings the 500 payout. Only Yes shows the dance characters.
        Do("click ExitCarScript.DanceDialog" + answer + "ButtonClicked", "wait " + (completesAfter - 1), "wait 0.9");
        Assert.Equal(answer == "Yes", Shown("FakePoliceMan") && Shown("Harry") && !Shown("PlayerAnimator"));
        Assert.Equal(0, Pref("UserCash"));
        Do("wait 0.2");
        Assert.Equal(500, Pref("UserCash"));
    }

    [Fact]
    public void LevelCompletePaysOnceAndUnlocksTheNext()
    {
        PlayerPrefs.SetInt("totalLevels", 3);
        Level(3);
        // The second click pays nothing more. Level 3 pays 1500, against 500 for level 1 and 1000
        // for level 2, and finishing the highest unlocked level raises totalLevels from 3 to 4.
        Do("wait 1", "click ExitCarScript.Gamecomplete", "click ExitCarScript.Gamecomplete");
        Assert.Equal(1500, Pref("UserCash"));
        Assert.Equal(4, Pref("totalLevels"));
        Assert.True(O("LevelCompleteSound").GetComponent<AudioSource>().isPlaying);
        // The complete dialog appears between 4.9 and 5.1 s after completion, and Next then loads
        // Level4.
        Do("wait 4.9");
        Assert.False(Shown("GameCompleteDialog"));
        Do("wait 0.2");
        Assert.True(Shown("GameCompleteDialog"));
        Assert.Equal("1 : 54", Text("TimeTxt"));
        Do("click GameCompleteScript.NextButtonClicked");
        Assert.Equal("Level4", Engine.SceneName);
        Assert.Equal(4, Pref("CurrentLevel"));
    }

    [Fact]
    public void ReplayedLevelUnlocksNothing()
    {
        PlayerPrefs.SetInt("totalLevels", 3);
        Level(1);
        // Level 1 is below the 3 unlocked levels, so completing it leaves totalLevels at 3.
        Do("click ExitCarScript.Gamecomplete", "wait 5.1", "click GameCompleteScript.HomeButtonClicked");
        Assert.Equal(3, Pref("totalLevels"));
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void LastLevelNextGoesToMainMenu()
    {
        Level(10);
        // Level 10 is the last: Next goes to the main menu yet still stores CurrentLevel 11.
        Do("click ExitCarScript.Gamecomplete", "wait 5.1", "click GameCompleteScript.NextButtonClicked");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.Equal(11, Pref("CurrentLevel"));
    }

    [Fact]
    public void LevelFail()
    {
        Level(2);
        // Both a hit and a trigger entry by an obstacle fail the level and freeze time, and
        // restart reloads Level2 with time running again.
        Do("hit Obstacle Bus1");
        Assert.True(Shown("GameFailDialog"));
        Assert.Equal(0, Time.timeScale);
        Do("click GameFailScript.RestartButtonClicked");
        Assert.Equal("Level2", Engine.SceneName);
        Assert.False(Shown("GameFailDialog"));
        Assert.Equal(1, Time.timeScale);
        Do("enter Obstacle Bus1");
        Assert.True(Shown("GameFailDialog"));
        Do("click GameFailScript.HomeButtonClicked");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void CameraFollowsAndZonesSetItsHeight()
    {
        Level();
        Do("click PlayerSitInCar.EnterButtonClicked", "click GameplayScript.NitroButtonClickedDown", "wait 1");
        Vector3 bus = O("Bus1Com").transform.position, camera = O("MainCamera").transform.position;
        // After 1 s of nitro the camera trails the bus on z and lines up with it on x. The two
        // zones then set the follow height to -5 and 2.81.
        Assert.True(bus.z > 5 && camera.z < bus.z && camera.x == bus.x);
        Do("enter CameraAngle Bus1Door");
        Assert.Equal(-5f, Camera.smoothFollowSettings.height);
        Do("enter OffRoundAngle Bus1Door");
        Assert.Equal(2.81f, Camera.smoothFollowSettings.height);
    }

    [Fact]
    public void Hazards()
    {
        Level();
        Do("enter Canon Bus1", "wait 0.1");
        // The canon pushes the bus backwards only while the bus is inside it, and after exit the
        // speed holds steady.
        Assert.True(Body("Bus1").velocity.z < 0);
        Do("exit Canon Bus1");
        float speed = Body("Bus1").velocity.z;
        Do("wait 0.1");
        Assert.Equal(speed, Body("Bus1").velocity.z);
        Do("enter HurdleTrigger Bus1");
        // The hurdle trigger hides both hurdles and turns off TrafficCar2's collider. 1 s later
        // both traffic car colliders are on.
        Assert.False(Shown("Hurdle1") || Shown("Hurdle2"));
        Assert.False(O("TrafficCar2").GetComponent<BoxCollider>().enabled);
        Do("wait 1");
        Assert.True(O("TrafficCar1").GetComponent<BoxCollider>().enabled && O("TrafficCar2").GetComponent<BoxCollider>().enabled);
        Assert.Contains("Colliding", Log("hit TrafficCar1 Bus1"));
    }

    [Fact]
    public void Effects()
    {
        Level(bus: 3);
        var flame = O("Flame").GetComponent<Image>();
        var script = O("FlameAnimation").GetComponent<FlameAnimation>();
        Do("wait 0.04");
        // Each flame frame lasts 0.04 s: flame1 at 0.04 s, flame4 at 0.16 s, hidden at 0.2 s and
        // flame1 again at 0.24 s. The back light flare gives way to the other flare by 0.54 s.
        Assert.True(flame.enabled && flame.sprite == script.flame1);
        Do("wait 0.12");
        Assert.Same(script.flame4, flame.sprite);
        Do("wait 0.04");
        Assert.False(flame.enabled);
        Do("wait 0.04");
        Assert.True(flame.enabled && flame.sprite == script.flame1);
        Assert.True(O("car1BL").GetComponent<LensFlare>().enabled);
        Do("wait 0.3");
        Assert.True(O("car1RL").GetComponent<LensFlare>().enabled && !O("car1BL").GetComponent<LensFlare>().enabled);
        Do("click GameplayScript.NitroButtonClickedDown", "wait 0.5");
        Vector3 bus = O("Bus3").transform.position, pointer = O("CarPointer").transform.position;
        Assert.True(bus.z > 0 && pointer.x == bus.x && pointer.z == bus.z);
    }

    [Fact]
    public void ScreenshotCountsImages()
    {
        PlayerPrefs.SetInt("ImageName", 4);
        Level();
        // ImageName is a counter: with 4 saved, the f key writes Image5.png and stores 5.
        Assert.Contains("Image5.png", Log("key f", "wait 0.02"));
        Assert.Equal(5, Pref("ImageName"));
    }
}
