/*
 * Plays the game through Program's commands and checks the scene name, shown objects, texts and
 * stored ints each job leaves. Open stores ints first and then builds a scene, so scripts starting
 * in the load frame read them; Do fails the test at the first command Program rejects, naming it.
 * Engine, PlayerPrefs, Time and AudioListener are static, so the assembly attribute runs the tests
 * one at a time and the constructor resets that state before each; Program.Open empties the scene
 * itself.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game run as a player runs it: a scene built by the example, its buttons
/// pressed, clicks and triggers passed in, frames run.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this reset runs before every test; clearing
    /// Engine.quit lets frames run again after a test that quit.
    /// </summary>
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.pause = false;
        Engine.quit = false;
    }

    /// <summary>
    /// Ints are stored before Program.Open because Start runs in the load frame and reads them
    /// then.
    /// </summary>
    static void Open(string scene, params (string key, int value)[] prefs)
    {
        foreach (var p in prefs)
            PlayerPrefs.SetInt(p.key, p.value);
        Program.Open(scene);
    }

    static void Do(params string[] commands)
    {
        foreach (var c in commands)
            Assert.True(Program.Do(c), c);
    }

    static string Scene => SceneManager.GetActiveScene().name;
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// -99 is outside every stored value here, so an unset key differs from a stored 0.
    /// </summary>
    static int Pref(string key) => PlayerPrefs.GetInt(key, -99);
    /// <summary>
    /// Find returns null for a hidden object, so these helpers suit only shown objects.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static bool CanvasOn(string name) => GameObject.Find(name).GetComponent<Canvas>().enabled;

    [Fact]
    public void SoundToggleFlipsTheFlagAndTheListener()
    {
        Open("mainmenu 1");
        // With no "sound" stored the first press gives 1 and leaves the listener playing; the
        // second flips both.
        Do("press MenuController.SounDOn");
        Assert.Equal(1, Pref("sound"));
        Assert.False(AudioListener.pause);
        Do("press MenuController.SounDOn");
        Assert.Equal(0, Pref("sound"));
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void MenuLinksOpenTheirAddresses()
    {
        Open("mainmenu 1");
        // Application.OpenURL writes to the console, so output is captured and restored in finally
        // even when a press fails.
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            Do("press MenuController.fb", "press MenuController.insta", "press MenuController.twitter", "press MenuController.more", "press MenuController.Rate_us");
        }
        finally
        {
            Console.SetOut(console);
        }
        var opened = output.ToString().Split('\n').Where(l => l.StartsWith("OpenURL ")).ToArray();
        // One line for each of the five presses, in press order.
        Assert.Equal(5, opened.Length);
        Assert.Contains("fb.com/examplestudio", opened[0]);
        Assert.Contains("instagram.com/example_studio", opened[1]);
        Assert.Contains("Twitter.com/ExampleStudio", opened[2]);
        Assert.Contains("apps/developer?id=Example+Studio", opened[3]);
        Assert.Contains("apps/details?id=com.example.desert.drift.tracks.racing", opened[4]);
    }

    [Fact]
    public void QuitPromptShowsItsPanelThenReloadsOrQuits()
    {
        Open("mainmenu 1");
        // Quit swaps the panels: QuitPanel shown, MenuPanel hidden.
        Do("press MenuController.Quit");
        Assert.True(Shown("QuitPanel"));
        Assert.False(Shown("MenuPanel"));
        Do("press MenuController.QuitNo");
        Assert.Equal("mainmenu 1", Scene);
        Assert.True(Shown("MenuPanel"));
        Assert.False(Shown("QuitPanel"));
        Assert.False(Engine.quit);
        // QuitYes sets Engine.quit through Application.Quit.
        Do("press MenuController.Quit", "press MenuController.QuitYes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void StartGoesToTheModes()
    {
        Open("mainmenu 1");
        Do("press MenuController.StartGame");
        Assert.Equal("modes", Scene);
        // StartGame left the menu, so the menu is opened again before trying the second way to the
        // modes.
        Open("mainmenu 1");
        Do("press MenuController.LoadingAndNext");
        Assert.Equal("modes", Scene);
    }

    [Fact]
    public void ModeChoiceStoresTheModeAndGoesToTheLevels()
    {
        for (int mode = 1; mode <= 3; mode++)
        {
            // Each mode starts from a fresh modes scene, so each check sees only its own press.
            Open("modes");
            Do("press modeSelect.mode" + mode);
            Assert.Equal(mode, Pref("mode"));
            Assert.Equal("levelSelection", Scene);
        }
    }

    [Fact]
    public void LevelPickStoresTheLevelAndGoesToEitherGarage()
    {
        Open("levelSelection");
        Assert.Equal("level no 1", Text("levelnoo"));
        // Picking level 7 both stores it and rewrites the label.
        Do("press levelSelect.level7");
        Assert.Equal(7, Pref("level"));
        Assert.Equal("level no 7", Text("levelnoo"));
        Do("press levelSelect.next");
        Assert.Equal("garage", Scene);
        Open("levelSelection");
        Do("press levelSelect.next1");
        Assert.Equal("garage 1", Scene);
    }

    [Fact]
    public void LevelListUnlocksUpToTheModesProgress()
    {
        // In mode 1 with progress 18 the expected level is 18 - 14 = 4: buttons up to "level 4"
        // open, and "lock 5" still enabled.
        Open("levelSelection", ("mode", 1), ("clear1", 18));
        Assert.Equal(4, Pref("level"));
        Assert.True(GameObject.Find("level 4").GetComponent<Button>().interactable);
        Assert.False(GameObject.Find("level 5").GetComponent<Button>().interactable);
        Assert.False(GameObject.Find("lock 4").GetComponent<Image>().enabled);
        Assert.True(GameObject.Find("lock 5").GetComponent<Image>().enabled);
        // levenew also stores a picked level; back and GoToMainMenu leave the list.
        Do("press levenew.level12");
        Assert.Equal(12, Pref("level"));
        Do("press levenew.back");
        Assert.Equal("modes", Scene);
        Open("levelSelection");
        Do("press levenew.GoToMainMenu");
        Assert.Equal("mainmenu 1", Scene);
    }

    [Theory]
    [InlineData(2, "clear", 5, 5)]
    [InlineData(3, "clear2", 28, 4)]
    [InlineData(1, "clear1", 0, -14)]
    public void LevelListOffsetsEachModesProgress(int mode, string key, int progress, int level)
    {
        Open("levelSelection", ("mode", mode), (key, progress));
        Assert.Equal(level, Pref("level"));
        Assert.Equal(level > 1, GameObject.Find("level 2").GetComponent<Button>().interactable);
        Assert.Equal(level > 1, !GameObject.Find("lock 2").GetComponent<Image>().enabled);
    }

    [Fact]
    public void CarouselWrapsTurnsTheCarAndSelectLoadsTheTrack()
    {
        // Mode 3 level 3: the carousel starts on the first of the nine cars, "Boca 1".
        Open("garage", ("mode", 3), ("level", 3));
        Assert.Equal("Boca 1", Text("tx"));
        // Previous from the first car wraps to the last, "PetiteXS 1", and only the current car is
        // shown.
        Do("press CharacterSelector.Previous");
        Assert.Equal("PetiteXS 1", Text("tx"));
        Assert.True(Shown("PetiteXS 1"));
        Assert.False(Shown("Boca 1"));
        Do("press CharacterSelector.Next", "press CharacterSelector.Next");
        Assert.Equal("Bullet351", Text("tx"));
        Assert.False(Shown("Boca 1"));
        // After two Nexts the current car, "Bullet351", is expected to have turned about y.
        Assert.True(GameObject.Find("Bullet351").transform.rotation.eulerAngles.y > 0);
        // The wait of 6 frames gives select time to store the car and load; "cars" holds 1, the
        // index of "Bullet351" among the nine.
        Do("press CharacterSelector.select", "wait 0.1");
        Assert.Equal(1, Pref("cars"));
        Assert.Equal("27", Scene);
        Open("garage");
        Do("press CharacterSelector.back");
        Assert.Equal("levelSelection", Scene);
    }

    [Theory]
    [InlineData(1, 10, "24")]
    [InlineData(2, 7, "7")]
    [InlineData(1, 0, "15")]
    [InlineData(0, 3, "garage")]
    public void GarageSelectLoadsTheTrackOfModeAndLevel(int mode, int level, string scene)
    {
        Open("garage", ("mode", mode), ("level", level));
        Do("press CharacterSelector.select", "wait 0.1");
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void GarageNextAndPreviousKeepOneCarShownAcrossBothEnds()
    {
        Open("garage 1");
        var cars = GameObject.Find("Garage").GetComponent<Garage>().cars;
        // Names of the garage cars shown now, in array order.
        Func<string[]> shown = () => cars.Where(c => c.activeSelf).Select(c => c.name).ToArray();
        for (int i = 1; i <= 11; i++)
        {
            Do("press Garage.next");
            // After i presses car i % 11 is the only one shown, so the eleventh press wraps back
            // to "2".
            Assert.Equal(new[] { cars[i % 11].name }, shown());
        }
        Assert.Equal(new[] { "2" }, shown());
        Do("press Garage.previous");
        // Previous from "2" wraps to the last car, "mobDevice", then steps back to "PetiteXS 1".
        Assert.Equal(new[] { "mobDevice" }, shown());
        Do("press Garage.previous");
        Assert.Equal(new[] { "PetiteXS 1" }, shown());
    }

    [Fact]
    public void GarageClickOnACarStoresItsIdAndLoadsTheLevel()
    {
        Open("garage 1", ("level", 12));
        // The click must come after next, as Find sees only a shown car; "Boca 1", index 1, stores
        // car 2 and loads level 12.
        Do("press Garage.next", "click Boca 1");
        Assert.Equal(2, Pref("car"));
        Assert.Equal("12", Scene);
        Open("garage 1", ("level", 0));
        // Level 0 loads scene "1", and the first car stores id 1.
        Do("click 2");
        Assert.Equal(1, Pref("car"));
        Assert.Equal("1", Scene);
        Open("garage 1");
        // "mobDevice", the eleventh car, stores 11.
        Do("press Garage.previous", "click mobDevice");
        Assert.Equal(11, Pref("car"));
    }

    [Fact]
    public void CarButtonStoresItsIdAndLoadsTheLevel()
    {
        Open("garage 1", ("level", 9));
        Do("press MenusScript.car5");
        Assert.Equal(5, Pref("car"));
        Assert.Equal("9", Scene);
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(2, false)]
    [InlineData(3, false)]
    public void TrackSpawnsTheChosenCarAndShowsTheArrowInModeOne(int mode, bool arrow)
    {
        // "cars" 4 picks "Hound 1" through GameObject4; its copy is expected at the spawn point's
        // z of 5.
        Open("15", ("mode", mode), ("cars", 4));
        var car = GameObject.FindGameObjectWithTag("Player");
        Assert.Equal("Hound 1(Clone)", car.name);
        Assert.Equal(5, car.transform.position.z);
        Assert.Equal(arrow, GameObject.Find("arrow").GetComponent<MeshRenderer>().enabled);
    }

    [Theory]
    [InlineData(1, 4, "02:09")]
    [InlineData(1, 5, "02:29")]
    [InlineData(2, 1, "02:29")]
    public void CountdownStartsByModeAndLevel(int mode, int level, string clock)
    {
        Open("5", ("mode", mode), ("level", level));
        Do("wait 1");
        Assert.Equal(clock, Text("time"));
    }

    [Fact]
    public void TimeOverMenuShowsAtZero()
    {
        Open("15", ("mode", 1), ("level", 1));
        // 129.5 seconds leave the mode 1 level 1 clock short of zero; one second more reaches it.
        Do("wait 129.5");
        Assert.False(Shown("time over menu"));
        Do("wait 1");
        Assert.True(Shown("time over menu"));
    }

    [Fact]
    public void FailZoneShowsTheFailScreenForThePlayerOnly()
    {
        Open("7", ("mode", 2));
        // A collider not tagged Player, sent straight to the fail zone, must not bring up the fail
        // screen.
        var rock = new GameObject("rock").AddComponent<Collider>();
        GameObject.Find("fail zone").SendMessage("OnTriggerEnter", rock);
        Assert.False(Shown("FailedCanvas"));
        // This passes the player car's collider, which does.
        Do("enter fail zone");
        Assert.True(Shown("FailedCanvas"));
        Assert.False(CanvasOn("RCCCanvas"));
        Do("press LoadRestart.Restart");
        Assert.Equal("7", Scene);
        Assert.False(Shown("FailedCanvas"));
        Do("press LoadRestart.AglaLevel");
        Assert.Equal("8", Scene);
        Do("press LoadRestart.GoToMainMenu");
        Assert.Equal("mainmenu 1", Scene);
    }

    [Fact]
    public void RacePausesAndResumes()
    {
        Open("7", ("mode", 2));
        // With timeScale 0 the frame's deltaTime is 0, so the clock keeps its full "02:30" through
        // the wait.
        Do("press LoadRestart.pause", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PauseCanvas"));
        Assert.False(CanvasOn("RCCCanvas"));
        Assert.Equal("02:30", Text("time"));
        Do("press LoadRestart.Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PauseCanvas"));
        Assert.True(CanvasOn("RCCCanvas"));
    }

    [Fact]
    public void PauseButtonHidesTheDrivingUiAndFreezesTime()
    {
        Open("7", ("mode", 2));
        Do("press Pause.pause");
        // Pause.pause is expected to hide the RCCCanvas object, where LoadRestart.pause only
        // disables its Canvas.
        Assert.False(Shown("RCCCanvas"));
        Assert.True(Shown("PauseCanvas"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void FailScreenRestartsOrGoesToTheMenu()
    {
        Open("9", ("mode", 2));
        Do("enter fail zone", "press failwala.Restart");
        Assert.Equal("9", Scene);
        Assert.False(Shown("FailedCanvas"));
        Do("enter fail zone", "press failwala.GoToMainMenu");
        // "01" is built as the main menu, so MenuPanel shows.
        Assert.Equal("01", Scene);
        Assert.True(Shown("MenuPanel"));
    }

    [Theory]
    [InlineData(1, "17", "clear1")]
    [InlineData(2, "4", "clear")]
    [InlineData(3, "27", "clear2")]
    public void FinishRecordsTheModesProgressAndShowsTheClearScreen(int mode, string track, string key)
    {
        Open(track, ("mode", mode));
        // Finishing stores the next track's number under the mode's key, such as 18 for track 17
        // in mode 1.
        Do("enter finish line");
        Assert.Equal(int.Parse(track) + 1, Pref(key));
        Assert.True(Shown("ClearCanvas"));
        Open((int.Parse(track) - 1).ToString());
        // Finishing the track before it leaves the stored value at track + 1, and the car and
        // camera are gone afterwards.
        Do("enter finish line");
        Assert.Equal(int.Parse(track) + 1, Pref(key));
        Assert.False(CanvasOn("RCCCanvas"));
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
        Assert.Null(Camera.main);
    }

    [Fact]
    public void ClearScreenGoesOnRestartsOrGoesToTheMenu()
    {
        Open("17", ("mode", 1));
        Do("enter finish line", "press finishscript.nextlevel");
        Assert.Equal("18", Scene);
        // Restart reloads the same track, so its clear screen is hidden again.
        Do("enter finish line", "press finishscript.Restart");
        Assert.Equal("18", Scene);
        Assert.False(Shown("ClearCanvas"));
        Do("press finishscript.GoToMainMenu");
        Assert.Equal("mainmenu", Scene);
    }

    [Fact]
    public void MirrorShowsOnlyWhileReversing()
    {
        Open("3", ("mode", 2));
        // Six frames let the car's scripts start and run before the mirror is checked.
        Do("wait 0.1");
        Assert.False(Shown("Rear Mirror"));
        // reverse sets direction -1 and canGoReverseNow; forward sets direction back to 1.
        Do("reverse");
        Assert.True(Shown("Rear Mirror"));
        Do("forward");
        Assert.False(Shown("Rear Mirror"));
    }
}
