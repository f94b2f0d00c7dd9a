// Starts the game without the engine: does the engine's part for the game's own classes, through
// the stand-in in stubs/UnityEngine. Arguments: one a tube, its layers bottom first, separated by
// commas, "-" for an empty tube. Standard input: a tube's number taps it; next, restart, policy.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>Enough frames for any lift, pour or return to finish.</summary>
    public const int FramesPerCommand = 300;

    public static void Main(string[] args)
    {
        Engine.sceneLoaded = buildIndex => Layout(buildIndex, args);
        SceneManager.LoadScene(0);
        string command = "";
        do
        {
            ui screen = GameObject.Find("ui")?.GetComponent<ui>();
            if (command == "next" && Panel().activeSelf) screen.nextlevel();
            else if (command == "restart") screen.restartlevel();
            else if (command == "policy") screen.policy();
            else if (command != "") Engine.Tap(GameObject.Find("tubes").transform.Find(command)?.GetComponent<decider>().button);
            for (int i = 0; i < FramesPerCommand; i++) Engine.Frame();
            Show();
        } while ((command = Console.ReadLine()?.Trim()) != null);
    }

    /// <summary>
    /// Lays out the scene of buildIndex: scene 0 holds levelloder; every other one is a level scene
    /// with the given tubes, each a comma-separated list of layers, bottom first, or "-".
    /// </summary>
    public static void Layout(int buildIndex, string[] tubes)
    {
        if (buildIndex == 0)
        {
            new GameObject("levelloder").AddComponent<levelloder>();
            return;
        }
        GameObject panel = new GameObject("levelcomplete");
        panel.SetActive(false);
        new GameObject("decider").AddComponent<checking>().levelcomplete = panel;
        new GameObject("raysender").AddComponent<raysender>();
        new GameObject("ui").AddComponent<ui>();
        GameObject label = new GameObject("levelnum");
        label.AddComponent<Text>();
        label.AddComponent<levelnum>();
        string[] colours = tubes.SelectMany(t => t.Split(',')).Where(c => c != "-").Distinct().ToArray();
        Transform row = new GameObject("tubes").transform;
        for (int i = 0; i < tubes.Length; i++)
        {
            GameObject tube = Child(row, (i + 1).ToString());
            tube.transform.localPosition = new Vector3(200 * i, 0, 0);
            Child(tube.transform, "empty").AddComponent<Image>();
            Child(tube.transform, "left").AddComponent<Image>();
            Child(tube.transform, "right").AddComponent<Image>();
            Transform container = Child(Child(tube.transform, "holder").transform, "container").transform;
            Child(tube.transform, "effect");
            string[] layers = tubes[i].Split(',');
            for (int slot = 0; slot < 4; slot++)
            {
                Transform place = Child(container, "slot " + slot).transform;
                for (int c = 0; c < colours.Length; c++)
                {
                    Image image = Child(place, colours[c]).AddComponent<Image>();
                    image.color = new Color((float)c / colours.Length, 1 - (float)c / colours.Length, 0.5f);
                    image.fillAmount = slot < layers.Length && layers[slot] == colours[c] ? 1 : 0;
                }
            }
            Child(container, "Button");
            tube.AddComponent<decider>().layers = new GameObject[4];
        }
    }

    static GameObject Child(Transform parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent);
        return child;
    }

    static GameObject Panel() => GameObject.Find("decider").GetComponent<checking>().levelcomplete;

    /// <summary>Prints the screen: the label, each tube's layers bottom first (^ marks a lifted tube), and the panel.</summary>
    static void Show()
    {
        Console.WriteLine(GameObject.Find("levelnum").GetComponent<Text>().text);
        Transform row = GameObject.Find("tubes").transform;
        for (int i = 0; i < row.childCount; i++)
        {
            decider tube = row.GetChild(i).GetComponent<decider>();
            string lifted = tube.transform.localPosition != tube.firstpos ? " ^" : "";
            Console.WriteLine(tube.name + ": " + string.Join(" ", tube.layers.Select(l => l == null ? "-" : l.name)) + lifted);
        }
        if (Panel().activeSelf) Console.WriteLine("Level complete");
    }
}
