using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide player, as Unity is: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game through the example's scene, each test in a data folder of its own.
static class Game
{
    public static string Folder;
    static StringWriter output, log;

    public static UserInfo User { get { return UserInfo.GetInstance(); } }

    public static OnePushMan Hero { get { return User.GetComponent<OnePushMan>(); } }

    public static string Output { get { return output.ToString(); } }

    // Starts the game as a new process would (the scripts' static fields cleared); a new data folder unless one is given.
    public static void Start(string folder = null)
    {
        // Compiler-generated types, constants and readonly statics are left alone.
        foreach (FieldInfo field in typeof(UserInfo).Assembly.GetTypes().Where(type => !type.IsDefined(typeof(CompilerGeneratedAttribute)))
            .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(field => !field.IsLiteral && !field.IsInitOnly))
        {
            // Value types get their default (0, false), references null.
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        // Each call without a folder makes a new temporary folder, so saves never carry over
        // between tests.
        Folder = folder ?? Directory.CreateTempSubdirectory("opm-test").FullName;
        Environment.SetEnvironmentVariable("OPM_DATA", Folder);
        // A fixed seed makes random rolls such as criticals and revival medals repeat from run to
        // run.
        UnityEngine.Random.InitState(7);
        Engine.Out = output = new StringWriter();
        // Logs are captured here so Run can fail on any logged exception.
        Console.SetError(log = new StringWriter());
        Play.Start();
    }

    // A saved game past the tutorial and the intro story, with these values in it, started afresh.
    public static void StartSaved(params (string key, object value)[] values)
    {
        Start();
        Run("wait 0.02");
        PlayerPrefs.SetInt("Tutorial", 1);
        PlayerPrefs.SetInt("PopupStep", 1);
        foreach ((string key, object value) in values)
        {
            // Ints and floats are stored as such. Anything else is stored as invariant-culture
            // text, so keys the game reads as text must be passed as strings.
            if (value is int number) PlayerPrefs.SetInt(key, number);
            else if (value is float real) PlayerPrefs.SetFloat(key, real);
            else PlayerPrefs.SetString(key, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }
        PlayerPrefs.Save();
        // Restarting on the same folder makes the game load the values just saved.
        Start(Folder);
    }

    // Runs the example's commands and gives back what they printed; no script may throw.
    public static string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands) Play.Run(command);
        Assert.DoesNotContain("Exception", log.ToString());
        return output.ToString().Substring(from);
    }

    // Plays frame by frame until the condition holds; fails when it does not within the given game time.
    public static void Until(Func<bool> condition, float seconds)
    {
        // Time counts game time by Play.Step per frame. A condition already true plays no frame.
        for (float time = 0; !condition(); time += Play.Step)
        {
            Assert.True(time < seconds, "not within " + seconds + " s");
            Run("wait 0.02");
        }
    }

    // The `view:` line of `show`: the game view's sub-heroes, vehicles and effects up, and slow motion.
    public static string View() { return Run("show").Split('\n').Single(line => line.StartsWith("view: ")).TrimEnd('\r'); }

    public static MinionObject Enemy { get { return UnityEngine.Object.FindObjectsOfType<MinionObject>().FirstOrDefault(); } }

    public static string Text(int id) { return User.GetStringWithID(id); }

    public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(go => go.name == name); }

    public static string Label(string name) { return Find(name)?.GetComponent<UILabel>().text; }

    public static bool Shown(string name) { return Find(name) != null; }

    public static bool Enabled(string button) { return Find(button).GetComponent<BoxCollider>().enabled; }
}
