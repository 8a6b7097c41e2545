/*
 * Base for all test classes: Run loads a scene and Then feeds it commands, each capturing what
 * Engine writes and failing on error text. Prefs, culture, time scale and Engine.Out are
 * process-wide, so the assembly attribute keeps tests from running in parallel.
 */
using System.Globalization;
using SmartLocalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads a scene of the host and runs typed commands as the host does, from fresh prefs.</summary>
public abstract class Play
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from wiped prefs, English,
    /// invariant culture and normal time.
    /// </summary>
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        LanguageManager.Instance.ChangeLanguage("en");
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        Time.timeScale = 1;
    }

    protected static string Run(string scene, params string[] lines)
    {
        // Loading output gets its own writer. Prefs are not wiped here, so a second Run in one
        // test sees what the first one saved.
        var loading = new StringWriter();
        Engine.Out = loading;
        Host.Load(scene);
        return Checked(loading) + Then(lines);
    }

    /// <summary>More commands in the scene that is loaded.</summary>
    protected static string Then(params string[] lines)
    {
        var output = new StringWriter();
        Engine.Out = output;
        foreach (var line in lines) Host.Execute(line);
        return Checked(output);
    }

    static string Checked(StringWriter output)
    {
        // The checks run once, after the whole batch of commands, on the joined text.
        Assert.DoesNotContain("exception", output.ToString());
        Assert.DoesNotContain("error", output.ToString());
        return output.ToString();
    }

    protected static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();
    protected static Vector3 Pos(string name) => Engine.Find(name).transform.position;
    protected static bool On(string name) => Engine.Find(name).activeSelf;
}
