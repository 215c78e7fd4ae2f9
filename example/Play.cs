// The start: does Unity's part for the game's scripts. It builds the game scene, runs its frames and reads
// commands, one a line, from the file named on the command line or else from standard input:
//   wait SECONDS   frames of 0.02 s of game time
//   tap NAME       a click on the active button of that name (refused when missing, inactive or disabled)
//   touch          a tap on the screen
//   key escape     the Escape (back) key
//   show           the labels on screen, the popups up, the buttons one can tap, the game view's sub-heroes,
//                  vehicles and effects (and slow motion), the hero and the enemies
//   quit           quits the game
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Play
{
    public const float Step = 0.02f;

    public static void Main(string[] args)
    {
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        Start();
        string line;
        while ((line = input.ReadLine()) != null && Run(line)) { }
    }

    public static void Start()
    {
        Engine.Reset();
        GameScene.Register();
        Engine.LoadScene("GameScene");
    }

    // Runs one command; false once the game has quit.
    public static bool Run(string line)
    {
        // Splits off the command from the rest, so a name after tap keeps its inner spaces. A
        // blank line gives no words and is skipped.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            // Rounds to whole frames: wait 1 runs 50, and wait 0.01 rounds half to even and runs
            // none. An argument that is not a number falls to unknown command.
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                for (int i = (int)Math.Round(seconds / Step); i > 0 && !Engine.HasQuit; i--) Engine.Step(Step);
                break;
            case "tap":
                Engine.Step(Step, () => Tap(argument));
                break;
            case "touch":
                Engine.PressMouse(new Vector3(320f, 240f, 0f));
                Engine.Step(Step);
                break;
            // Any other key falls to unknown command.
            case "key" when argument == "escape":
                Engine.PressKey(KeyCode.Escape);
                Engine.Step(Step);
                break;
            case "show":
                Show();
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Engine.Out.WriteLine("unknown command: " + line);
                break;
        }
        // Checked after every command, so Main stops reading once the game has quit, even with
        // input left.
        return !Engine.HasQuit;
    }

    // As NGUI would: only an active button whose BoxCollider is enabled takes a click.
    static void Tap(string name)
    {
        // With several matches, the first active one is taken.
        GameObject button = Engine.Active().FirstOrDefault(go => go.name == name && go.GetComponent<Click>() != null);
        if (button == null || !button.GetComponent<BoxCollider>().enabled)
        {
            Engine.Out.WriteLine("refused: " + name + (button == null ? " is not on screen" : " is disabled"));
            return;
        }
        Click click = button.GetComponent<Click>();
        Engine.Call(click.target, click.method, button);
    }

    // What a tab behind the one that is up holds is not on screen.
    static bool OnScreen(GameObject go)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            // An object with no UIPanel gives null, and null < 0 is false, so only a panel set
            // below depth 0 hides what is under it.
            if (t.GetComponent<UIPanel>()?.depth < 0) return false;
        }
        return true;
    }

    static void Show()
    {
        GameObject[] shown = Engine.Active().Where(OnScreen).ToArray();
        // A label faded out is not on screen either.
        foreach (GameObject go in shown)
        {
            UILabel label = go.GetComponent<UILabel>();
            if (label != null && label.text != "" && label.alpha > 0) Engine.Out.WriteLine(go.name + ": " + label.text.Replace("\n", " "));
        }
        Engine.Out.WriteLine("popups: " + string.Join(" ", shown.Where(GameScene.Popups.Contains).Select(go => go.name)));
        Engine.Out.WriteLine("buttons: " + string.Join(" ", shown.Where(go => go.GetComponent<Click>() != null
            && go.GetComponent<BoxCollider>().enabled).Select(go => go.name)));
        // Names must match whole, with a single digit after SubHero or Vehicle.
        Engine.Out.WriteLine("view: " + string.Join(" ", shown.Select(go => go.name).Where(name => Regex.IsMatch(name,
            "^(SubHero[0-9]|Vehicle[0-9]|TouchEffect|HitEffect|BossDead|MedalEffect|UpgradeEffect|CostumeEffect|FeverAnimation)$"))
            .Concat(Time.timeScale < 1f ? new[] { "slow motion" } : new string[0])));
        OnePushMan opm = UserInfo.GetInstance().GetComponent<OnePushMan>();
        Engine.Out.WriteLine("hero: x " + opm._playerSprite.transform.localPosition.x.ToString("F1") + ", "
            + (opm.isTriggerEnemy ? "fighting, " : "running, ") + opm._playerSprite.GetComponent<Animator>().state);
        foreach (MinionObject minion in UnityEngine.Object.FindObjectsOfType<MinionObject>())
        {
            // A minion with no vitality left shows as beaten even while it is still the one being
            // fought.
            Engine.Out.WriteLine("enemy: x " + minion.transform.localPosition.x.ToString("F1") + ", vitality " + minion.fVital + "/" + minion.fVitalMax
                + (minion.fVital == 0 ? ", beaten" : minion == opm.minion ? ", fighting" : ", walking in"));
        }
    }
}
