using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with no saved progress, normal time and English, and plays through the host.</summary>
public abstract class HostTest
{
    protected HostTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Localize.currentLanguage = "English";
        StagesSelectionWithAnimation.Counter = 0;
    }

    protected static void Play(params string[] commands)
    {
        foreach (string command in commands)
            Host.Execute(command);
    }

    protected static GameObject Obj(string name) => Engine.Objects.Last(o => o.name == name);

    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();

    /// <summary>The names of the object's children that are shown.</summary>
    protected static string[] ShownChildren(string name) =>
        Obj(name).transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();

    protected static void Open(string scene, params (string key, int value)[] saved)
    {
        foreach ((string key, int value) in saved)
            PlayerPrefs.SetInt(key, value);
        Host.Load(scene);
    }

    /// <summary>What the commands log, as the host prints it.</summary>
    protected static string Logged(params string[] commands)
    {
        TextWriter console = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        try { Play(commands); }
        finally { System.Console.SetOut(console); }
        return log.ToString();
    }
}
