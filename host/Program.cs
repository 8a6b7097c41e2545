// The start: plays Unity's part. Builds the scenes, loads the one named by the first argument
// (Menu by default) and runs typed commands from standard input, one a line.
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// The builders are registered before the load because Engine.Load looks the name up in
    /// Engine.Scenes. Quit is cleared so that frames run again after an earlier quit.
    /// </summary>
    public static void Load(string scene)
    {
        Scenes.Register();
        Engine.Quit = false;
        Engine.Load(scene);
    }

    public static void Main(string[] args)
    {
        Load(args.Length > 0 ? args[0] : "Menu");
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null) Execute(line);
    }

    /// <summary>A frame (`N Axis=value Button ...`), `call OBJ METHOD ARG...`, `show OBJ` or a `#` comment.</summary>
    public static void Execute(string line)
    {
        // Empty tokens are dropped, so an empty line falls through to Frames and runs one frame.
        var t = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (line.StartsWith('#')) return;
            // Failures such as an unknown object are caught below and logged as one error line, so
            // the input loop goes on.
            if (t.Length > 1 && t[0] == "show") Show(Engine.Find(t[1]) ?? throw new Exception("no object " + t[1]));
            else if (t.Length > 2 && t[0] == "call") Call(t[1], t[2], t[3..]);
            else Frames(t);
        }
        catch (Exception e) { Engine.Log("error " + e.Message); }
    }

    static void Frames(string[] t)
    {
        // A leading number is the frame count; without one, a single frame runs. For example, `30
        // Vertical=1 Fire` runs 30 frames with the Vertical axis at 1 and Fire held.
        bool counted = int.TryParse(t.FirstOrDefault(), out int n);
        if (!counted) n = 1;
        var axes = new Dictionary<string, float>();
        var held = new List<string>();
        foreach (var token in t.Skip(counted ? 1 : 0))
        {
            var p = token.Split('=');
            // Underscores stand for spaces in axis names. Values parse with the invariant culture,
            // so the decimal mark is a point.
            if (p.Length == 2) axes[p[0].Replace('_', ' ')] = float.Parse(p[1], CultureInfo.InvariantCulture);
            else held.Add(token);
        }
        for (int i = 0; i < n && !Engine.Quit; i++)
        {
            // The same input is set in every frame, and Input.Next copies held to before after
            // each one. So a held button counts as pressed down only in the first of the n frames.
            Input.Set(axes, held);
            Engine.Frame();
        }
    }

    /// <summary>What the event system does for a click, a pointer entering or a trigger.</summary>
    static void Call(string name, string method, string[] args)
    {
        // Behaviours that have not started yet get Start first, as they would before their first
        // frame.
        Engine.StartPending();
        var go = Engine.Find(name) ?? throw new Exception("no object " + name);
        // Candidates are public methods of that name, on any component, with as many parameters as
        // there are arguments. Those with fewer string parameters come first, so `5` binds to an
        // int overload before a string one.
        var candidates = go.components
            .SelectMany(c => c.GetType().GetMethods().Where(m => m.Name == method && !m.IsGenericMethodDefinition && m.GetParameters().Length == args.Length).Select(m => (c, m)))
            .OrderBy(x => x.m.GetParameters().Count(p => p.ParameterType == typeof(string)));
        foreach (var (c, m) in candidates)
        {
            var ps = m.GetParameters();
            var values = new object[args.Length];
            if (!Enumerable.Range(0, args.Length).All(i => Arg(args[i], ps[i].ParameterType, out values[i]))) continue;
            try { m.Invoke(c, values); }
            catch (TargetInvocationException e) { Engine.Log($"exception {m.Name} {e.InnerException}"); }
            // An exception from the method is only logged. The frame end still runs, so animator
            // lines print and a pending scene load happens.
            Engine.EndFrame();
            return;
        }
        throw new Exception($"no method {method} for these arguments on {name}");
    }

    static bool Arg(string a, Type type, out object value)
    {
        value = null;
        if (a == "null") return !type.IsValueType;
        if (type == typeof(Action<bool>) && a == "answer") { value = (Action<bool>)(v => Engine.Log("answer " + v)); return true; }
        if (type == typeof(Action) && a == "answer") { value = (Action)(() => Engine.Log("answer")); return true; }
        if (type == typeof(string)) { value = a.Replace('_', ' '); return true; }
        if (type.IsPrimitive)
        {
            try { value = Convert.ChangeType(a, type, CultureInfo.InvariantCulture); return true; }
            catch (FormatException) { return false; }
        }
        // Any other type is read as an object name: the GameObject itself, or its first component
        // of that type. No match rejects the candidate.
        var go = Engine.Find(a);
        value = go == null ? null : type == typeof(GameObject) ? go : go.GetComponent(type);
        return value != null;
    }

    /// <summary>The inspector: active state, then each component's public fields and properties.</summary>
    static void Show(GameObject go)
    {
        Engine.Out.WriteLine($"show {go.name} active={go.activeSelf} tag={go.tag}");
        // Members declared by these engine base types are left out, and so are indexers, so only
        // the game's own state prints.
        var own = new[] { typeof(UnityEngine.Object), typeof(Component), typeof(MonoBehaviour) };
        foreach (var c in go.components)
        {
            var members = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => !own.Contains(m.DeclaringType) && m is FieldInfo or PropertyInfo { CanRead: true } && !(m is PropertyInfo p && p.GetIndexParameters().Length > 0))
                .Select(m => m.Name + "=" + Format(m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c)));
            Engine.Out.WriteLine($"  {c.GetType().Name}: {string.Join(", ", members)}");
        }
    }

    /// <summary>
    /// String is matched before IEnumerable so that text prints as text, not as a list of
    /// characters.
    /// </summary>
    static string Format(object v) => v switch
    {
        null => "null",
        UnityEngine.Object o => o.name,
        string s => s,
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
        _ => v.ToString()
    };
}
