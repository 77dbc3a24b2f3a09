// Plays the Unity host's part in a console: builds the splash and game scenes in code with the
// game's classes, runs the frames and turns typed commands into touches, clicks and contacts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// One frame lasts a sixtieth of a second, and each Engine.Step adds this to Time.time. A
    /// command's effect is therefore read in frames, not in real time.
    /// </summary>
    public const float Frame = 1f / 60;
    /// <summary>
    /// Frames run after each command except frames, show and the help text. They let the frame's
    /// Update calls, any Destroy and any pending LoadLevel take effect before the next command
    /// reads the state.
    /// </summary>
    const int After = 5;
    const string Help = "commands: touch X1 Y1 X2 Y2 | mouse X1 Y1 X2 Y2 | land | fall left|right"
        + " | click retry|leader|contin|share|bottle | key R|Escape | frames N | show";
    /// <summary>
    /// The words click accepts. Each is also the name BuildGame gives a button object, and Find
    /// looks it up by that name.
    /// </summary>
    static readonly string[] Buttons = { "retry", "leader", "contin", "share", "bottle" };

    /// <summary>
    /// These are public so the tests can read the current scene. BuildGame assigns them again on
    /// every load of the game scene, so a reference kept from before a reload points at objects no
    /// longer in Engine.objects.
    /// </summary>
    public static Rigidbody2D board;
    public static SwipeDetector swipe;
    public static gameController game;
    /// <summary>
    /// Show reports these decorative objects. They are held here so that Show can still print one
    /// after Engine.Step has removed it from Engine.objects.
    /// </summary>
    static GameObject[] effects;

    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>Registers the scenes, loads the splash and runs until the game scene has started.</summary>
    public static void Start()
    {
        // Reset comes first, so every call, one per test, starts with no prefs, no scenes, a zero
        // clock and no input.
        Engine.Reset();
        // The order of registration sets the indices: splash is 0 and hatflip is 1.
        // Application.LoadLevel resolves both an index and a name against this list.
        Engine.AddScene("splash", () => Add<splashController>("splash"));
        Engine.AddScene("hatflip", BuildGame);
        Engine.Load(0);
        // Step applies a pending LoadLevel only at the end of a frame. When this loop ends, the
        // game scene's objects exist but none has run Start yet.
        while (Application.loadedLevel == 0)
            Engine.Step(Frame);
        // This extra frame runs Start, and then a first Update, on the game scene's behaviours
        // before any command arrives.
        Engine.Step(Frame);
    }

    /// <summary>
    /// This runs on every load of level 1, after Load has emptied Engine.objects. Each scene
    /// therefore gets fresh objects, and the game classes get fresh fields.
    /// </summary>
    static void BuildGame()
    {
        board = Add<Rigidbody2D>("board");
        // This collider is the one land and fall pass as the contact.
        board.gameObject.AddComponent<Collider2D>();
        swipe = Add<SwipeDetector>("swipe");
        swipe.target = board;
        swipe.test = Add<Text>("test");
        swipe.slide = Add<AudioSource>("slide");
        game = Add<gameController>("game");
        // The retry button starts inactive. The newbest text, confetti, strike and the hats also
        // start inactive.
        game.retry = Add<Button>("retry", false);
        game.leader = Add<Button>("leader");
        game.contin = Add<Button>("contin");
        game.share = Add<Button>("share");
        game.bottle = Add<Button>("bottle");
        game.ins = Obj("ins");
        game.confetti = Obj("confetti", false);
        game.strike = Obj("strike", false);
        // One object is made per slot, and gameController fixes the array's length.
        for (int i = 0; i < game.hats.Length; i++)
            game.hats[i] = Obj("hat" + i, false);
        game.curscore = Add<Text>("curscore");
        game.lastscore = Add<Text>("lastscore");
        game.bestscore = Add<Text>("bestscore");
        game.newbest = Add<Text>("newbest", false);
        game.gameover = Add<AudioSource>("gameover");
        game.right = Add<AudioSource>("right");
        // The four checkgame objects differ only by name. The land and fall commands reach them by
        // name through Find.
        foreach (var name in new[] { "trigger_bottom_left", "trigger_bottom_right", "GAMEOVERTrigger_left", "GAMEOVERTrigger_right" })
            Add<checkgame>(name);
        var timed = Add<autoDestruct>("tip");
        timed.timer = 3f;
        var hint = Add<RawImage>("arrow");
        hint.gameObject.AddComponent<loopposition>();
        hint.transform.localPosition = new Vector3(0, -160, 0);
        effects = new[] { Add<Pounce>("title").gameObject, Add<RotateObject>("coin").gameObject,
            Add<TranslateObject>("cloud").gameObject, timed.gameObject, hint.gameObject };
    }

    static GameObject Obj(string name, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, bool active = true) where T : Component, new() => Obj(name, active).AddComponent<T>();

    /// <summary>
    /// First throws if no loaded object has the name. Every name passed here is one that BuildGame
    /// creates.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    /// <summary>Carries out one typed command, then runs a few frames.</summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Each word after the command is parsed with the invariant culture, and a non-number
        // becomes NaN. For example, "touch 1 2 x 4" gives NaN at index 2, so numbers is false and
        // the help is printed.
        var n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
        bool numbers = n.Length > 0 && !n.Any(float.IsNaN);
        // This is null when there is no second word, so that case's guard fails.
        string arg = words.ElementAtOrDefault(1);
        switch (words.FirstOrDefault())
        {
            // The touch begins at the first point and ends at the second one frame later. Step
            // clears the input after each frame, so the Ended touch is read in the first of the
            // After frames.
            case "touch" when numbers && n.Length == 4:
                Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(n[0], n[1]) } };
                Engine.Step(Frame);
                Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(n[2], n[3]) } };
                break;
            case "mouse" when numbers && n.Length == 4:
                Input.mouseDown = true;
                Input.mousePosition = new Vector3(n[0], n[1]);
                // MouseSwipe is called directly while the down state is set. After one frame,
                // which clears the input, it is called again with the up state, and that up flag
                // lasts into the first After frame.
                swipe.MouseSwipe();
                Engine.Step(Frame);
                Input.mouseUp = true;
                Input.mousePosition = new Vector3(n[2], n[3]);
                swipe.MouseSwipe();
                break;
            // The board's collider is sent to the left bottom trigger first, then to the right
            // one.
            case "land" when words.Length == 1:
                Find("trigger_bottom_left").SendMessage("OnTriggerEnter2D", board.GetComponent<Collider2D>());
                Find("trigger_bottom_right").SendMessage("OnTriggerEnter2D", board.GetComponent<Collider2D>());
                break;
            case "fall" when arg == "left" || arg == "right":
                Find("GAMEOVERTrigger_" + arg).SendMessage("OnTriggerStay2D", board.GetComponent<Collider2D>());
                break;
            case "click" when Buttons.Contains(arg):
                var button = Find(arg).GetComponent<Button>();
                // A click counts only if the button's object is active and the Button is enabled,
                // so a hidden or disabled button ignores it.
                if (button.gameObject.activeSelf && button.enabled)
                    button.onClick.Invoke();
                break;
            case "key" when arg == "R" || arg == "Escape":
                // The key stays in keysDown until the end of the next Step, so the first After
                // frame's Update sees it.
                Input.keysDown.Add(Enum.Parse<KeyCode>(arg));
                break;
            case "frames" when numbers && n.Length == 1:
                // A fractional count rounds up: "frames 2.5" runs 3 steps, for i = 0, 1 and 2. No
                // After frames follow.
                for (int i = 0; i < n[0] && !Engine.quit; i++)
                    Engine.Step(Frame);
                return;
            case "show" when words.Length == 1:
                Show();
                return;
            default:
                Console.WriteLine(Help);
                return;
        }
        for (int i = 0; i < After && !Engine.quit; i++)
            Engine.Step(Frame);
    }

    static void Show()
    {
        // Every object with a Text component is listed. Newlines are shown as spaces, and a null
        // text prints as nothing after the colon.
        foreach (var text in Engine.objects.Select(o => o.GetComponent<Text>()).Where(t => t != null))
            Console.WriteLine(text.name + ": " + text.text?.Replace("\n", " "));
        var shown = new[] { game.retry.gameObject, game.newbest.gameObject, game.confetti, game.strike, game.ins }
            .Concat(game.hats).Where(o => o.activeSelf).Select(o => o.name);
        Console.WriteLine("shown: " + string.Join(" ", shown));
        Console.WriteLine($"board: position {board.transform.position} force {board.totalForce} torque {board.totalTorque:F2}");
        foreach (var o in effects)
        {
            var t = o.transform;
            // "Destroyed" means the object was removed from Engine.objects, and "hidden" means it
            // is inactive. The color prints only for an object with a RawImage; for the others it
            // is blank.
            string state = !Engine.objects.Contains(o) ? " (destroyed)" : o.activeSelf ? "" : " (hidden)";
            Console.WriteLine($"{o.name}{state}: position {t.position} scale {t.localScale} rotation {t.eulerAngles} {o.GetComponent<RawImage>()?.color}");
        }
    }
}
