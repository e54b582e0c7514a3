using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The engine's part: boots the first scene, turns typed commands into a player's clicks and drags,
/// runs the frames in game time and prints the screen.
/// </summary>
public static class Runner
{
    public const float MaxSettle = 60f;

    public static void Init()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-US");
        Engine.Reset();
        Scenes.Register();
    }

    /// <summary>Loads a scene as the engine would and runs until nothing is pending.</summary>
    public static string Start(string scene = "Boot")
    {
        Engine.LoadScene(scene);
        Settle();
        return Screen();
    }

    public static void Settle(float seconds = 0f)
    {
        float wait = Engine.Time + seconds;
        float end = wait + MaxSettle;
        do Engine.RunFrame();
        while ((Engine.Time < wait || Engine.Busy) && Engine.Time < end);
    }

    public static string Do(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return Screen();
        string error = null;
        switch (words[0])
        {
            case "click" when words.Length == 2: error = Click(words[1]); break;
            case "click" when words.Length == 3 && int.TryParse(words[2], out int k) && k > 0: error = Click(words[1], k); break;
            case "drag" when words.Length == 3: error = Drag(words[1], words[2]); break;
            case "slide" when words.Length == 3: error = Slide(words[1], words[2]); break;
            case "enter" when words.Length == 2: error = HoverOn(words[1], true); break;
            case "exit" when words.Length == 2: error = HoverOn(words[1], false); break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s):
                Settle(s);
                return Screen();
            default: error = "commands: click NAME [K], drag NAME TARGET, slide NAME VALUE, enter NAME, exit NAME, wait SECONDS, quit"; break;
        }
        if (error != null) return error + "\n";
        Settle();
        return Screen();
    }

    public static string Click(string name, int k = 1)
    {
        GameObject go = Find(name, o => o.GetComponent<Button>() != null, k);
        if (go == null) return "no button " + name;
        if (CoveredNow(go)) return name + " is covered";
        Engine.Run(() => go.GetComponent<Button>().onClick.Invoke());
        return null;
    }

    static string Drag(string name, string targetName)
    {
        GameObject card = Find(name, o => o.GetComponent<IBeginDragHandler>() != null);
        GameObject target = Find(targetName, o => o.GetComponent<IDropHandler>() != null);
        if (card == null || target == null) return "cannot drag " + name + " to " + targetName;
        if (CoveredNow(target)) return targetName + " is covered";
        var data = new PointerEventData { pointerDrag = card, position = new Vector2(target.transform.position.x, target.transform.position.y) };
        Engine.Run(() =>
        {
            foreach (var c in card.GetComponents<IBeginDragHandler>()) c.OnBeginDrag(data);
            foreach (var c in card.GetComponents<IDragHandler>()) c.OnDrag(data);
            foreach (var c in target.GetComponents<IDropHandler>()) c.OnDrop(data);
            foreach (var c in card.GetComponents<IEndDragHandler>()) c.OnEndDrag(data);
        });
        return null;
    }

    static string Slide(string name, string value)
    {
        GameObject go = Find(name, o => o.GetComponent<Slider>() != null);
        if (go == null || !float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) return "cannot slide " + name;
        Engine.Run(() => go.GetComponent<Slider>().value = v);
        return null;
    }

    static string HoverOn(string name, bool enter)
    {
        GameObject go = Find(name, o => o.GetComponent<Hover>() != null);
        if (go == null) return "nothing to hover named " + name;
        Engine.Run(() => (enter ? go.GetComponent<Hover>().enter : go.GetComponent<Hover>().exit).Invoke());
        return null;
    }

    /// <summary>The k-th active object of that name that fits, in the order the screen lists them.</summary>
    static GameObject Find(string name, Func<GameObject, bool> fits, int k = 1) =>
        InOrder().Where(o => o.name == name && o.activeInHierarchy && fits(o)).Skip(k - 1).FirstOrDefault();

    /// <summary>Hierarchy order: each root, then its children in sibling order.</summary>
    static IEnumerable<GameObject> InOrder() => Engine.Objects.Where(o => o.transform.parent == null).SelectMany(Tree);

    static IEnumerable<GameObject> Tree(GameObject go) => go.transform.Cast<Transform>().SelectMany(t => Tree(t.gameObject)).Prepend(go);

    /// <summary>Covered by a panel of its own Covered list, or by a shown Overlay made after the one it lies in.</summary>
    static bool CoveredNow(GameObject go)
    {
        Covered c = go.GetComponent<Covered>();
        if (c != null && c.covers.Any(cover => cover.activeInHierarchy)) return true;
        List<GameObject> overlays = Engine.Objects.Where(o => o.GetComponent<Overlay>() != null).ToList();
        int own = overlays.FindLastIndex(o => Within(go.transform, o.transform));
        return overlays.Skip(own + 1).Any(o => o.activeInHierarchy);
    }

    static bool Within(Transform t, Transform panel) => t != null && (t == panel || Within(t.parent, panel));

    /// <summary>The scene's name, texts, sliders, clickable buttons, shown icons, cards and music.</summary>
    public static string Screen()
    {
        var sb = new StringBuilder();
        sb.Append("== ").Append(Engine.ActiveScene).Append(" ==\n");
        var buttons = new List<string>();
        var sliders = new List<string>();
        var shown = new List<string>();
        foreach (GameObject go in InOrder())
        {
            if (!go.activeInHierarchy || InCard(go.transform.parent)) continue;
            CardObject card = go.GetComponent<CardObject>();
            if (card != null)
            {
                sb.Append("card ").Append(go.name).Append(" in ").Append(go.transform.parent?.name).Append(": ")
                  .Append(string.Join(" ", go.transform.Cast<Transform>().Select(t => t.GetComponent<Text>()).Where(t => t != null && t.gameObject.activeInHierarchy && t.text.Length > 0).Select(t => t.text.Replace("\n", " ")))).Append('\n');
                continue;
            }
            if (go.GetComponent<MapPlayer>() != null) sb.Append("player: ").Append(go.name).Append(" in ").Append(go.transform.parent?.name).Append('\n');
            EnemyObject enemy = go.GetComponent<EnemyObject>();
            if (enemy != null) sb.Append("enemy: ").Append(go.name).Append(' ').Append(enemy.Ename).Append('\n');
            Image image = go.GetComponent<Image>();
            if (image != null && image.sprite != null && image.sprite.name != "blank") sb.Append(go.name).Append(" icon: ").Append(image.sprite.name).Append('\n');
            Text text = go.GetComponent<Text>();
            if (text != null && text.text.Length > 0) sb.Append(go.name).Append(": ").Append(text.text.Replace("\n", " / ")).Append('\n');
            Slider slider = go.GetComponent<Slider>();
            if (slider != null) sliders.Add(go.name + "=" + slider.value.ToString("0.##", CultureInfo.InvariantCulture));
            if (go.GetComponent<Button>() != null && !CoveredNow(go)) buttons.Add(go.name);
            if (go.GetComponent<Shown>() != null) shown.Add(go.name);
        }
        if (sliders.Count > 0) sb.Append("sliders: ").Append(string.Join(" ", sliders)).Append('\n');
        if (shown.Count > 0) sb.Append("shown: ").Append(string.Join(" ", shown)).Append('\n');
        sb.Append("buttons: ").Append(string.Join(" ", buttons)).Append('\n');
        AudioSource music = AudioManager.Instance ? AudioManager.Instance.GetComponent<AudioSource>() : null;
        if (music != null && music.isPlaying) sb.Append("music: ").Append(music.clip.name).Append('\n');
        return sb.Append('\n').ToString();
    }

    static bool InCard(Transform t) => t != null && (t.GetComponent<CardObject>() != null || InCard(t.parent));

    public static void Main()
    {
        Init();
        Console.Write(Start());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Console.Write(Do(line));
        PlayerPrefs.Save();
    }
}
