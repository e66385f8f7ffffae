/*
 * Runs typed commands against the live scene and returns the text they produce. Execute captures
 * anything written to the console during a command, hands the trimmed line to Run, and turns an
 * exception into an error line. Run splits off the verb and dispatches it. click, type and slide
 * look components up with Find, which matches the unique names Named gives active components, and
 * then Settled advances the game by Settle seconds unless Paused is set. show walks the active
 * hierarchy through Describe and prints only branches with something to report.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

// The typed taps: one command a line, run against the scene GameScene built.
public class Shell
{
    /// <summary>
    /// Returned for an unknown or empty verb, and by Find when it gets no name.
    /// </summary>
    public const string Help = "commands: buttons [text] | click NAME | type NAME TEXT | slide NAME VALUE | wait SECONDS | show [NAME] | pause | resume | quit";
    // Game time run after a tap, so the game reacts (a tab opens in 10 frames).
    const float Settle = 0.2f;
    public bool Quit;
    /// <summary>
    /// Set by pause and cleared by resume; while set, Settled runs no frames and wait sleeps the
    /// thread instead.
    /// </summary>
    bool Paused;

    /// <summary>
    /// The command's own console output comes first, then its result, with a newline added unless
    /// the result already ends in one or is empty: pause yields paused and one newline.
    /// </summary>
    public string Execute(string line)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        string result;
        try { result = Run(line.Trim()); }
        catch (Exception e) { result = "error: " + e; }
        finally { Console.SetOut(console); }
        return printed + result + (result.EndsWith("\n") || result == "" ? "" : "\n");
    }

    string Run(string line)
    {
        // At most three parts: type Search hello world gives verb type, arg Search and rest hello
        // world with its inner space kept.
        string[] w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        // A missing arg is null and a missing rest is empty, so type NAME with no text sets the
        // field to an empty string.
        string cmd = w.Length > 0 ? w[0] : "", arg = w.Length > 1 ? w[1] : null, rest = w.Length > 2 ? w[2] : "";
        // click, show and buttons take the rest of the line as the name: a person's name may hold a space.
        string name = line.Substring(cmd.Length).Trim();
        switch (cmd)
        {
            case "buttons": return Buttons(name);
            case "click":
                {
                    Button b = Find<Button>(name, out string why);
                    if (b == null) return why;
                    // onClick.Invoke calls the listeners whatever the button's state, so this
                    // check is what keeps a disabled button from firing.
                    if (!b.interactable) return name + " is not interactable now";
                    b.onClick.Invoke();
                    return Settled("clicked " + name);
                }
            case "type":
                {
                    InputField f = Find<InputField>(arg, out string why);
                    if (f == null) return why;
                    if (!f.interactable) return arg + " is not interactable now";
                    // Setting text does not raise onEndEdit, so it is invoked with the same text
                    // to run the finished-edit handlers.
                    f.text = rest;
                    f.onEndEdit.Invoke(rest);
                    return Settled(arg + " = \"" + rest + "\"");
                }
            case "slide":
                {
                    Slider s = Find<Slider>(arg, out string why);
                    if (s == null) return why;
                    if (!s.interactable) return arg + " is not interactable now";
                    if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) return "slide NAME VALUE: VALUE is a number";
                    // The slider clamps the value it is given, so the reply reads s.value back:
                    // slide NAME 5 on a 0 to 1 slider reports 1.
                    s.value = v;
                    return Settled(arg + " = " + s.value.ToString("0.###", CultureInfo.InvariantCulture));
                }
            case "wait":
                {
                    // Parsed with the invariant culture, so 1.5 reads the same on any locale; a
                    // negative, unparsable or missing value gives the usage line.
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float t) || t < 0) return "wait SECONDS";
                    // In the background no frames run; the time passes on the clock the game reads when it comes back.
                    if (Paused) { Thread.Sleep(TimeSpan.FromSeconds(t)); return "waited " + arg + " s in the background"; }
                    EngineHost.Run(t);
                    return "waited " + arg + " s (game time " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s)";
                }
            // A name shows the first active object whose object name matches exactly, not a unique
            // name from Named.
            case "show": return Show(name == "" ? null : name);
            case "pause": EngineHost.SendApplicationPause(true); Paused = true; return "paused";
            case "resume": EngineHost.SendApplicationPause(false); Paused = false; return Settled("resumed");
            case "quit": EngineHost.SendApplicationQuit(); Quit = true; return "quit (saved)";
            default: return Help;
        }
    }

    /// <summary>
    /// Used after click, type, slide and resume; while paused it only returns the message.
    /// </summary>
    string Settled(string done)
    {
        if (!Paused) EngineHost.Run(Settle);
        return done;
    }

    // Active, clickable buttons by their unique names, filtered by name or label.
    string Buttons(string filter)
    {
        // An empty filter lists every interactable button; otherwise the filter must appear,
        // ignoring case, in the unique name or in the label.
        var sb = new StringBuilder();
        foreach (var pair in Named<Button>())
        {
            if (!pair.Value.interactable) continue;
            string label = LabelOf(pair.Value.gameObject);
            if (filter != "" && pair.Key.IndexOf(filter, StringComparison.OrdinalIgnoreCase) < 0
                && label.IndexOf(filter, StringComparison.OrdinalIgnoreCase) < 0) continue;
            sb.Append(pair.Key).Append(label == "" ? "" : "  \"" + label + "\"").Append('\n');
        }
        return sb.Length == 0 ? "(no buttons)" : sb.ToString();
    }

    // Components of the active objects by unique name: the object's name, else parent/name, else name#n.
    static List<KeyValuePair<string, T>> Named<T>() where T : Component
    {
        var found = new List<T>();
        foreach (GameObject g in EngineHost.AllObjects)
            if (g.activeInHierarchy && g.GetComponent<Placeholder>() == null && g.GetComponent<T>() is T c) found.Add(c);
        var names = new List<KeyValuePair<string, T>>();
        var seen = new Dictionary<string, int>();
        foreach (T c in found)
        {
            string n = c.name, path = c.transform.parent == null ? n : c.transform.parent.name + "/" + n;
            // Two Close buttons under FireDialog and RecruitPanel become FireDialog/Close and
            // RecruitPanel/Close; three Text objects under one Card share a path and become
            // Text#1, Text#2 and Text#3 in the order found.
            if (Count(found, x => x.name == n) > 1)
                n = Count(found, x => x.transform.parent != null && x.transform.parent.name + "/" + x.name == path) == 1 ? path : n + "#" + (seen[n] = seen.TryGetValue(n, out int k) ? k + 1 : 1);
            names.Add(new KeyValuePair<string, T>(n, c));
        }
        return names;
    }

    static int Count<T>(List<T> list, Predicate<T> p) { return list.FindAll(p).Count; }

    /// <summary>
    /// When no unique name matches, any object with that raw name and a T component, active or not,
    /// gives the not-shown message; a duplicated name that Named turned into a path or #n also
    /// lands there.
    /// </summary>
    static T Find<T>(string name, out string why) where T : Component
    {
        why = null;
        if (string.IsNullOrEmpty(name)) { why = Help; return null; }
        foreach (var pair in Named<T>()) if (pair.Key == name) return pair.Value;
        foreach (GameObject g in EngineHost.AllObjects)
            if (g.name == name && g.GetComponent<T>() != null) { why = name + " is not shown now"; return null; }
        why = "no " + typeof(T).Name + " named " + name;
        return null;
    }

    /// <summary>
    /// GetComponentInChildren checks the object itself first and skips inactive children, so the
    /// label is the first active Text found.
    /// </summary>
    static string LabelOf(GameObject g)
    {
        Text t = g.GetComponentInChildren<Text>();
        return t == null ? "" : t.text;
    }

    // The active objects under NAME (or every root), with their texts, fills, values and states.
    string Show(string name)
    {
        var sb = new StringBuilder();
        if (name == null)
        {
            foreach (GameObject g in EngineHost.AllObjects)
                if (g.transform.parent == null && g.activeInHierarchy && g.GetComponent<Placeholder>() == null) Show(g.transform, 0, sb, false);
            return sb.ToString();
        }
        foreach (GameObject g in EngineHost.AllObjects)
            if (g.name == name && g.activeInHierarchy) { Show(g.transform, 0, sb, true); return sb.ToString(); }
        return name + " is not shown now";
    }

    /// <summary>
    /// Children are rendered into their own buffer first, so a parent is printed only when it has
    /// details or a printed descendant; always forces the top object of a named show out even when
    /// bare.
    /// </summary>
    static void Show(Transform t, int depth, StringBuilder sb, bool always)
    {
        GameObject g = t.gameObject;
        if (!g.activeInHierarchy || g.GetComponent<Placeholder>() != null) return;
        var below = new StringBuilder();
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1, below, false);
        string detail = Describe(g);
        if (!always && detail == "" && below.Length == 0) return;
        sb.Append(new string(' ', 2 * depth)).Append(g.name).Append(detail).Append('\n').Append(below);
    }

    static string Describe(GameObject g)
    {
        var d = new StringBuilder();
        if (g.GetComponent<Text>() is Text t && t.text != "") d.Append(" \"").Append(t.text).Append('"');
        if (g.GetComponent<Image>() is Image i && i.fillAmount < 1) d.Append(" fill=").Append(i.fillAmount.ToString("0.000", CultureInfo.InvariantCulture));
        if (g.GetComponent<InputField>() is InputField f) d.Append(" input=\"").Append(f.text).Append('"');
        if (g.GetComponent<Slider>() is Slider s) d.Append(" slider=").Append(s.value.ToString("0.###", CultureInfo.InvariantCulture));
        if (g.GetComponent<AudioSource>() is AudioSource a) d.Append(a.isPlaying ? " plays " + a.clip.name : " silent").Append(a.mute ? ", muted" : "");
        if (g.GetComponent<Button>() is Button b) d.Append(b.interactable ? " [button]" : " [button, off]");
        // Sprite objects report world x and y to one decimal: a car placed at (4, 0) shows at (4,
        // 0).
        if (g.GetComponent<SpriteRenderer>() != null) d.Append(" at (").Append(g.transform.position.x.ToString("0.#", CultureInfo.InvariantCulture)).Append(", ").Append(g.transform.position.y.ToString("0.#", CultureInfo.InvariantCulture)).Append(')');
        return d.ToString();
    }
}
