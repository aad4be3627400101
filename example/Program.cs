// The host: does Unity's part (loads the scene, runs its frames), turns typed lines into a player's actions
// and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Entitas;
using UnityEngine;
using UnityEngine.Video;

public static class Program {

    /// <summary>
    /// Length of one simulated frame in seconds; Frames steps time in these units, and Load reuses
    /// it as the popup's fade and scale durations.
    /// </summary>
    const float frame = 0.1f;
    /// <summary>
    /// Help text, returned instead of a board for any line that Run cannot match.
    /// </summary>
    const string lines = "lines: tap X Y, resolve, start, resume, xp N, wait S, shuffle, close, noads, info";

    /// <summary>
    /// Objects that send broadcasts Unity messages to, in the order they were added.
    /// </summary>
    static readonly List<GameObject> _scene = new List<GameObject>();
    /// <summary>
    /// How many command entities Show has already printed, so each call lists only the ones past
    /// that count.
    /// </summary>
    static int _shownCommands;

    public static ShuffleBoostButton button;
    public static BoosterTutorialPopup popup;
    public static BoostInfo hint;

    public static void Main() {
        Load();
        Console.WriteLine(lines + "\n" + Show());
        string line;
        while ((line = Console.ReadLine()) != null) {
            Console.WriteLine(Run(line));
        }
    }

    /// <summary>
    /// Empties the scene list and the printed-command count, builds the objects, sends the start-up
    /// messages, then runs one frame so the systems have executed once before the first Show.
    /// </summary>
    public static void Load() {
        _scene.Clear();
        _shownCommands = 0;
        add<GameController>();
        button = add<ShuffleBoostButton>();
        button.playAudioOnCDReady = true;
        popup = add<BoosterTutorialPopup>();
        // One frame each, so a show or hide tween finishes within a single Frames step.
        popup.fadeInDuration = popup.scaleDuration = frame;
        popup.background.alpha = 0.8f;
        popup.boostTutorialViewData = new List<BoostTutorialViewData> {
            new BoostTutorialViewData { type = BoostType.Shuffle, icon = new Sprite(), clip = new VideoClip(),
                explanation = "Shuffle gathers the pieces of the most common score in the middle." }
        };
        // The hint sits on the info button, as in the scene.
        hint = button.info.gameObject.AddComponent<BoostInfo>();
        // The info button's object joins the scene list so its BoostInfo hint also gets the
        // broadcast messages.
        _scene.Add(button.info.gameObject);
        // AbstractPopup.Awake deactivates its object, so from then on the popup misses OnEnable,
        // Start and Update until shown.
        send("Awake");
        send("OnEnable");
        send("Start");
        Frames(frame);
    }

    public static string Run(string line) {
        var contexts = Contexts.sharedInstance;
        var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        float number;
        // number is only the TryParse out target; float.Parse then reparses the words that passed.
        var numbers = words.Skip(1).Where(w => float.TryParse(w, out number)).Select(float.Parse).ToArray();
        // Every command is followed by three frames unless it is "wait S", which sets the span
        // itself.
        float seconds = 3 * frame;
        // Rejects an empty line and any line with a non-numeric argument: "tap a 3" yields one
        // number for two arguments and gets the help text.
        if (words.Length == 0 || numbers.Length != words.Length - 1) {
            return lines;
        }
        // The key is the verb plus its argument count, so "tap 2 3" becomes "tap2", while "tap 2"
        // becomes "tap1" and falls to the default.
        switch (words[0] + numbers.Length) {
            // The cast to int truncates: "tap 2.7 1" links cell (2, 1).
            case "tap2": contexts.inputAction.CreateEntity().AddLink((int)numbers[0], (int)numbers[1]); break;
            case "resolve0": contexts.inputAction.CreateEntity().isResolveBoard = true; break;
            case "start0": contexts.inputAction.CreateEntity().isStartRound = true; break;
            case "resume0": contexts.inputAction.CreateResumeGame(); break;
            case "xp1": contexts.gameState.ReplaceTotalXpEvents((int)numbers[0]); break;
            case "wait1": seconds = numbers[0]; break;
            // UI commands invoke the button's onClick directly, as a user click would.
            case "shuffle0": button.boostButton.onClick.Invoke(); break;
            case "close0": popup.closeButton.onClick.Invoke(); break;
            case "noads0": button.noAds.onClick.Invoke(); break;
            case "info0": button.info.onClick.Invoke(); break;
            default: return lines;
        }
        Frames(seconds);
        return Show();
    }

    public static void Frames(float seconds) {
        // Frame count is seconds over the frame length, rounded: wait 1 runs 10 frames, and wait
        // 0.04 rounds to 0 and runs none.
        for (int i = 0; i < Math.Round(seconds / frame); i++) {
            // deltaTime is scaled by timeScale, so at timeScale 0 the systems, tweens and invokes
            // see no time pass, while DOTween still gets the unscaled frame length as its second
            // argument.
            Time.deltaTime = frame * Time.timeScale;
            send("Update");
            DOTween.ManualUpdate(Time.deltaTime, frame);
            MonoBehaviour.RunInvokes(Time.deltaTime);
        }
    }

    public static string Show() {
        var contexts = Contexts.sharedInstance;
        var config = AppServices.configService.gameConfig;
        // Rows print from the top, y = boardHeight - 1 down to 0. An empty cell shows "." and a
        // piece shows its score, so a 3-wide row can read "2 . 1".
        var board = Enumerable.Range(0, config.boardHeight).Reverse().Select(y => string.Join(" ",
            Enumerable.Range(0, config.boardWidth).Select(x => contexts.game.GetEntityWithPosition(x, y))
                .Select(piece => piece == null ? "." : piece.pieceScore.value.ToString())));
        var commands = contexts.command.GetEntities().Skip(_shownCommands).Select(describe).ToArray();
        _shownCommands += commands.Length;
        return "board:\n" + string.Join("\n", board)
            + "\ncommands: " + string.Join("; ", commands)
            + "\nstate: " + string.Join(" ", contexts.gameState.GetEntities().Select(describe).Where(s => s != ""))
            + string.Format("\nbutton: lock {0:0.##}, cooldown {1:0.##}, icon {2}, no-ads label {3}",
                button.lockBackground.fillAmount, button.cooldownImage.fillAmount,
                button.icon.gameObject.activeSelf ? button.icon.sprite.name : "hidden", button.noAds.gameObject.activeSelf ? "shown" : "hidden")
            + "\npopup: " + (popup.gameObject.activeSelf ? "\"" + popup.boosterExplanationTextView.text + "\"" : "hidden")
            + "\ntimeScale " + Time.timeScale + ", hint " + (hint.gameObject.activeSelf ? hint.text.color.ToString() : "hidden");
    }

    // A component and its values, as Name(value, ...); listeners are left out.
    static string describe(Entity entity) {
        // A component without public fields prints as its bare name, such as RoundStarted; one
        // with fields lists their values, such as PieceScore(3). Components are joined by spaces.
        return string.Join(" ", entity.GetComponents().Where(c => !c.GetType().Name.EndsWith("ListenerComponent")).Select(c =>
            c.GetType().Name.Replace("Component", "") + (c.GetType().GetFields().Length == 0 ? ""
                : "(" + string.Join(", ", c.GetType().GetFields().Select(f => f.GetValue(c))) + ")")));
    }

    /// <summary>
    /// Each call makes a new object, so every component added this way lives on its own object in
    /// the scene list.
    /// </summary>
    static T add<T>() where T : Component {
        var gameObject = new GameObject();
        _scene.Add(gameObject);
        return gameObject.AddComponent<T>();
    }

    static void send(string message) {
        foreach (var gameObject in _scene) {
            // Awake goes to every object; other messages go only to active ones.
            if (message == "Awake" || gameObject.activeSelf) {
                gameObject.SendMessage(message);
            }
        }
    }
}
