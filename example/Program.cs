// Plays the Unity host's part: builds the objects of each scene the scripts load, with the values
// the Inspector would hold, and passes typed player input to them, one command a line:
//   press Class.method | click name | enter name | reverse | forward | wait seconds
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The eleven names of the "garage 1" cars, in the order that next and previous step through
    /// them; Cars takes the nine from "Boca 1" to "PetiteXS 1", leaving out "2" and "mobDevice".
    /// </summary>
    static readonly string[] carNames = { "2", "Boca 1", "Bullet351", "Eclipse 1", "ForceZ 1", "Hound 1", "Juggernaut 1", "Spear 1", "Meister 1", "PetiteXS 1", "mobDevice" };

    static void Main()
    {
        // Play starts at the main menu, the first scene the tests and the commands expect.
        Open("mainmenu 1");
        Show();
        string line;
        // Reads until input ends or a script quits; the state is printed again only after a
        // command that was carried out, so a rejected line leaves just its error message.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            if (Do(line))
                Show();
    }

    /// <summary>
    /// Leaves the open scene for the named one and starts it.
    /// </summary>
    public static void Open(string scene)
    {
        // Load calls Engine.build to fill the new scene, so build has to be set before the frame
        // below runs.
        Engine.build = Build;
        // Emptying the list first keeps the old scene's scripts out of the frame below; Load then
        // fills a fresh list through Build.
        Engine.scene.Clear();
        SceneManager.LoadScene(scene);
        // A zero-second frame advances no time and runs Update on the now empty scene, then
        // carries out the pending load and runs Start on every script Build made.
        Engine.Frame(0);
    }

    /// <summary>
    /// Carries out one command, then runs its frames. An unknown command or name is reported and
    /// does nothing.
    /// </summary>
    public static bool Do(string command)
    {
        // Splitting into at most two words keeps names with spaces whole: "enter fail zone" gives
        // the command "enter" and the name "fail zone".
        string[] words = command.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        // Find skips inactive objects, so a hidden object can be neither clicked nor entered.
        var target = GameObject.Find(arg);
        var car = GameObject.FindGameObjectWithTag("Player");
        // Every command runs one 1/60 s frame; wait replaces the count with seconds × 60, rounded,
        // so "wait 0.1" runs 6 frames and "wait 129.5" runs 7770.
        int frames = 1;
        if (words[0] == "press")
        {
            string[] parts = arg.Split('.');
            // The first component on an active object whose type name matches, so "press
            // Garage.next" finds the Garage script even when other objects are hidden.
            var script = Engine.scene.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(c => c.GetType().Name == parts[0]);
            // GetMethod with Type.EmptyTypes matches only a public method without parameters, so
            // private methods and methods with arguments are reported unknown; a name without a
            // dot, or with two, fails the length check.
            if (parts.Length != 2 || script?.GetType().GetMethod(parts[1], Type.EmptyTypes) == null)
                return Unknown(command);
            Engine.Send(script, parts[1]);
        }
        else if (words[0] == "click" && target != null)
        {
            // ScreenPointToRay keeps x and y as they are, so the ray starts at the target's x and
            // y; Raycast then hits the nearest collider within half a unit of them.
            Input.mousePosition = target.transform.position;
            // Button 0 counts as down for this one frame only; Frame sets it back to -1 after
            // OnGUI.
            Input.buttonDown = 0;
        }
        else if (words[0] == "enter" && target != null && car != null)
            target.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
        else if ((words[0] == "reverse" || words[0] == "forward") && car != null)
        {
            bool reverse = words[0] == "reverse";
            var controller = car.GetComponent<RCC_CarControllerV3>();
            // Forward only puts direction back to 1; canGoReverseNow keeps whatever reverse set.
            controller.direction = reverse ? -1 : 1;
            if (reverse)
                controller.canGoReverseNow = true;
        }
        else if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            frames = (int)Math.Round(seconds * 60);
        else
            return Unknown(command);
        // Stops early once a script quits, so no frame runs after Application.Quit.
        for (int i = 0; i < frames && !Engine.quit; i++)
            Engine.Frame(1 / 60f);
        return true;
    }

    static bool Unknown(string command)
    {
        Console.WriteLine("unknown command or name: " + command);
        // False tells Main not to print the state for this line.
        return false;
    }

    /// <summary>
    /// What the player sees: the scene, the shown objects with their texts, canvases, locks and
    /// open buttons, and what is stored.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene \"" + SceneManager.GetActiveScene().name + "\"  timeScale " + Time.timeScale + "  sound paused " + AudioListener.pause);
        // Inactive objects, such as hidden panels and prefabs, are left out.
        foreach (var go in Engine.scene.Where(g => g.activeSelf))
        {
            var text = go.GetComponent<Text>();
            var canvas = go.GetComponent<Canvas>();
            var button = go.GetComponent<Button>();
            // Each mark reads one component: [locked] is an enabled Image, [not drawn] a disabled
            // MeshRenderer, [open] an interactable Button.
            Console.WriteLine("  " + go.name
                + (text != null ? " \"" + text.text + "\"" : "")
                + (canvas != null ? (canvas.enabled ? " [canvas on]" : " [canvas off]") : "")
                + (go.GetComponent<Image>()?.enabled == true ? " [locked]" : "")
                + (go.GetComponent<MeshRenderer>()?.enabled == false ? " [not drawn]" : "")
                + (button != null && button.interactable ? " [open]" : ""));
        }
        // The store is a SortedDictionary, so values print in key order.
        Console.WriteLine("  prefs " + string.Join(", ", PlayerPrefs.stored.Select(p => p.Key + "=" + p.Value)));
    }

    /// <summary>
    /// Builds the objects of the named scene, or returns false for a name the game has no scene of.
    /// </summary>
    public static bool Build(string name)
    {
        // Three names build the same menu, so a script loading any of them finds the same objects.
        if (name == "mainmenu 1" || name == "mainmenu" || name == "01")
        {
            // MenuController is added to an object that already holds an AudioSource, so
            // GetComponent<AudioSource> on it finds one.
            var menu = Add<AudioSource>("MenuController").gameObject.AddComponent<MenuController>();
            menu.Loading = Add<Canvas>("Loading");
            menu.SoundOn = new GameObject("SoundOn");
            menu.SoundOff = new GameObject("SoundOff");
            menu.MenuPanel = new GameObject("MenuPanel");
            // QuitPanel starts hidden while MenuPanel is shown.
            menu.QuitPanel = Hidden(new GameObject("QuitPanel"));
        }
        else if (name == "modes")
            Add<modeSelect>("modeSelect");
        else if (name == "levelSelection")
        {
            Add<levelSelect>("levelSelect").levelnoo = Add<Text>("levelnoo");
            var levels = Add<AudioSource>("levenew").gameObject.AddComponent<levenew>();
            // Fifteen buttons, "level 1" to "level 15", with only the first left open; btn[i] is
            // "level i+1".
            levels.btn = Enumerable.Range(1, 15).Select(i => Add<Button>("level " + i)).ToArray();
            foreach (var b in levels.btn.Skip(1))
                b.interactable = false;
            // Fourteen locks, "lock 2" to "lock 15", one for every button but the first, so img[i]
            // is "lock i+2".
            levels.img = Enumerable.Range(2, 14).Select(i => Add<Image>("lock " + i)).ToArray();
        }
        else if (name == "garage")
        {
            var selector = Add<AudioSource>("CharacterSelector").gameObject.AddComponent<CharacterSelector>();
            selector.Loading = Add<Canvas>("Loading");
            selector.tx = Add<Text>("tx");
            new GameObject("CharacterList");
            selector.characterList = new List<GameObject>();
            selector.characters = Cars(false);
            // 1, 15 and 25 are the first scenes of the ranges modeSelect's comment gives to modes
            // 2, 1 and 3.
            selector.levelname = "1";
            selector.levelname1 = "15";
            selector.levelname2 = "25";
        }
        else if (name == "garage 1")
        {
            // At z -10 the camera's rays start behind every car, which stand at z 0, so Raycast
            // can reach them.
            MainCamera().transform.position = new Vector3(0, 0, -10);
            var garage = Add<Garage>("Garage");
            garage.Loading = Add<Canvas>("Loading");
            garage.levelname = "1";
            garage.cars = carNames.Select(n => new GameObject(n)).ToArray();
            for (int i = 0; i < garage.cars.Length; i++)
            {
                garage.cars[i].AddComponent<Collider>();
                // Car i stands at x = 2i, "Boca 1" at 2 and "mobDevice" at 20; neighbours lie 2
                // units apart, beyond Raycast's half unit, so a click hits one car.
                garage.cars[i].transform.position = new Vector3(2 * i, 0, 0);
                // Only the first car, "2", starts shown.
                garage.cars[i].SetActive(i == 0);
            }
            Add<MenusScript>("MenusScript").levelname = "1";
        }
        else if (int.TryParse(name, out int track) && track >= 1 && track <= 34 && track.ToString() == name)
            Track();
        else
            return false;
        return true;
    }

    static void Track()
    {
        MainCamera();
        new GameObject("Rear Mirror");
        // The arrow starts drawn; its tag lets scripts find it by tag.
        new GameObject("arrow") { tag = "arrow" }.AddComponent<MeshRenderer>();
        var spawn = Add<manager>("spawn point");
        spawn.transform.position = new Vector3(0, 0, 5);
        var cars = Cars(true);
        for (int i = 0; i < cars.Length; i++)
            typeof(manager).GetField("GameObject" + (i + 1)).SetValue(spawn, cars[i]);
        var clock = Add<timer>("timer");
        clock.textmeshProText = Add<Text>("time");
        clock.timeoverMenu = Hidden(new GameObject("time over menu"));
        var main = Add<Canvas>("RCCCanvas");
        var failed = Hidden(new GameObject("FailedCanvas"));
        var paused = Hidden(new GameObject("PauseCanvas"));
        // Pause sits on the RCCCanvas object and is given that object and both hidden canvases.
        var pause = main.gameObject.AddComponent<Pause>();
        pause.RCCCanvas = main.gameObject;
        pause.FailedCanvas = failed;
        pause.PauseCanvas = paused;
        failed.AddComponent<failwala>();
        // The fail zone and the finish line each hold a Collider, an AudioSource and their script,
        // and share the three canvases.
        var fail = Add<Collider>("fail zone").gameObject.AddComponent<AudioSource>().gameObject.AddComponent<LoadRestart>();
        fail.FailedCanvas = failed;
        fail.PauseCanvas = paused;
        fail.MainCanvas = main;
        var finish = Add<Collider>("finish line").gameObject.AddComponent<AudioSource>().gameObject.AddComponent<finishscript>();
        finish.FailedCanvas = failed;
        finish.PauseCanvas = paused;
        finish.MainCanvas = main;
        finish.ClearCanvas = Hidden(new GameObject("ClearCanvas"));
    }

    /// <summary>
    /// The nine car prefabs, kept out of the scene. On a track each is a Player with a collider,
    /// its controller and the mirror control reading it.
    /// </summary>
    static GameObject[] Cars(bool track)
    {
        return carNames.Skip(1).Take(9).Select(n =>
        {
            var car = new GameObject(n);
            // The GameObject constructor puts every new object in the open scene; taking the car
            // out keeps it from being found, started or updated until Instantiate copies it in.
            Engine.scene.Remove(car);
            if (track)
            {
                car.tag = "Player";
                car.AddComponent<Collider>();
                // MirrorControl is given the car's own controller; Instantiate points a copy's
                // field at the copy's controller rather than the prefab's.
                car.AddComponent<MirrorControl>().controller = car.AddComponent<RCC_CarControllerV3>();
            }
            return car;
        }).ToArray();
    }

    static Camera MainCamera()
    {
        // The tag is what Camera.main looks up.
        return new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
    }

    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Hidden(GameObject go)
    {
        // An inactive object is skipped by Find, by the frame loop and by Show.
        go.SetActive(false);
        return go;
    }
}
