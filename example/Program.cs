/*
 * Runs the game headless and drives it with text commands read from standard input, one per line,
 * until end of input or "quit". Start resets the engine loop, registers the scene builders and
 * prefabs, loads the first scene and runs one frame. Execute splits each line into words, skips
 * blank and '#' lines, echoes the rest and dispatches it. Click, Call and Show all locate objects
 * through Find, which resolves "Root/child/..." paths among the parentless objects. Quit saves
 * PlayerPrefs on exit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part: starts the game as Unity would and takes typed commands from standard input.
public static class Program
{
    public static void Main(string[] args)
    {
        // Start must run before the first command so that the first scene exists for Find.
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Execute(line))
                break;
        }
        // Reached both on end of input and on "quit", so prefs are saved either way.
        Quit();
    }

    public static void Start()
    {
        EngineLoop.Reset();
        Scenes.Register();
        Scenes.LoadFirst();
        EngineLoop.Frame(EngineLoop.FrameLength);
    }

    public static void Quit()
    {
        PlayerPrefs.Save();
    }

    public static bool Execute(string line)
    {
        List<string> words = Split(line);
        // Split has already removed quote marks, so a quoted first word such as "#x" also counts
        // as a comment line; such lines and empty lines are not echoed.
        if (words.Count == 0 || words[0].StartsWith("#"))
            return true;
        Console.WriteLine("> " + line.Trim());
        try
        {
            switch (words[0])
            {
                case "click":
                    // The remaining words are rejoined with single spaces, so a path with spaces
                    // works unquoted, but runs of spaces collapse: click A/Btn  Ok finds "A/Btn
                    // Ok".
                    Click(string.Join(" ", words.Skip(1)));
                    break;
                case "call":
                    // Form: call <path> <method> [argument...]; a missing path or method throws an
                    // ArgumentException from Arg, and its message is printed.
                    Call(Arg(words, 1), Arg(words, 2), words.Skip(3).ToArray());
                    break;
                case "wait":
                    // Seconds use the invariant culture, so "0.5" parses on any locale, while
                    // "0,5" throws a FormatException whose message is printed.
                    EngineLoop.Run(float.Parse(Arg(words, 1), CultureInfo.InvariantCulture));
                    break;
                case "show":
                    // With no path, every root tree is printed.
                    Console.Write(Show(words.Count > 1 ? string.Join(" ", words.Skip(1)) : null));
                    break;
                case "prefs":
                    Console.Write(Prefs());
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException)
        {
            Console.WriteLine(e.Message);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        return true;
    }

    /// <summary>
    /// A Button is preferred over a Toggle on the same object. An object with neither gets
    /// OnMouseUpAsButton, with no receiver required, and "clicked" is printed even if nothing
    /// handled it.
    /// </summary>
    public static void Click(string path)
    {
        GameObject target = Find(path);
        Button button = target.GetComponent<Button>();
        Toggle toggle = target.GetComponent<Toggle>();
        if (button != null)
            button.OnPointerClick(new PointerEventData(EventSystem.current));
        else if (toggle != null)
            toggle.OnPointerClick(new PointerEventData(EventSystem.current));
        else
            target.SendMessage("OnMouseUpAsButton", null, SendMessageOptions.DontRequireReceiver);
        Console.WriteLine("clicked " + path);
    }

    /// <summary>
    /// The argument words are joined and parsed as an int first, then as a float, and otherwise
    /// kept as a string: "3" gives int 3, "2.5" gives float 2.5, "1e3" fails as an int and becomes
    /// float 1000, "Open now" stays a string. With no arguments, null is sent.
    /// </summary>
    public static void Call(string path, string method, string[] args)
    {
        GameObject target = Find(path);
        object value = null;
        if (args.Length > 0)
        {
            string text = string.Join(" ", args);
            int number;
            float real;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                value = number;
            else if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
                value = real;
            else
                value = text;
        }
        target.SendMessage(method, value, SendMessageOptions.RequireReceiver);
        Console.WriteLine("called " + method + " on " + path);
    }

    /// <summary>
    /// Only the first '/' splits the root name from the child path: "Canvas/Panel/Btn" becomes
    /// "Canvas" and "Panel/Btn". Roots are tried in instance-id order. A root with the right name
    /// whose child is missing or inactive in the hierarchy is skipped, so a later root with the
    /// same name can still match.
    /// </summary>
    public static GameObject Find(string path)
    {
        if (string.IsNullOrEmpty(path))
            throw new ArgumentException("a path is needed");
        string[] parts = path.Split(new[] { '/' }, 2);
        foreach (Transform root in Roots())
        {
            if (root.name != parts[0])
                continue;
            Transform found = parts.Length == 1 ? root : FindChild(root, parts[1]);
            if (found != null && found.gameObject.activeInHierarchy)
                return found.gameObject;
        }
        throw new ArgumentException("no active object at " + path);
    }

    // Like Transform.Find; a name ending in [N] is the N-th (from 0) of the children with that name.
    static Transform FindChild(Transform node, string path)
    {
        // Each part is resolved under the node found for the previous part; the first part that
        // can't be resolved makes the whole lookup return null.
        foreach (string part in path.Split('/'))
        {
            Transform next = node.Find(part);
            int open = part.LastIndexOf('[');
            int index;
            // The index is used only when the plain Find fails, so a child literally named
            // "Item[1]" still wins. open > 0 requires a name before the bracket.
            if (next == null && open > 0 && part.EndsWith("]") && int.TryParse(part.Substring(open + 1, part.Length - open - 2), out index))
            {
                for (int i = 0; i < node.childCount && next == null; i++)
                {
                    // index counts down on each child with that name, so "Item[2]" stops at the
                    // third "Item" in child order.
                    if (node.GetChild(i).name == part.Substring(0, open) && index-- == 0)
                        next = node.GetChild(i);
                }
            }
            if (next == null)
                return null;
            node = next;
        }
        return node;
    }

    /// <summary>
    /// A null path prints every root; otherwise Find must succeed, or an ArgumentException
    /// propagates to Execute.
    /// </summary>
    public static string Show(string path)
    {
        StringBuilder text = new StringBuilder();
        if (path == null)
        {
            foreach (Transform root in Roots())
                Show(root, 0, text);
        }
        else
            Show(Find(path).transform, 0, text);
        return text.ToString();
    }

    public static string Prefs()
    {
        StringBuilder text = new StringBuilder();
        // Ordinal ordering keeps the listing the same whatever the current culture.
        foreach (KeyValuePair<string, object> pair in PlayerPrefs.All().OrderBy(p => p.Key, StringComparer.Ordinal))
            text.AppendLine(pair.Key + " = " + pair.Value);
        return text.ToString();
    }

    static IEnumerable<Transform> Roots()
    {
        // Sorting by instance id gives Find and Show a fixed root order across calls.
        return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).OrderBy(t => t.GetInstanceID());
    }

    /// <summary>
    /// A node that is inactive itself is left out along with its whole subtree. Each level indents
    /// two spaces. Tags follow the name: quoted label text, [button] or [button, off], the image
    /// material name in parentheses, and the toggle state. For example, an interactable BtnOk at
    /// depth 2 prints as "    BtnOk [button]".
    /// </summary>
    static void Show(Transform node, int depth, StringBuilder text)
    {
        if (!node.gameObject.activeSelf)
            return;
        text.Append(new string(' ', depth * 2)).Append(node.name);
        Text label = node.GetComponent<Text>();
        TMP_Text labelPro = node.GetComponent<TMP_Text>();
        if (label != null)
            text.Append(" \"").Append(label.text).Append('"');
        if (labelPro != null)
            text.Append(" \"").Append(labelPro.text).Append('"');
        Button button = node.GetComponent<Button>();
        if (button != null)
            text.Append(button.interactable ? " [button]" : " [button, off]");
        Image image = node.GetComponent<Image>();
        if (image != null && image.material != null)
            text.Append(" (").Append(image.material.name).Append(')');
        Toggle toggle = node.GetComponent<Toggle>();
        if (toggle != null)
            text.Append(toggle.isOn ? " [toggle on]" : " [toggle off]");
        text.AppendLine();
        for (int i = 0; i < node.childCount; i++)
            Show(node.GetChild(i), depth + 1, text);
    }

    static string Arg(List<string> words, int index)
    {
        // Index 0 is the command word, so "wait" with nothing after it reports "missing argument 1
        // of wait".
        if (index >= words.Count)
            throw new ArgumentException("missing argument " + index + " of " + words[0]);
        return words[index];
    }

    /// <summary>
    /// Whitespace separates words only outside quotes. Quote marks toggle quoting and are dropped,
    /// and a quote starts a word even if it is empty, so "" yields an empty word. Quoted and
    /// unquoted runs with no space between them join into one word: a"b c" gives "ab c". An
    /// unclosed quote runs to the end of the line.
    /// </summary>
    static List<string> Split(string line)
    {
        List<string> words = new List<string>();
        StringBuilder word = null;
        bool quoted = false;
        foreach (char c in line.Trim())
        {
            if (c == '"')
            {
                quoted = !quoted;
                word = word ?? new StringBuilder();
            }
            else if (char.IsWhiteSpace(c) && !quoted)
            {
                if (word != null)
                    words.Add(word.ToString());
                word = null;
            }
            else
                (word = word ?? new StringBuilder()).Append(c);
        }
        if (word != null)
            words.Add(word.ToString());
        return words;
    }
}
