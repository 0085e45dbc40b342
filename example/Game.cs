/*
 * Runs the game from typed commands. Start points the engine's scene builder at Scenes.Build,
 * loads the first scene and plays one frame. Do then splits each line into words, looks up the one
 * or two objects the command names, and acts on them. Most commands end by playing a frame so the
 * scripts react at once, while move, show, prefs and gizmos change or print state without
 * advancing time. Touch sends the trigger and collision messages by hand, and Show prints the
 * active hierarchy depth-first, one line per object.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: starts the build at MainMenu, runs the frames and turns the player's
/// typed commands into clicks, keys, moves, triggers and collisions.
/// </summary>
public static class Game
{
    public const string Commands = "commands: click OBJECT METHOD [NUMBER] | key KEY | wait SECONDS | enter A B | leave A B | hit A B | move OBJECT X Y Z | show [OBJECT] | prefs | gizmos";

    public static void Start()
    {
        Application.identifier = "com.studio.carracing";
        // Must be set before Load, which calls the builder to make the scene's objects.
        Engine.sceneBuilder = Scenes.Build;
        Engine.Load(Engine.scenes[0]);
        // Load only wakes the objects; this frame runs their Start and first Update before any
        // command arrives.
        Frame();
    }

    /// <summary>One frame; when it ends in a scene load, the new scene's first frame too.</summary>
    static void Frame()
    {
        // Engine.Frame answers true when a scene was loaded at its end, so the new scene's Start
        // and first Update run before the next command.
        if (Engine.Frame()) Engine.Frame();
    }

    /// <summary>An object by its name, or failing that by its tag.</summary>
    public static GameObject Named(string name)
    {
        // Both lookups search only active objects in the scene, so a prefab or an object under an
        // inactive parent gives null. A name wins over a tag: "Player" finds an object named
        // Player before the first one tagged Player.
        return GameObject.Find(name) ?? GameObject.FindWithTag(name);
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same under any system locale.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    public static void Do(string line)
    {
        // Repeated spaces make no empty words, and a blank line gives no words and does nothing.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        // How many words after the command are object names. For example, "hit Car1(Clone) Wall"
        // takes two, while key, wait, prefs and gizmos take none.
        int objects = word[0] switch { "click" or "move" or "show" => 1, "enter" or "leave" or "hit" => 2, _ => 0 };
        // Take stops early when there are fewer words, so a bare "show" gives an empty array and
        // shows the whole screen.
        var found = word.Skip(1).Take(objects).Select(Named).ToArray();
        int missing = Array.IndexOf(found, null);
        if (missing >= 0)
        {
            // Word indices are one ahead of found because word[0] is the command. For "hit Car1
            // Nope", found[1] is null and word[2] is printed.
            Console.WriteLine("no object " + word[missing + 1]);
            return;
        }
        switch (word[0])
        {
            // A case whose guard fails falls through to default and prints the command list.
            // "click Button" without a method is one example.
            case "click" when word.Length >= 3:
                EventSystem.current.currentSelectedGameObject = found[0];
                // The message goes to the object's scripts and then to each ancestor's.
                // Engine.Call converts the boxed number to the method's parameter type, so "2" can
                // reach an int parameter.
                found[0].SendMessageUpwards(word[2], word.Length > 3 ? (object)Number(word[3]) : null);
                Frame();
                break;
            // Only names that KeyCode defines parse. The key counts as down for this one frame,
            // since Frame clears keysDown at its end.
            case "key" when word.Length == 2 && Enum.TryParse(word[1], out KeyCode key):
                Engine.keysDown.Add(key);
                Frame();
                break;
            case "wait" when word.Length == 2:
                // Seconds become whole frames: "wait 1" with frameTime 0.02 plays 50 frames. Under
                // Time.timeScale 0.5 those frames advance game time by only 0.5 s. The loop stops
                // early once the game quits.
                for (int frames = (int)Math.Round(Number(word[1]) / Engine.frameTime); frames > 0 && !Engine.quit; frames--) Frame();
                break;
            case "enter" when word.Length == 3:
            case "leave" when word.Length == 3:
            case "hit" when word.Length == 3:
                Touch(word[0], found[0], found[1]);
                Frame();
                break;
            case "move" when word.Length == 5:
                // Plays no frame, so scripts see the new position only with the next command that
                // does.
                found[0].transform.position = new Vector3(Number(word[2]), Number(word[3]), Number(word[4]));
                break;
            case "show":
                Console.Write(Show(found.FirstOrDefault()));
                break;
            case "prefs":
                if (File.Exists(Engine.prefsFile)) Console.Write(File.ReadAllText(Engine.prefsFile));
                break;
            case "gizmos":
                Engine.DrawGizmos();
                break;
            default:
                Console.WriteLine(Commands);
                break;
        }
    }

    /// <summary>Two colliders start or stop touching, or collide: each side's scripts hear of the other, as long as both colliders are on.</summary>
    static void Touch(string how, GameObject a, GameObject b)
    {
        Collider first = a.GetComponent<Collider>(), second = b.GetComponent<Collider>();
        // Nothing is sent when either object lacks a collider or has it switched off.
        if (first == null || second == null || !first.enabled || !second.enabled) return;
        if (how == "hit")
        {
            // Each side gets a Collision naming the other's collider, a before b.
            a.SendMessage("OnCollisionEnter", new Collision { collider = second });
            b.SendMessage("OnCollisionEnter", new Collision { collider = first });
            return;
        }
        // Any kind other than "enter" sends the exit message; Do passes only enter and leave here.
        var method = how == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
        a.SendMessage(method, second);
        b.SendMessage(method, first);
    }

    /// <summary>What the screen shows: the active objects with their state, and the scene's music, sky and textures.</summary>
    public static string Show(GameObject under)
    {
        var text = new StringBuilder();
        if (under == null)
        {
            // The scene header appears only when the whole screen is shown.
            text.AppendLine("scene " + SceneManager.GetActiveScene().name + ", skybox " + (RenderSettings.skybox?.name ?? "none") + ", textures " + Scenes.Road.mainTexture + " " + Scenes.Mountain.mainTexture);
            foreach (var root in Engine.Roots()) Show(root, 0, text);
        }
        else Show(under, 0, text);
        return text.ToString();
    }

    static void Show(GameObject go, int depth, StringBuilder text)
    {
        // An inactive object is skipped together with all of its children.
        if (!go.activeInHierarchy) return;
        text.Append(new string(' ', 2 * depth)).Append(go.name);
        if (go.tag != "Untagged") text.Append(" [" + go.tag + "]");
        if (go.isStatic) text.Append(" static");
        // Each component appends at most one note: the first matching case wins. For example, a
        // switched-off Text shows its text, not "Text off", because only a Behaviour that no
        // earlier case caught reaches the last case.
        foreach (var c in go.GetComponents<Component>())
        {
            switch (c)
            {
                case Text t: text.Append(" \"" + t.text + "\""); break;
                case Image i: text.Append(" fill " + i.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) + (i.sprite ? " sprite " + i.sprite.name : "")); break;
                case Slider s: text.Append(" slider " + s.value.ToString("0.##", CultureInfo.InvariantCulture)); break;
                case Button b: text.Append(" " + b.colors.normalColor); break;
                case AudioSource a: text.Append(a.isPlaying ? " music playing" : " music stopped"); break;
                case DOTweenAnimation d when d.played != "": text.Append(" played " + d.played); break;
                case Rigidbody r when r.isKinematic: text.Append(" kinematic"); break;
                case Collider k when !k.enabled: text.Append(" collider off"); break;
                case MeshRenderer m when !m.enabled: text.Append(" mesh off"); break;
                case Behaviour h when !h.enabled: text.Append(" " + h.GetType().Name + " off"); break;
            }
        }
        var position = go.transform.position;
        // An object at the world origin gets no position note.
        if (position.x != 0 || position.y != 0 || position.z != 0) text.Append(" at " + position);
        text.AppendLine();
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, depth + 1, text);
    }
}
