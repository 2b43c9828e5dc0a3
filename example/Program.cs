// The host's part, which Unity plays in the game: builds each scene that the scripts load, wired as a scene file
// would be, runs the frames at 60 a second from typed lines, presses the buttons and prints what each screen shows.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

Screens.Start();
string line;
// Screens.Start loads scene 0 and prints its number before any input is read.
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    Screens.Play(line);
    Console.WriteLine(Screens.Show());
}

public static class Screens
{
    /// <summary>
    /// Build sets these fields: the level ones only when scene 1 loads, the menu ones for any other
    /// scene. A field left from an earlier scene still points at objects that are no longer in
    /// Engine.objects.
    /// </summary>
    public static marioMovement runner;
    public static GooseMovement[] geese;
    public static GameObject[] pickups;
    public static GameObject camera;
    public static Text timerText;
    public static buttonController buttons;
    public static Text winsText;
    public static GameObject menuGoose;

    // Begins at scene 0, as a Unity build does.
    public static void Start()
    {
        Engine.buildScene = Build;
        Engine.Load(0);
    }

    private static void Build(int scene)
    {
        Console.WriteLine("scene " + scene);
        // Every build index but 1 gets the same screen: a button controller, the wins text with
        // winCount pointed at it, and the goose from gooseMov.
        if (scene != 1)
        {
            buttons = new GameObject().AddComponent<buttonController>();
            winsText = new GameObject().AddComponent<Text>();
            new GameObject().AddComponent<winCount>().wins = winsText.gameObject;
            menuGoose = new GameObject();
            menuGoose.AddComponent<gooseMov>();
            return;
        }
        // A 1 by 1 box at the origin never overlaps the ground, since |0 - (-1)| * 2 = 2 is not
        // below 1 + 1.
        GameObject body = Box("Untagged", 0, 0);
        body.AddComponent<Rigidbody2D>();
        runner = body.AddComponent<marioMovement>();
        runner.animator = body.AddComponent<Animator>();
        // The foot box spans y -0.6 to -0.4. It overlaps the ground's top at -0.5, because 0.5 * 2
        // = 1 < 0.2 + 1. As a child it keeps its offset while the runner moves.
        Box("Untagged", 0, -0.5f, 0.8f, 0.2f, body).AddComponent<Grounded>();
        // The ground is centred at x 50 and 200 wide, so it spans x -50 to 150 with its top at y
        // -0.5.
        Box("Ground", 50, -1, 200, 1);
        // Tests and Show use this order: index 0 is the coffee and index 1 the poop.
        pickups = new[] { Box("Coffee", 3, 0), Box("Poop", 16, 0) };
        pickups[0].AddComponent<Coffee>();
        geese = new[] { 12f, 24f }.Select(x =>
        {
            GameObject goose = Box("Goose", x, 0.5f);
            // The goose's foot box spans y -0.6 to 0, so it starts on the ground, while the
            // goose's own box at y 0.5 does not.
            Box("Untagged", x, -0.3f, 0.5f, 0.6f, goose).AddComponent<GroundedGoose>();
            GooseMovement movement = goose.AddComponent<GooseMovement>();
            movement.animatorg = goose.AddComponent<Animator>();
            return movement;
        }).ToArray();
        Box("Flag", 30, 0);
        Box("Boundary", -3, 0, 1, 10);
        camera = new GameObject();
        camera.AddComponent<cameraFollow>().player = body.transform;
        timerText = new GameObject().AddComponent<Text>();
        timerText.gameObject.AddComponent<Timer>().timerText = timerText;
    }

    public static GameObject Box(string tag, float x, float y, float width = 1, float height = 1, GameObject parent = null)
    {
        GameObject box = new GameObject(tag);
        // The parent is set before the position, so x and y are world coordinates and the child
        // stores only its offset.
        box.transform.parent = parent?.transform;
        box.transform.position = new Vector3(x, y, 0);
        box.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return box;
    }

    // A line holds the keys held and a frame count (1 when left out), or off level 1 a button's method name.
    public static void Play(string line)
    {
        // An empty line gives no words, so it runs one frame with no keys held.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only a lone word off level 1 is looked up as a button. DeclaredOnly keeps inherited
        // methods such as ToString from matching.
        MethodInfo button = words.Length == 1 && Engine.scene != 1
            ? typeof(buttonController).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            : null;
        // The button runs before the frame, so the scene it requests loads at the end of the one
        // frame run below.
        button?.Invoke(buttons, null);
        // For example, "right 60" runs 60 frames, "right" runs 1, "60" runs 60 with no keys, and a
        // button line runs 1.
        int frames = button == null && words.Length > 0 && int.TryParse(words[^1], out int count) ? count : 1;
        // Each line replaces the held set, so a key not repeated is released. GetButtonDown fires
        // on a line's first frame only if the previous line lacked the key.
        Input.keys = words.Where(w => !int.TryParse(w, out _)).ToHashSet();
        for (int i = 0; i < frames; i++)
            Engine.RunFrame();
    }

    public static string Show()
    {
        // Any scene but 1 shows the menu fields.
        if (Engine.scene != 1)
            return $"screen {Engine.scene}: {winsText.text}; menu goose at {menuGoose.transform.position}";
        return $"runner at {runner.transform.position}, velocity {runner.GetComponent<Rigidbody2D>().velocity}, {Values(runner.animator)}"
            + $"\ncamera at {camera.transform.position}\ngeese: "
            + string.Join("; ", geese.Where(g => Engine.objects.Contains(g.gameObject)).Select(g => $"at {g.transform.position} {Values(g.animatorg)}"))
            + "\npickups left: " + string.Join(", ", pickups.Where(Engine.objects.Contains).Select(p => p.tag))
            + $"\n{timerText.text} ({timerText.color})";
    }

    private static string Values(Animator animator) => string.Join(", ", animator.parameters.Select(p => p.Key + " " + p.Value));
}
