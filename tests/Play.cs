// Drives the example's scenes as a player does, through the host's own commands.
using System.Linq;
using UnityEngine;
using BazaarPlugin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static void Start(string scene, params string[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach (string pref in prefs)
            PlayerPrefs.SetString(pref.Split('=')[0], pref.Split('=')[1]);
        AudioSource.played.Clear();
        BazaarIAB.paysForTest = false;
        Host.Start(scene);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Host.Command(command);
    }

    // The last object of that name: a board card rather than its twin in the answer row.
    public static GameObject Find(string name)
    {
        return PlayerLoop.Objects.Last(o => o.name == name);
    }

    public static void Tap(params string[] names)
    {
        foreach (string name in names)
            Do("click " + Host.ClickPoint(Find(name)), "wait 1");
    }

    public static string Text(string name)
    {
        UnityEngine.UI.Text text = Find(name).GetComponent<UnityEngine.UI.Text>();
        return text != null ? text.text : Find(name).GetComponent<TextMesh>().text;
    }

    public static bool Shown(string name)
    {
        return Find(name).activeInHierarchy;
    }

    public static string Trigger(string name)
    {
        return Find(name).GetComponent<Animator>().lastTrigger;
    }
}
