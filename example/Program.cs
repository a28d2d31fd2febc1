// The player: the engine's part. Builds the scene, then reads a line at a time and runs one frame after each.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

new GameObject("Popup Root");
// Adding UIManager sends its Awake at once, which loads the player and opens the common, weapon
// and compose panels under UI Root.
new GameObject("UI Root").AddComponent<UIManager>();
string line;
while ((line = Console.ReadLine()) != null)
{
    // One command a line: "frames N", "add Type", "show [name]", or "Object.Method args" /
    // "Type.Method args"; an empty line only runs a frame.
    string[] words = line.Trim().Split(' ');
    int frames = 1;
    try
    {
        if (words[0] == "frames") { frames = int.Parse(words[1]); }
        else if (words[0] == "add")
        {
            GameObject obj = new GameObject(words[1]);
            obj.transform.SetParent(GameObject.Find("UI Root").transform);
            // The new object, named after the type, hangs under UI Root and gets a component of
            // that type from the game's assembly.
            obj.AddComponent(typeof(UIManager).Assembly.GetType(words[1]));
        }
        else if (words[0] == "show") { Show((words.Length > 1 ? Find(words[1]) : GameObject.Find("UI Root")).transform, ""); }
        else if (words[0] != "") { Call(words[0], words.Skip(1).ToArray()); }
    }
    catch (Exception e)
    {
        // A reflected call wraps the method's own exception, so the inner message is printed
        // instead.
        Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
    }
    // Frames run after every line, even one that failed.
    for (int i = 0; i < frames; i++) { Engine.Frame(); }
}

static GameObject Find(string name)
{
    // "Name#2" picks the third object of that name in Engine.objects order; without '#' the first;
    // too few gives null.
    string[] parts = name.Split('#');
    return Engine.objects.Where(o => o.name == parts[0]).ElementAtOrDefault(parts.Length > 1 ? int.Parse(parts[1]) : 0);
}

static void Call(string target, string[] args)
{
    // Splits at the last dot: "MapItem1.OpenMission" gives object name "MapItem1" and method
    // "OpenMission".
    string name = target.Substring(0, target.LastIndexOf('.')), method = target.Substring(name.Length + 1);
    // If an object of that name has a component with a public instance method of that name, that
    // component is called; otherwise the name must be a type, and only its static methods are
    // tried.
    Component self = Find(name)?.components.FirstOrDefault(c => c.GetType().GetMethods().Any(m => m.Name == method && !m.IsStatic));
    Type type = self?.GetType() ?? typeof(UIManager).Assembly.GetType(name) ?? throw new Exception("no object or type " + name);
    // Overloads go fewest parameters first; one with fewer parameters than arguments is skipped,
    // missing trailing arguments pass null, and an argument that cannot convert moves on to the
    // next overload.
    foreach (MethodInfo m in type.GetMethods().Where(m => m.Name == method && m.IsStatic == (self == null)).OrderBy(m => m.GetParameters().Length))
    {
        ParameterInfo[] ps = m.GetParameters();
        if (ps.Length < args.Length) { continue; }
        object[] values;
        try { values = ps.Select((p, i) => i < args.Length ? Convert.ChangeType(args[i], p.ParameterType) : null).ToArray(); }
        catch (InvalidCastException) { continue; }
        if (m.Invoke(self, values) is IEnumerator routine) { ((MonoBehaviour)self).StartCoroutine(routine); }
        return;
    }
    throw new Exception("no method " + target + " for these arguments");
}

static void Show(Transform t, string indent)
{
    string text = indent + (t.gameObject.activeSelf ? "" : "-") + t.gameObject.name;
    foreach (Component c in t.gameObject.components)
    {
        if (c is UILabel label) { text += " text=" + label.text; }
        if (c is UISprite sprite) { text += " sprite=" + sprite.spriteName; }
        if (c is UIWidget widget && widget.color.ToString() != "RGBA(1, 1, 1, 1)") { text += " color=" + widget.color; }
        if (c is UIProgressBar bar) { text += " progress=" + bar.value; }
        if (c is UIPanel panel) { text += " clipOffset=" + panel.clipOffset; }
        if (c is BoxCollider collider) { text += " collider=" + (collider.enabled ? "on" : "off"); }
    }
    Console.WriteLine(text);
    for (int i = 0; i < t.childCount; i++) { Show(t.GetChild(i), indent + "  "); }
}
