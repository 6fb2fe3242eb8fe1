// The program's start: plays Unity's part for the PC launcher scene (its objects built with the
// real classes), runs frames, clicks the entry named on the command line and prints what is shown.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static readonly string[] Panels = { "ChildPanel_1", "ChildPanel_2", "ChildPanel_3", "ChildPanel_4" };

    static GameObject Go(string name, Transform parent)
    {
        var g = new GameObject(name);
        g.AddComponent<RectTransform>();
        if (parent != null) g.transform.SetParent(parent, false);
        return g;
    }

    static GameObject Button(string name, Transform parent, string label)
    {
        var b = Go(name, parent);
        b.AddComponent<Button>();
        Go("Text", b.transform).AddComponent<Text>().text = label;
        return b;
    }

    // the launcher scene: Canvas/ALL with the main panel's buttons, the numbered panels and the paging arrows
    static void BuildLauncher()
    {
        var canvas = Go("Canvas", null);
        canvas.AddComponent<Canvas>();
        var all = Go("ALL", canvas.transform);
        var bg = Go("BG", all.transform);
        Go("BgParent", all.transform);
        var main = Go("MainPanel", bg.transform);
        var allBtn = Go("AllBtn", main.transform);
        for (int i = 0; i < Panels.Length; i++)
        {
            Button(Panels[i], allBtn.transform, Panels[i]);
            Go("Title", Go(Panels[i], bg.transform).transform).AddComponent<Text>().text = Panels[i];
        }
        Button("Tip", main.transform, "Tip");
        Go("TipBG", bg.transform);
        var change = Go("ChangeBtn", all.transform);
        Button("Left", change.transform, "<");
        Button("Right", change.transform, ">");
        Button("Button", Go("NewBack", all.transform).transform, "Back");
        new GameObject("PcScene").AddComponent<PcScene>();
    }

    static int Main(string[] args)
    {
        StandInEngine.Reset();
        StandInEngine.RegisterScene("PcScene", BuildLauncher);
        UnityEngine.SceneManagement.SceneManager.LoadScene("PcScene");
        StandInEngine.Run(0.1f);
        foreach (var entry in args)
        {
            var target = GameObject.Find("Canvas/ALL/BG/MainPanel/AllBtn/" + entry) ?? GameObject.Find("Canvas/ALL/" + entry)
                ?? GameObject.Find("Canvas/ALL/ChangeBtn/" + entry) ?? GameObject.Find("Canvas/ALL/BG/MainPanel/" + entry);
            if (target == null) { Console.WriteLine("no entry named " + entry); return 1; }
            StandInEngine.Click(target);
            StandInEngine.Run(0.1f);
        }
        Console.WriteLine("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        var shown = GameObject.Find("Canvas/ALL/BG").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name);
        Console.WriteLine("panel shown: " + string.Join(", ", shown));
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Text>()) Console.WriteLine("text: " + t.text);
        if (StandInEngine.QuitRequested) Console.WriteLine("application quit");
        return 0;
    }
}
