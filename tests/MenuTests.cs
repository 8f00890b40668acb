/*
 * Checks the main menu through its scripts by calling their UI methods or flipping toggles
 * directly, then reading PlayerPrefs, texts and active objects. The Oyun constructor clears saved
 * values before each test, so every Load("Menu") first acts as a first launch and seeds defaults,
 * unless a test saves values beforehand. Settings toggles save straight to PlayerPrefs, and shop
 * purchases spend from the para balance. The tests cover the level grid and progress, the car and
 * customization shop, the garage camera, the panel animations, the loading screen and the ads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Oyun
{
    [Fact]
    public void FirstStartSeedsDefaultsAndLaunchCounterCycles()
    {
        Load("Menu");
        // A first launch seeds 400 coins and car0 owned, sets 1wheel to 14, and turns on sensor
        // option 1, locked so it cannot be clicked off.
        Assert.Equal(400, PlayerPrefs.GetInt("para"));
        Assert.Equal(1, PlayerPrefs.GetInt("car0"));
        Assert.Equal(14, PlayerPrefs.GetInt("1wheel"));
        Assert.True(Get<EventCaller>().sensorcheck[1].isOn);
        Assert.False(Get<EventCaller>().sensorcheck[1].interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("oyunagiris"));
        // sound 1 means off, so the next launch shows the sound toggle unchecked.
        PlayerPrefs.SetInt("sound", 1);
        Load("Menu");
        Assert.False(Get<EventCaller>().soundcheck.isOn);
        Assert.Equal(2, PlayerPrefs.GetInt("oyunagiris"));
        Load("Menu");
        // The launch counter runs 1, 2, then back to 0 on the third launch.
        Assert.Equal(0, PlayerPrefs.GetInt("oyunagiris"));
    }

    [Fact]
    public void SoundOffIsSaved()
    {
        Load("Menu");
        EventCaller ec = Get<EventCaller>();
        ec.soundcheck.isOn = false;
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
    }

    [Fact]
    public void RadioGroupsKeepOneOnAndItCannotBeClickedOff()
    {
        Load("Menu");
        EventCaller ec = Get<EventCaller>();
        // Switching sensor on index 2 turns the other two off, locks index 2, and saves its index.
        // The lookback group follows the same rule.
        ec.sensorcheck[2].isOn = true;
        Assert.Equal(new[] { false, false, true }, ec.sensorcheck.Select(t => t.isOn));
        Assert.False(ec.sensorcheck[2].interactable);
        Assert.Equal(2, PlayerPrefs.GetInt("sensor"));
        ec.lookback[1].isOn = true;
        Assert.False(ec.lookback[0].isOn);
        Assert.Equal(1, PlayerPrefs.GetInt("lookback"));
    }

    [Fact]
    public void LanguageRedrawsEveryLocalizedText()
    {
        Load("Menu");
        EventCaller ec = Get<EventCaller>();
        Assert.Equal("Play", Find<Text>("playyazi").text);
        // Picking language 1 saves lan 1 and redraws the existing texts right away, without a
        // reload.
        ec.dil[1].isOn = true;
        Assert.Equal(1, PlayerPrefs.GetInt("lan"));
        Assert.False(ec.dil[0].isOn);
        Assert.Equal("Oyna", Find<Text>("playyazi").text);
        Assert.Equal("Ayarlar", Find<Text>("settingsyazi").text);
    }

    [Fact]
    public void FirstStartOnATurkishSystemPicksTurkish()
    {
        // With no saved language, a Turkish system language selects index 1 on the first launch.
        Application.systemLanguage = SystemLanguage.Turkish;
        Load("Menu");
        Assert.Equal(1, PlayerPrefs.GetInt("lan"));
        Assert.Equal("Oyna", Find<Text>("playyazi").text);
    }

    [Fact]
    public void DontShowAgainStopsTheLaunchCounter()
    {
        Load("Menu");
        EventCaller ec = Get<EventCaller>();
        // With birdaha set, the counter stays at 1 instead of going on to 2.
        ec.bdahacheck.isOn = true;
        Assert.Equal(1, PlayerPrefs.GetInt("birdaha"));
        Load("Menu");
        Assert.Equal(1, PlayerPrefs.GetInt("oyunagiris"));
    }

    [Fact]
    public void ProgressShowsPercentCupsAndPlayTime()
    {
        // Progress worked through: 75 cups out of 375 gives %20. The 59.99 seconds plus the three
        // frames at 1/60 go past 60, which carries a minute, and 59 + 1 minutes carries an hour,
        // giving 1 : 0 : 0.
        PlayerPrefs.SetInt("parktimer1", 1);
        PlayerPrefsX.SetIntArray("kupamenusy", Enumerable.Repeat(1, 75).ToArray());
        PlayerPrefs.SetFloat("saniye", 59.99f);
        PlayerPrefs.SetInt("dakika", 59);
        Load("Menu", 3);
        Assert.Equal("%20", Find<Text>("oyunyuzde").text);
        Assert.Equal("75/375", Find<Text>("topkupa").text);
        Assert.Equal("1 : 0 : 0", Find<Text>("oynsure").text);
    }

    [Fact]
    public void HoldingAWipesEverySavedValueInTheEditorOnly()
    {
        // Holding A wipes all saved values, but only on an editor platform: the first frame on
        // Android keeps para, and the next frame, on the editor, deletes it.
        Application.platform = RuntimePlatform.Android;
        Load("Menu");
        Input.SetKey(KeyCode.A, true);
        Frames(1);
        bool kept = PlayerPrefs.HasKey("para");
        Application.platform = RuntimePlatform.WindowsEditor;
        Frames(1);
        Input.SetKey(KeyCode.A, false);
        Assert.True(kept);
        Assert.False(PlayerPrefs.HasKey("para"));
    }

    [Fact]
    public void LinksOpenAndQuitEnds()
    {
        Load("Menu");
        EventCaller ec = Get<EventCaller>();
        bool quit = false;
        // Quit is detected through Application.quitting, and the links through the open lines
        // printed.
        Application.quitting += () => quit = true;
        string printed = Printed(() =>
        {
            ec.sInstagram();
            ec.Votecar("https://example.org/vote");
            ec.Quit();
        });
        Assert.Contains("open: https://www.instagram.com/alnevanoffical", printed);
        Assert.Contains("open: https://example.org/vote", printed);
        Assert.True(quit);
    }

    [Fact]
    public void LevelGridShowsUnlockedLevelsAndCupsPerMode()
    {
        PlayerPrefs.SetInt("parkc", 1);
        PlayerPrefs.SetInt("parktimer1", 2);
        // The normal cups are 3 and 2 (kso shows 5). The course cup array starts with 1 (ksp shows
        // 1). Both arrays are padded to their full 75 and 50 entries.
        PlayerPrefsX.SetIntArray("kupamenusy", new[] { 3, 2 }.Concat(new int[73]).ToArray());
        PlayerPrefs.SetInt("parkur1", 0);
        PlayerPrefs.SetInt("parktimer2", 1);
        PlayerPrefsX.SetIntArray("kupamenusyp", new[] { 1 }.Concat(new int[49]).ToArray());
        Load("Menu");
        LevelAlma la = Get<LevelAlma>();
        Assert.Equal("5", la.kso.text);
        Assert.Equal("1", la.ksp.text);
        Assert.Equal("2", la.otos.text);
        la.normal();
        // With parktimer1 at 2, the first three buttons carry numbers and the fourth is blank. The
        // level with 2 cups shows the kupa2 sprite, and an unplayed level's cup image is
        // transparent.
        Assert.Equal(new[] { "1", "2", "3", "" }, la.sp.Take(4).Select(b => b.transform.GetChild(1).GetComponent<Text>().text));
        Assert.Equal("kupa2", la.kupalar[1].sprite.name);
        Assert.Equal(0, la.kupalar[3].color.a);
        la.parkur();
        Assert.Equal(new[] { "1", "2", "" }, la.sp.Take(3).Select(b => b.transform.GetChild(1).GetComponent<Text>().text));
        Assert.Equal("kupa1", la.kupalar[0].sprite.name);
        // sp[50] lies past the 50 course levels, so in course mode it cannot be pressed.
        Assert.False(la.sp[50].GetComponent<Button>().interactable);
        Get<EventCaller>().parkurs(true);
        // Picking a level after parkurs(true) sets course mode and the chosen level index for the
        // next scene.
        Get<MenuLevelEditor>().SetLevel(1);
        Assert.True(Parkur.pb);
        Assert.Equal(1, MenuLevelEditor.i);
    }

    [Fact]
    public void LoadingScreenCountsUpThenTheSceneLoads()
    {
        Load("Menu");
        Get<EventCaller>().LoadScene("Otoparktestsurusu");
        Assert.True(Find("yukleme").activeSelf);
        // The loading percent starts at 10 and rises 30 per frame. The bar is full after the third
        // frame, and the scene switches on the frame after that.
        Assert.Equal("%10", Find<Text>("yuklemeyuzde").text);
        Frames(1);
        Assert.Equal("%40", Find<Text>("yuklemeyuzde").text);
        Frames(2);
        Assert.Equal(1f, Find<Slider>("yuklemebar").value);
        Frames(1);
        Assert.Equal("Otoparktestsurusu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CarsWrapAroundAndLockedOnesShowPriceOrVote()
    {
        Load("Menu");
        CarSelect cs = Get<CarSelect>();
        Selectable vote = Scenes.ui["EventCaller.Votecar"];
        Assert.False(vote.gameObject.activeInHierarchy);
        // Going back from car 0 wraps to the last of five cars, which is a vote-only car: its vote
        // panel and button show, and the buy button is hidden.
        cs.SelectCar(-1);
        Assert.True(cs.cars[4].activeSelf);
        Assert.True(cs.votepanel.activeSelf);
        Assert.True(vote.gameObject.activeInHierarchy);
        Assert.False(cs.Selectbuy[1].activeSelf);
        // Going forward from the last car wraps back to car 0. One more step reaches car 1, which
        // is locked at 500.
        cs.SelectCar(1);
        Assert.Equal("Sedan", cs.carname.text);
        cs.SelectCar(1);
        Assert.Equal("500", cs.arabafiyattext.transform.GetChild(0).GetComponent<Text>().text);
        Assert.False(cs.Selectbuy[1].GetComponent<Button>().interactable);
        Assert.True(cs.lockimg.activeSelf);
        Assert.False(cs.tekervinyl[0].interactable);
        // Browsing a locked car does not change the selected car.
        Assert.Equal(0, PlayerPrefs.GetInt("cari"));
        // Too little money: the buy does nothing.
        cs.BuyCar();
        Assert.Equal(0, PlayerPrefs.GetInt("car1"));
    }

    [Fact]
    public void BuyingACarSpendsTheBalanceAndSelectsIt()
    {
        // With 600 coins, buying car 1 for 500 leaves 100. The car becomes owned and selected, and
        // CarSpawner.cp follows the selection.
        PlayerPrefs.SetInt("para", 600);
        Load("Menu");
        CarSelect cs = Get<CarSelect>();
        cs.SelectCar(1);
        Assert.True(cs.Selectbuy[1].GetComponent<Button>().interactable);
        string printed = Printed(cs.BuyCar);
        Assert.Contains("sound: arabasesi satinalma1", printed);
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        Assert.Equal(100, PlayerPrefs.GetInt("para"));
        Assert.Equal("100", Find<Text>("para").text);
        Assert.Equal(1, PlayerPrefs.GetInt("cari"));
        Assert.Equal(1, CarSpawner.cp);
    }

    [Fact]
    public void WheelsPreviewBuyAndAnUnboughtPreviewIsPutBack()
    {
        Load("Menu");
        customization cu = Get<customization>();
        cu.ChangeWheels(12);
        Frames(1);
        // Wheel 12 can be previewed but not afforded with 400. isItemBought puts the saved wheel
        // back in place of an unbought preview.
        Assert.False(cu.satinalma.GetComponent<Button>().interactable);
        Assert.Equal("teker12(Clone)", cu.carwheels[0].teker[0].transform.GetChild(0).gameObject.name);
        cu.isItemBought();
        Frames(1);
        Assert.Equal("teker13(Clone)", cu.carwheels[0].teker[0].transform.GetChild(0).gameObject.name);
        cu.ChangeWheels(2);
        Assert.True(cu.satinalma.GetComponent<Button>().interactable);
        // Wheel 2 costs 200 (400 becomes 200). Buying it saves it as car 0's wheel, hides the buy
        // button and clears its price label.
        cu.buyitem();
        Assert.Equal(1, PlayerPrefs.GetInt("wheel2"));
        Assert.Equal(200, PlayerPrefs.GetInt("para"));
        Assert.Equal(2, PlayerPrefs.GetInt("0wheel"));
        Assert.False(cu.satinalma.activeSelf);
        Assert.Equal("", cu.tekerfiyattext[2].text);
    }

    [Fact]
    public void PaintDesignsPreviewAndBuy()
    {
        Load("Menu");
        customization cu = Get<customization>();
        cu.ChangeVinyl(2);
        Assert.Equal("vinyl2", cu.bodymats[0].GetTexture("_DiffuseMap").name);
        // An unbought paint preview is reverted to vinyl0. Buying vinyl2 costs 300 (400 becomes
        // 100) and saves it as car 0's paint.
        cu.isItemBought();
        Assert.Equal("vinyl0", cu.bodymats[0].GetTexture("_DiffuseMap").name);
        cu.ChangeVinyl(2);
        cu.buyitem();
        Assert.Equal(1, PlayerPrefs.GetInt("vinyl2"));
        Assert.Equal(100, PlayerPrefs.GetInt("para"));
        Assert.Equal(2, PlayerPrefs.GetInt("0vinyl"));
    }

    [Fact]
    public void GarageCameraMovesAndDragsAndTheCarTurns()
    {
        Load("Menu");
        cameraScript cam = Get<cameraScript>();
        // Moving toward nokta1 hides the main menu. After 120 frames the handheld camera is within
        // 0.02 of the point.
        cam.SetStartPosition(Find("nokta1").transform);
        Assert.Null(Find("anamenu"));
        Frames(120);
        Assert.True(Vector3.Distance(cam.handheld.transform.position, Find("nokta1").transform.position) < 0.02f);
        Input.SetAxis("Mouse X", -1);
        // Each SetRot call moves the target 100/3 degrees against the sign of Mouse X: -1 gives
        // about 33.3. Two calls at +1 give -33.3, and the car turns through 0 to reach 326.7.
        Get<rotator>().SetRot();
        cam.MovePos();
        Input.SetAxis("Mouse X", 0);
        Assert.True(cam.rotating);
        Frames(60);
        Assert.Equal(100f / 3, Get<rotator>().transform.eulerAngles.y, 1);
        // Dragged back past 0, it turns the short way.
        Input.SetAxis("Mouse X", 1);
        Get<rotator>().SetRot();
        Get<rotator>().SetRot();
        Input.SetAxis("Mouse X", 0);
        Frames(60);
        Assert.Equal(360 - 100f / 3, Get<rotator>().transform.eulerAngles.y, 1);
        // After release and 60 frames, rotating is off again.
        cam.release();
        Frames(60);
        Assert.False(cam.rotating);
    }

    [Fact]
    public void PanelsSlideScaleAndFade()
    {
        Load("Menu");
        // Sliding ayarlar to x -500 leaves it no longer found by name. The scale and alpha tweens
        // reach exactly 1 within 60 frames.
        Find<lerp>("ayarlar").SetPosX(-500);
        Find<lerp>("magaza").SetScale(1);
        Find<lerp>("parayok").SetAlpha(1);
        Frames(60);
        Assert.Null(Find("ayarlar"));
        Assert.Equal(1, Find("magaza").transform.localScale.x);
        Assert.Equal(1, Find<Image>("parayok").color.a);
    }

    [Fact]
    public void RewardedAdPaysCoinsOrShowsTheFailure()
    {
        Load("Menu");
        ReklamInterstitial ad = Get<ReklamInterstitial>();
        // A successful rewarded ad adds between 20 and 79 coins to the 400, and the para text
        // shows the new balance.
        ad.rewardadad();
        int para = PlayerPrefs.GetInt("para");
        Assert.InRange(para, 420, 479);
        Assert.Equal(para.ToString(), Find<Text>("para").text);
        Advertisement.isInitialized = false;
        // With ads uninitialized, reklambekle shows first. After 301 frames it is replaced by
        // reklamhata, and no coins are added.
        ad.rewardadad();
        Assert.True(Find("reklambekle") != null);
        Frames(301);
        Assert.True(Find("reklamhata") != null);
        Assert.Null(Find("reklambekle"));
        Assert.Equal(para, PlayerPrefs.GetInt("para"));
    }

    [Fact]
    public void InterstitialOnlyAtTheFourthCountUnlessAdsAreRemoved()
    {
        Load("Menu");
        ReklamInterstitial ad = Get<ReklamInterstitial>();
        // An interstitial is shown only when reklam has reached 4, and showing one resets reklam
        // to 0. After Noads, no interstitial is shown even at 4.
        PlayerPrefs.SetInt("reklam", 3);
        Assert.DoesNotContain("ad:", Printed(() => { ad.IsShowTime(); Frames(1); }));
        PlayerPrefs.SetInt("reklam", 4);
        Assert.Contains("ad: shown", Printed(() => { ad.IsShowTime(); Frames(1); }));
        Assert.Equal(0, PlayerPrefs.GetInt("reklam"));
        ad.Noads();
        PlayerPrefs.SetInt("reklam", 4);
        Assert.DoesNotContain("ad:", Printed(() => { ad.IsShowTime(); Frames(1); }));
    }
}
