/*
 * Drives the parking game's scenes from start to finish through the Oyun helpers. Each test opens
 * a scene with Open or Load, moves the car or sends engine messages, steps frames, and then checks
 * singletons, PlayerPrefs and printed output. Open always passes through Menu first, so the level
 * and mode statics are set before the scene starts. Park puts a stopped car beside the current
 * spot with a chosen timer value and runs one frame. Money checks build on the 400 that a first
 * launch seeds, and every test relies on the Oyun constructor clearing the shared static state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests : Oyun
{
    [Fact]
    public void ChosenCarIsSpawnedAndHandedToParkManager()
    {
        // The car choice has to be saved before the scene loads, because spawning reads it at
        // start: with cari 2, only Car[2] of the four is active, and the test-drive scene later
        // spawns the object named araba2.
        PlayerPrefs.SetInt("cari", 2);
        Open("OtoparkNormal", 0);
        Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => LevelEditor.instance.Car[i].activeSelf));
        // ParkManager must hold the spawned car's own Rigidbody, not another instance, or the
        // parking check would watch the wrong body.
        Assert.Same(CarSpawner.currcar.GetComponent<Rigidbody>(), ParkManager.instance.car);
        Assert.True(CarSpawner.currcar.transform.Find("normalmod").gameObject.activeSelf);
        Load("Otoparktestsurusu");
        Assert.Equal("araba2", CarSpawner.currcar.name);
        Assert.True(CarSpawner.currcar.activeInHierarchy);
    }

    [Fact]
    public void CourseModeStartsOnTheCourseStartPose()
    {
        Open("OtoparkParkur", 3);
        // A course level starts on child 3 of its parkurlar entry. Park uses child 0 of the same
        // entry as the spot.
        Assert.Equal(Parkur.instance.parkurlar[3].GetChild(3).position, CarSpawner.currcar.transform.position);
        // Only the opened course is active: with level 3, index 3 is on while its neighbours 2 and
        // 4 are off.
        Assert.Equal(new[] { false, true, false }, Parkur.instance.parkurlar.Skip(2).Take(3).Select(p => p.gameObject.activeSelf));
        Assert.False(Find("katyr") != null);
    }

    [Fact]
    public void NormalLevelStartsOnThePreviousSpotWithArrowAndMarker()
    {
        // With level 30, only leveller[30] (named level30) is active, and the car starts on
        // leveller[29], the previous spot, raised by 1. Level 1 likewise starts on leveller[0].
        Open("OtoparkNormal", 30);
        LevelEditor le = LevelEditor.instance;
        Assert.Equal(new[] { "level30" }, le.leveller.Where(l => l.gameObject.activeSelf).Select(l => l.gameObject.name));
        Assert.Equal(le.leveller[29].position + new Vector3(0, 1, 0), CarSpawner.currcar.transform.position);
        Assert.Equal(90, CarSpawner.currcar.transform.eulerAngles.y, 3);
        // The floor label depends on the level: level 30 gives floor 2 here, and level 60 in the
        // next test gives a 3.
        Assert.Equal("floor 2", le.katyardim.text);
        // The spot lies 10 along +x from the car, which faces +x: the arrow points straight ahead.
        Assert.Equal(0, le.yonoku.transform.eulerAngles.z, 1);
        // After 30 frames the ok child of the active spot is expected between -8 and -7 in local
        // z, so its animation has moved it by then.
        Frames(30);
        Assert.InRange(le.leveller[30].Find("ok").localPosition.z, -8, -7);
        Open("OtoparkNormal", 1);
        Assert.Equal(LevelEditor.instance.leveller[0].position + new Vector3(0, 1, 0), CarSpawner.currcar.transform.position);
    }

    [Fact]
    public void FloorLabelFollowsTheLanguage()
    {
        Load("Menu");
        // The language is read when the level scene starts, so setting lan 1 after Menu has loaded
        // still switches the label to its other text.
        PlayerPrefs.SetInt("lan", 1);
        MenuLevelEditor.i = 60;
        Load("OtoparkNormal", 2);
        Assert.Equal("kat 3", LevelEditor.instance.katyardim.text);
    }

    [Fact]
    public void ParkingEndsTheLevelAndTheMenuShowsIt()
    {
        Open("OtoparkNormal", 0);
        // A few frames on the spawn point must not count as parked: the spawn is the previous
        // spot, not the current one.
        Frames(10);
        Assert.False(ParkManager.instance.parketti);
        // Park(20) worked through: 20 seconds is within the 30-second limit for 3 cups, so the
        // reward is 10 × 3 = 30 and the balance goes from 400 to 430.
        string printed = Printed(() => Park(20));
        Assert.True(ParkManager.instance.parketti);
        Assert.Contains("animator canvas: bitis1", printed);
        Assert.Equal("Level complete", Timerkr.instance.levcomptext.text);
        Assert.Equal("30", GameObject.FindGameObjectWithTag("paratext").GetComponent<Text>().text);
        Assert.Equal(430, PlayerPrefs.GetInt("para"));
        Frames(60);
        // Sixty frames after parking, the parkyeri image is expected to have faded to alpha 0.
        Assert.Equal(0, Find<Image>("parkyeri").color.a, 2);
        Get<EventCallerOtopark>().LoadScene("Menu");
        Frames(5);
        // Back in the menu, the cup total is 3 and topkupa reads 3/375. The 375 is 3 cups on each
        // of 75 normal and 50 course levels, the sizes of the two cup arrays.
        Assert.Equal("3", Get<LevelAlma>().kso.text);
        Assert.Equal("3/375", Find<Text>("topkupa").text);
        Get<LevelAlma>().normal();
        // Finishing level 0 labels the second grid button with 2, which makes level 1 selectable.
        Assert.Equal("2", Find<Text>("no2").text);
    }

    /// <summary>
    /// The time limits for cups are 30 seconds or less for 3, 60 or less for 2, and anything longer
    /// for 1. Each cup adds 10 to the seeded 400.
    /// </summary>
    [Theory]
    [InlineData(30, 3)]
    [InlineData(60, 2)]
    [InlineData(61, 1)]
    public void CupsByTime(float seconds, int cups)
    {
        Open("OtoparkNormal", 0);
        Park(seconds);
        Assert.Equal(cups, PlayerPrefsX.GetIntArray("kupamenusy")[0]);
        Assert.Equal(400 + 10 * cups, PlayerPrefs.GetInt("para"));
    }

    [Fact]
    public void BestCupsAndHighestLevelAreKept()
    {
        Open("OtoparkNormal", 2);
        // Level 2 first earns 3 cups, then a slower run would earn 1, but the stored value keeps
        // the higher 3. Level 1 gets 1, and level 0, never played, stays at 0.
        Park(10);
        Open("OtoparkNormal", 2);
        Park(100);
        Open("OtoparkNormal", 1);
        Park(100);
        Assert.Equal(new[] { 0, 1, 3 }, PlayerPrefsX.GetIntArray("kupamenusy").Take(3));
        // parkc keeps the highest level index parked, 2, even though level 1 was finished after
        // it.
        Assert.Equal(2, PlayerPrefs.GetInt("parkc"));
        Assert.Equal(3, PlayerPrefs.GetInt("parktimer1"));
        Open("OtoparkParkur", 4);
        Park(10);
        // The course cup array holds 50 entries, and parkur1 records course level 4 as the last
        // one finished.
        Assert.Equal(50, PlayerPrefsX.GetIntArray("kupamenusyp").Length);
        Assert.Equal(4, PlayerPrefs.GetInt("parkur1"));
    }

    [Fact]
    public void OnlyAStoppedCarNearTheSpotParks()
    {
        Open("OtoparkNormal", 0);
        Transform spot = LevelEditor.instance.currentlevel;
        // An offset of 1.2 along x is too far from the spot, while Park's offset of (0.5, 0, -0.5)
        // is close enough. Both checks need the speed to be zero as well.
        CarSpawner.currcar.transform.position = spot.position + new Vector3(1.2f, 0, 0);
        Frames(1);
        Assert.False(ParkManager.instance.parketti);
        CarSpawner.currcar.transform.position = spot.position;
        // A speed of 0.5 m/s on the spot still blocks parking. Only a velocity of exactly zero,
        // set on the next step, lets it count.
        CarSpawner.currcar.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0.5f);
        Frames(1);
        Assert.False(ParkManager.instance.parketti);
        CarSpawner.currcar.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Frames(1);
        Assert.True(ParkManager.instance.parketti);
    }

    [Fact]
    public void NextLevelFadesToTheFollowingLevel()
    {
        Open("OtoparkNormal", 0);
        Park(5);
        // NextLevel's printed output is swallowed here. StartNextLevel then starts the fade: it is
        // over half opaque after 10 frames and hidden again 60 frames later.
        Printed(Get<EventCallerOtopark>().NextLevel);
        LevelEditor.instance.StartNextLevel();
        Frames(10);
        Assert.True(LevelEditor.instance.fadeobj.color.a > 0.5f);
        Frames(60);
        // The fade moves the level on by one: i goes from 0 to 1, currentlevel becomes
        // leveller[1], the old spot is turned off, and the park flag and timer are reset.
        Assert.Equal(1, MenuLevelEditor.i);
        Assert.Same(LevelEditor.instance.leveller[1], LevelEditor.instance.currentlevel);
        Assert.False(LevelEditor.instance.leveller[0].gameObject.activeSelf);
        Assert.False(ParkManager.instance.parketti);
        Assert.True(Timerkr.instance.sure < 1);
        Assert.False(LevelEditor.instance.fadeobj.gameObject.activeSelf);
    }

    [Fact]
    public void RestartInNormalModePutsTheCarBackUpright()
    {
        Open("OtoparkNormal", 3);
        Park(5);
        // The tilt is set after parking, so Restart has to both clear the parked state and level
        // the car. The z rotation is zero at once, and x is zero after the frames.
        CarSpawner.currcar.transform.eulerAngles = new Vector3(0, 45, 120);
        Get<EventCallerOtopark>().Restart();
        Assert.Equal(0, CarSpawner.currcar.transform.eulerAngles.z, 3);
        Frames(30);
        // After Restart the car goes back to the previous spot, leveller[2] for level 3, but
        // raised by 2 instead of the 1 used at a fresh start.
        Assert.Equal(LevelEditor.instance.leveller[2].position + new Vector3(0, 2, 0), CarSpawner.currcar.transform.position);
        Assert.Equal(0, CarSpawner.currcar.transform.eulerAngles.x, 2);
        Assert.False(ParkManager.instance.parketti);
        Assert.True(Timerkr.instance.sure < 1);
    }

    [Fact]
    public void RestartInCourseModeResetsCarKeysAndGates()
    {
        Open("OtoparkParkur", 0);
        GameObject key = Find("anahtar");
        // Collecting the key removes the kapi gate and turns off the key's collider. Restart has
        // to bring both back and return the car to the course start pose.
        Printed(() => key.SendMessage("OnTriggerEnter", CarSpawner.currcar.GetComponent<Collider>()));
        Park(5);
        Get<EventCallerOtopark>().Restart();
        Assert.Equal(Parkur.instance.parkurlar[0].GetChild(3).position, CarSpawner.currcar.transform.position);
        Assert.True(Find("kapi") != null);
        Assert.True(key.GetComponent<Collider>().enabled);
        Assert.False(ParkManager.instance.parketti);
        Frames(1);
        // One frame after Restart the timer has only counted that frame, so it stays below 0.1 s.
        Assert.True(Timerkr.instance.sure < 0.1f);
    }

    [Fact]
    public void CrashEndsTheRunAndDisablesNext()
    {
        Open("OtoparkNormal", 0);
        // The first hit on engel0 plays yanmasesi, opens the end panel with the crash text,
        // disables the sonraki button and sets isdead. A second hit on engel1 prints nothing, so a
        // crash is handled only once.
        string printed = Printed(() => Find("engel0").SendMessage("OnCollisionEnter", new Collision(CarSpawner.currcar)));
        Assert.Contains("sound: yanmasesi", printed);
        Assert.Contains("animator canvas: bitis1", printed);
        Assert.Equal("You crashed", Timerkr.instance.levcomptext.text);
        Assert.False(Find<Button>("sonraki").interactable);
        Assert.True(EventCallerOtopark.instance.isdead);
        Assert.Equal("", Printed(() => Find("engel1").SendMessage("OnCollisionEnter", new Collision(CarSpawner.currcar))));
        // Parking after the crash doesn't end the level.
        Park(5);
        Assert.False(ParkManager.instance.parketti);
        Assert.False(Find<Button>("sonraki").interactable);
    }

    [Fact]
    public void TrailerIsHitchedBeforeTheSpotCounts()
    {
        // Level 9 has a trailer. Until the trailer is hitched, parking on the spot does not count.
        Open("OtoparkNormal", 9);
        attachtrailer tr = Get<attachtrailer>();
        GameObject arka = Find("arka");
        Park(5);
        Assert.False(ParkManager.instance.parketti);
        // Entering the arka trigger shows the hitch button. attach then joins the trailer's joint
        // to the car's Rigidbody and moves camera position 0 back to z -6.2. A second attach
        // releases the joint and sets looktrailer again.
        tr.gameObject.SendMessage("OnTriggerEnter", arka.GetComponent<Collider>());
        Assert.True(tr.buton.activeSelf);
        tr.attach();
        Assert.False(LevelEditor.instance.looktrailer);
        Assert.Same(CarSpawner.currcar.GetComponent<Rigidbody>(), tr.cj.connectedBody);
        Assert.Equal(-6.2f, Get<camdegisim>().pos[0].z);
        Park(5);
        Assert.True(ParkManager.instance.parketti);
        tr.attach();
        Assert.True(LevelEditor.instance.looktrailer);
        Assert.Null(tr.cj.connectedBody);
    }

    [Fact]
    public void MarkerBouncesOverTheTrailerAfterNextLevel()
    {
        // Starting from level 8, moving to the next level brings up the trailer level. After the
        // fade, the blue marker is expected between 5 and 4 units before the trailer in local z.
        Open("OtoparkNormal", 8);
        Park(5);
        LevelEditor.instance.StartNextLevel();
        Frames(60);
        Transform trailer = LevelEditor.instance.trailer;
        Assert.InRange(LevelEditor.instance.maviok.localPosition.z, trailer.localPosition.z - 5, trailer.localPosition.z - 4);
    }

    [Fact]
    public void TrailerLeavingRangeUnhitchedHidesTheButton()
    {
        Open("OtoparkNormal", 9);
        attachtrailer tr = Get<attachtrailer>();
        Collider arka = Find("arka").GetComponent<Collider>();
        tr.gameObject.SendMessage("OnTriggerEnter", arka);
        // Leaving the trigger without hitching hides the button again and keeps camera position 0
        // at z -3.
        tr.gameObject.SendMessage("OnTriggerExit", arka);
        Assert.False(tr.buton.activeSelf);
        Assert.Equal(-3, Get<camdegisim>().pos[0].z);
    }

    [Fact]
    public void CourseKeyOpensItsGate()
    {
        Open("OtoparkParkur", 1);
        GameObject key = Find("anahtar");
        // The host's trigger command, as driving through sends it: nothing for an object without a
        // collider, nor again once the key's collider is off.
        Assert.Equal("", Printed(() => Program.Run(new[] { "enter", "anahtar", "golge" })));
        string printed = Printed(() => Program.Run(new[] { "enter", "anahtar", CarSpawner.currcar.name }));
        Assert.Contains("sound: anahtar", printed);
        Assert.Null(Find("kapi"));
        Assert.False(key.GetComponent<MeshRenderer>().enabled);
        // The key's collider is already off after the first pickup, so a second pass prints
        // nothing.
        Assert.Equal("", Printed(() => Program.Run(new[] { "enter", "anahtar", CarSpawner.currcar.name })));
    }

    [Fact]
    public void CameraCyclesLooksBackAndOrbits()
    {
        Open("OtoparkParkur", 0);
        camdegisim cd = Get<camdegisim>();
        // Each degis call steps the camera state and saves it as camd: 0 → 1 here, two more calls
        // reach the orbit state, and one more wraps back to 0.
        cd.degis();
        Assert.Equal(1, PlayerPrefs.GetInt("camd"));
        Frames(60);
        Assert.Equal(cd.pos[1].z, cd.transform.localPosition.z, 2);
        // Reversing at 2 m/s for 30 frames turns on lookreverse and turns kamerahedef to 180. Any
        // forward speed turns it off within one frame, and arkaonebak turns it on by hand.
        CarSpawner.currcar.GetComponent<Rigidbody>().velocity = CarSpawner.currcar.transform.forward * -2;
        Frames(30);
        Assert.True(cd.lookreverse);
        Assert.Equal(180, CarSpawner.currcar.transform.Find("kamerahedef").localEulerAngles.y, 0);
        CarSpawner.currcar.GetComponent<Rigidbody>().velocity = CarSpawner.currcar.transform.forward;
        Frames(1);
        Assert.False(cd.lookreverse);
        cd.arkaonebak();
        Assert.True(cd.lookreverse);
        cd.degis();
        cd.degis();
        // One frame of mouse drag in the orbit state is expected to turn off AutoCam's
        // allowrotation and leave the rig pitched to 310 on x.
        Input.SetAxis("Mouse X", 1);
        Frames(1);
        Input.SetAxis("Mouse X", 0);
        Assert.False(cd.transform.parent.GetComponent<UnityStandardAssets.Cameras.AutoCam>().allowrotation);
        Assert.Equal(310, cd.transform.parent.eulerAngles.x, 1);
        cd.degis();
        Assert.Equal(0, cd.state);
    }

    [Fact]
    public void SlowReversingDoesNotLookBack()
    {
        Open("OtoparkNormal", 0);
        // At 0.8 m/s backwards the camera does not look back, unlike the 2 m/s case.
        CarSpawner.currcar.GetComponent<Rigidbody>().velocity = CarSpawner.currcar.transform.forward * -0.8f;
        Frames(5);
        Assert.False(Get<camdegisim>().lookreverse);
    }

    [Theory]
    [InlineData(0, 0.9f)]
    [InlineData(1, 1.5f)]
    public void DayOrNightLookIsApplied(int gg, float light)
    {
        Load("Menu");
        // The choice is made in the menu and applied when the test-drive scene loads.
        Get<EventCaller>().gecegunduz(gg);
        Load("Otoparktestsurusu");
        DayNight dn = Get<DayNight>();
        string look = gg == 0 ? "gunduz" : "gece";
        Assert.Equal(light, dn.sceneLight.intensity);
        Assert.Equal(look + "asfalt", dn.asfalt.GetTexture("_LightMap").name);
        Assert.Equal(look + "gokyuzu", RenderSettings.skybox.name);
        Assert.Equal(gg == 1, dn.LightPlate.activeSelf);
        Assert.Equal(gg == 1, Find("gecelambalari") != null);
    }

    [Fact]
    public void PauseStopsTheClockAndTheBlackBackgroundToggles()
    {
        // Saving sensor 2 before loading makes the sagsolbut controls appear.
        PlayerPrefs.SetInt("sensor", 2);
        Open("OtoparkNormal", 0);
        EventCallerOtopark eo = Get<EventCallerOtopark>();
        Assert.True(eo.sagsolbut.activeSelf);
        // With the time scale at 0, ten frames leave sure unchanged. Level() brings the timer
        // back.
        eo.SetTimeScale(0);
        eo.Blackbg();
        float sure = Timerkr.instance.sure;
        Frames(10);
        Assert.Equal(sure, Timerkr.instance.sure);
        Assert.True(eo.bg.activeSelf);
        eo.Level();
        eo.Blackbr();
        Frames(1);
        Assert.True(Timerkr.instance.sure > sure);
        Assert.False(eo.bg.activeSelf);
    }

    [Fact]
    public void SwitchingModeOpensTheLevelAfterTheLastFinished()
    {
        Open("OtoparkNormal", 0);
        // The mode switch opens the course level after the last one finished: with parkur1 at 2,
        // course level 3 opens.
        PlayerPrefs.SetInt("parkur1", 2);
        Get<EventCallerOtopark>().ModDegistirme();
        Frames(2);
        Assert.Equal("OtoparkParkur", SceneManager.GetActiveScene().name);
        Assert.Equal(3, MenuLevelEditor.i);
        Assert.True(Parkur.instance.parkurlar[3].gameObject.activeSelf);
    }

    [Fact]
    public void BackToTheMenuStopsTheCarAndLoads()
    {
        Open("OtoparkNormal", 0);
        // Leaving for the menu has to stop the car at once and show the loading screen. The scene
        // itself changes a few frames later.
        CarSpawner.currcar.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        Get<EventCallerOtopark>().LoadScene("Menu");
        Assert.Equal(Vector3.zero, CarSpawner.currcar.GetComponent<Rigidbody>().velocity);
        Assert.True(Find("yukleme").activeSelf);
        Frames(4);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DoubleRewardByAdOrItsFailure()
    {
        Open("OtoparkNormal", 0);
        Park(5);
        ReklamInterstitial ad = Get<ReklamInterstitial>();
        // The doubled reward for parking in 5 s: the 30 coins earned are paid again, so 430
        // becomes 460 and paratext shows 60.
        ad.rewardadadgamein();
        Assert.Equal(460, PlayerPrefs.GetInt("para"));
        Assert.Equal("60", GameObject.FindGameObjectWithTag("paratext").GetComponent<Text>().text);
        // When ads are not initialized, the reward fails. After 200 frames the reklamhata message
        // appears and the balance stays at 460.
        Advertisement.isInitialized = false;
        Printed(() => { ad.rewardadadgamein(); Frames(200); });
        Assert.True(Find("reklamhata") != null);
        Assert.Equal(460, PlayerPrefs.GetInt("para"));
    }

    [Fact]
    public void MadModeStartsOnTheChosenLevelAndSavesTheHighest()
    {
        // Madmode reads the level from MenuLevelEditor.i when it starts. NextLevel stores 3 as the
        // highest level, swaps the active level objects and turns the car to 270.
        MenuLevelEditor.i = 2;
        Load("Madmode");
        madmode mm = Get<madmode>();
        Assert.Equal(mm.levels[2].transform.GetChild(0).position, CarSpawner.currcar.transform.position);
        mm.NextLevel();
        Assert.Equal(3, PlayerPrefs.GetInt("madmode"));
        Assert.True(mm.levels[3].activeSelf);
        Assert.False(mm.levels[2].activeSelf);
        Assert.Equal(270, CarSpawner.currcar.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void ShadowFollowsTheCarAtItsOffset()
    {
        Load("Otoparktestsurusu");
        CarSpawner.currcar.transform.position = new Vector3(3, 0, 4);
        Frames(1);
        // The golge shadow follows the car with a height offset of 5: the car at (3, 0, 4) puts it
        // at (3, 5, 4).
        Assert.Equal(new Vector3(3, 5, 4), Find("golge").transform.position);
    }
}
