/*
 * Builds small scenes on the host engine and drives them frame by frame from Main. Scenes creates
 * game objects, wires the level's scripts to them, then runs one Host.Frame so their Awake and
 * Start have run before the scene is returned; Play and Tap advance further frames at a fixed 60 a
 * second. Main loads three scenes in turn, the Permutations word, the cut-and-decorate level and
 * the strip level, each clearing the one before, and prints what it observes.
 */
using System;
using System.Linq;
using Dreamteck.Splines;
using UnityEngine;

/// <summary>
/// Builds the scenes as the editor would hold them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The object registers with the host as it is built; passing false keeps its scripts from
    /// running until SetActive(true), because Host.Frame skips inactive objects.
    /// </summary>
    static GameObject Make(string name, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Add<T>(string name, bool active = true) where T : Component, new() => Make(name, active).AddComponent<T>();

    /// <summary>
    /// Both level scenes call this so CanvasManager.Instance and Audiomanager.Instance exist; the
    /// clips are empty named objects, and the host's AudioSource prints a clip's name when it
    /// plays.
    /// </summary>
    static void Interface()
    {
        CanvasManager canvas = Add<CanvasManager>("Canvas");
        canvas.LevelImage = Make("Level Image");
        canvas.Hint = Make("Hint");
        canvas.tapToCut = Make("Tap To Cut", false).transform;
        canvas.DecorateButton = Make("Decorate Button", false);
        canvas.levelWinPanel = Make("Win Panel", false);
        Audiomanager audio = Add<Audiomanager>("Audio");
        audio.CutterAudioSource = Add<AudioSource>("Cutter Sound");
        audio.CutterAudioSource.clip = new AudioClip { name = "cutter" };
        audio.EffectsAudioSource = Add<AudioSource>("Sounds");
        audio.LiftingClip = new AudioClip { name = "lifting" };
        audio.LastParticleClip = new AudioClip { name = "last particle" };
        audio.JumpClip = new AudioClip { name = "jump" };
    }

    public static PathController CutLevel()
    {
        // Clearing first marks the previous scene's objects destroyed, so they test false and the
        // new Canvas and Audio scripts take over the static Instance fields in their Awake.
        Host.Clear();
        Add<Camera>("Main Camera");
        Make("Directional Light");
        Interface();
        PathController level = Add<PathController>("Level");
        level.splineMesh = Add<SplineMesh>("Line");
        level.planeline = Add<SplineMesh>("Plane Line");
        level.cutter = Add<SplineFollower>("Cutter", false);
        level.CutterParticle = level.cutter.gameObject.AddComponent<ParticleSystem>();
        level.RollerParent = Make("Piece");
        level.LastEffect = Make("Last Effect");
        level.TargetCamera = Make("Camera Target").transform;
        level.TargetCamera.position = new Vector3(0, 8, -4);
        level.TargetCamera.rotation = Quaternion.Euler(new Vector3(45, 0, 0));
        level.finalPositionY = 2;
        level.Lastposition = new Vector3(3, 0.5f, 0);
        level.LastRotation = new Vector3(0, 90, 0);
        level.LastScale = new Vector3(0.5f, 0.5f, 0.5f);
        level.Directionlit = new Vector3(50, -30, 0);
        level.zoomingDistance = 20;
        level.optionalFieldofviewChange = 10;
        Host.Frame();
        return level;
    }

    public static Rollers[] StripLevel(int count)
    {
        Host.Clear();
        Interface();
        Add<GameManager>("Game Manager").layerHeight = 0.1f;
        Add<LevelCompleteManager>("Level Complete Manager").rollerCount = count;
        Rollers[] strips = new Rollers[count];
        for (int i = 0; i < count; i++)
        {
            GameObject strip = Make("Strip " + (i + 1));
            strips[i] = strip.AddComponent<Rollers>();
            strips[i].correctOrder = i + 1;
            strips[i].startValue = 1;
            strip.AddComponent<MegaBend>().gizmoPos.x = 1;
            strip.AddComponent<MeshCollider>();
            strip.AddComponent<MegaModifiers>();
        }
        Host.Frame();
        return strips;
    }

    public static void Words(string word)
    {
        Host.Clear();
        // The one frame below runs the Permutations script's Awake and Start; GameTests expects
        // every ordering of the word on the console by then.
        Add<Permutations>("Permutations").str = word;
        Host.Frame();
    }

    // Taps as Unity does, through OnMouseDown.
    public static void Tap(Rollers strip)
    {
        // Calls OnMouseDown on every script of the strip, then gives it one second, 60 frames of a
        // fixed 1/60 s.
        strip.gameObject.SendMessage("OnMouseDown");
        Play(60);
    }

    public static void Play(int frames, bool mouseHeld = false, Func<bool> done = null)
    {
        // done is checked before each frame, so a condition already true runs no frame; Play(600,
        // false, cond) stops at the first check after cond turns true, or after 10 s.
        for (int i = 0; i < frames && (done == null || !done()); i++)
        {
            Host.Frame(mouseHeld);
        }
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        string word = args.Length > 0 ? args[0] : "abc";
        // int.Parse throws on a non-numeric entry; taps are 1-based strip numbers, so 0 would
        // index outside the array.
        int[] taps = (args.Length > 1 ? args[1] : "2,1,3").Split(',').Select(int.Parse).ToArray();
        Console.WriteLine($"Orderings of {word}:");
        Scenes.Words(word);

        PathController level = Scenes.CutLevel();
        Transform piece = level.RollerParent.transform;
        GameObject button = CanvasManager.Instance.DecorateButton;
        // Waits up to 10 s for the line to finish drawing, then holds the mouse 2 s and releases
        // it 1 s; the two cutter readings show whether cutting pauses on release.
        Scenes.Play(600, false, () => level.splineMesh.clipTo >= 1);
        Scenes.Play(120, true);
        float held = level.cutter.clipTo;
        Scenes.Play(60);
        Console.WriteLine($"Line drawn; cut {held:P0} after 2 s held, {level.cutter.clipTo:P0} after 1 s let go");
        Scenes.Play(600, true, () => level.once);
        Scenes.Play(600, false, () => button.activeInHierarchy);
        Console.WriteLine($"Cut: cutter shown {level.cutter.gameObject.activeInHierarchy}, piece at y {piece.position.y}, decorate shown {button.activeInHierarchy}");
        level.cameraswitching();
        Scenes.Play(600);
        Console.WriteLine($"Decorated: piece at {piece.position}, {piece.rotation.eulerAngles}, {piece.localScale}; field of view {Camera.main.fieldOfView}; win panel and last effect {CanvasManager.Instance.levelWinPanel.activeInHierarchy && level.LastEffect.activeInHierarchy}");

        // Builds as many strips as the largest tap number, 3 for the default 2,1,3.
        Rollers[] strips = Scenes.StripLevel(taps.Max());
        foreach (int tap in taps)
        {
            Scenes.Tap(strips[tap - 1]);
            Console.WriteLine($"Strip {tap} tapped: order [{string.Join(",", LevelCompleteManager.instance.currentOrder)}], win panel {CanvasManager.Instance.levelWinPanel.activeInHierarchy}");
        }
    }
}
