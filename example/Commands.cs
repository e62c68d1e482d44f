// Host example: the typed commands. Execute runs one command line, then one frame, and returns
// what the command prints (Debug.Log lines and exceptions go to Host.Output as they happen).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Every command reaches the game by reflection: components are looked up by type name in
    /// PlayManager's assembly and members by exact name. The command's result text goes back to
    /// Execute, which then advances one frame.
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// Printed after a usage error from Need and after an unknown command, so a mistyped line
        /// always shows the full syntax.
        /// </summary>
        public const string Help =
            "commands: click <Component>.<Method> [args] | set <Component>.<member> <value> | key <name>\n" +
            "          axis <name> <value> | wait <seconds> | show <Component>[.<member>...] | screen | prefs\n" +
            "          ads on|off | quit";

        /// <summary>Set by quit; the program then ends.</summary>
        public static bool Finished { get; private set; }

        /// <summary>Runs one command line and then one frame; returns the command's own output.</summary>
        public static string Execute(string line)
        {
            // A "#" starts a comment, as in README's sessions.
            string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries).TakeWhile(w => !w.StartsWith("#")).ToArray();
            // An empty or comment-only line returns before Frame, so it advances no time; every
            // other line, even one that fails, runs exactly one frame afterwards.
            if (words.Length == 0)
            {
                return "";
            }
            string output;
            try
            {
                // The first word picks the command and the rest, already split on whitespace, are
                // its arguments: "set Text.text Hello World" reaches Set as ["Text.text", "Hello",
                // "World"].
                output = Run(words[0], words.Skip(1).ToArray());
            }
            catch (TargetInvocationException e)
            {
                // This catch comes first because Click and Set call the game through reflection.
                // An exception the game throws there, even an ArgumentException, arrives wrapped
                // and is counted as the game's rather than shown as a typing error.
                Host.ReportException(e.InnerException ?? e);
                output = "";
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                // A mistyped command: told, not counted as the game's exception.
                output = "Error: " + e.Message;
            }
            catch (Exception e)
            {
                // Anything else escaping Run is taken as the game's: it is reported and counted,
                // and the command prints nothing.
                Host.ReportException(e);
                output = "";
            }
            // After quit no frame runs, so nothing the game does follows its OnApplicationQuit.
            if (!Finished)
            {
                Frame();
            }
            return output;
        }

        /// <summary>One frame; an exception escaping it (a scene build) is reported, not thrown.</summary>
        public static void Frame()
        {
            // When Host.Frame throws, its later steps for this frame are skipped, including the
            // quit check and Input.EndFrame; the session still goes on with the next command.
            try
            {
                Host.Frame();
            }
            catch (Exception e)
            {
                Host.ReportException(e);
            }
        }

        /// <summary>Clears Finished, for a new session (tests).</summary>
        public static void Reset()
        {
            // Only this flag is cleared here; Host's objects, time and counters need Host.Reset as
            // well.
            Finished = false;
        }

        /// <summary>
        /// Numbers that fail to parse surface as FormatException and usage problems as
        /// ArgumentException. Execute turns both into an "Error:" line, so Run catches nothing
        /// itself except around wait.
        /// </summary>
        static string Run(string command, string[] args)
        {
            switch (command)
            {
                case "click":
                    return Click(args);
                case "set":
                    return Set(args);
                case "key":
                    // Need checks only the minimum, so any words after the key name are ignored.
                    Need(args, 1);
                    // The name is lowercased and queued in Input.next; this command runs no frame
                    // itself, and Execute's following frame does.
                    Host.PressKey(args[0]);
                    return "";
                case "axis":
                    Need(args, 2);
                    // Parsed with the invariant culture, so a decimal is written with a dot, as in
                    // 0.5. The value stays in Input.axes until it is set again.
                    Host.SetAxis(args[0], float.Parse(args[1], CultureInfo.InvariantCulture));
                    return "";
                case "wait":
                    Need(args, 1);
                    float seconds = float.Parse(args[0], CultureInfo.InvariantCulture);
                    try
                    {
                        // Runs seconds × 60 frames, rounded up after a small tolerance so float
                        // error adds no extra frame: wait 0.5 gives 30 frames, wait 0.01 gives 1,
                        // and wait 0 or less gives none. Execute then runs one more.
                        Host.Run(seconds);
                    }
                    catch (Exception e)
                    {
                        // Caught here, not in Execute, so that an ArgumentException thrown by the
                        // game during these frames is counted rather than shown as a typing error.
                        // The frames left after the throw are skipped.
                        Host.ReportException(e);
                    }
                    return "";
                case "show":
                    Need(args, 1);
                    return Show(args[0]);
                case "screen":
                    return Screen();
                case "prefs":
                    return Prefs();
                case "ads":
                    Need(args, 1);
                    // Anything but exactly "on" or "off" (case-sensitive) is a usage error and
                    // leaves AdsAvailable unchanged.
                    if (args[0] != "on" && args[0] != "off")
                    {
                        throw new ArgumentException("ads takes on or off");
                    }
                    // Host.AdsAvailable is global and returns to true only through Host.Reset.
                    Host.AdsAvailable = args[0] == "on";
                    return "";
                case "quit":
                    // OnApplicationQuit goes out only once per Host session, so a second quit only
                    // sets Finished again and repeats the count.
                    Host.ApplicationQuit();
                    Finished = true;
                    // The count covers every exception reported since Host.Reset, including those
                    // from earlier commands and frames.
                    return "Exceptions: " + Host.ExceptionCount;
                default:
                    throw new ArgumentException("unknown command '" + command + "'\n" + Help);
            }
        }

        /// <summary>
        /// Extra arguments are allowed: click uses them as method arguments, set joins them into
        /// one value, and the other commands ignore them.
        /// </summary>
        static void Need(string[] args, int count)
        {
            if (args.Length < count)
            {
                throw new ArgumentException("missing arguments\n" + Help);
            }
        }

        /// <summary>
        /// Calls a public method on the active component of that type, as a tap on its button; or,
        /// named instead of a method, taps a Button the component holds (its onClick listeners).
        /// </summary>
        static string Click(string[] args)
        {
            Need(args, 1);
            // Target splits at the last dot, so the component name itself cannot contain a dot.
            Component target = Target(args[0], "click needs <Component>.<Method>", out string name);
            string[] values = args.Skip(1).ToArray();
            // Looks at public instance methods of the type and its bases, in reflection order, and
            // calls the first one with the same name and argument count whose every value
            // converts. Because a string parameter accepts any text, "click X.Go 3" calls Go(int)
            // or Go(string), whichever reflection lists first.
            foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name != name || parameters.Length != values.Length)
                {
                    continue;
                }
                object[] converted = new object[values.Length];
                bool fits = true;
                // Stops at the first value that fails to convert, and that method is skipped.
                for (int i = 0; i < values.Length && fits; i++)
                {
                    fits = TryConvert(values[i], parameters[i].ParameterType, out converted[i]);
                }
                if (fits)
                {
                    // An exception from the method comes out wrapped in TargetInvocationException,
                    // and Execute counts it as the game's.
                    object result = method.Invoke(target, converted);
                    // A returned value is shown on one line through Format at depth 0; a void
                    // method prints nothing.
                    return method.ReturnType == typeof(void) ? "" : Format(result, 0);
                }
            }
            // A button the component holds: tapping it runs its onClick listeners.
            if (values.Length == 0 && HasMember(target, name) && Read(target, name) is Button button)
            {
                // The listeners run directly; the Button's own interactable state is not consulted
                // here.
                button.onClick.Invoke();
                return "";
            }
            throw new ArgumentException("no public method " + args[0] + " taking " + values.Length + " argument(s) of those values");
        }

        /// <summary>Sets a public field or property of the active component of that type, as its inspector would.</summary>
        static string Set(string[] args)
        {
            Need(args, 2);
            Component target = Target(args[0], "set needs <Component>.<member> <value>", out string name);
            // A public instance field wins over a property of the same name, and a property counts
            // only if it has a set accessor.
            FieldInfo field = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public);
            PropertyInfo property = field == null ? target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public) : null;
            Type type = field != null ? field.FieldType : property != null && property.CanWrite ? property.PropertyType : null;
            if (type == null)
            {
                throw new ArgumentException(target.GetType().Name + " has no public field or settable property " + name);
            }
            // The value is all remaining words joined by single spaces, so repeated spaces
            // collapse: "set Label.text Hello   World" stores "Hello World".
            string text = string.Join(" ", args.Skip(1));
            // A type TryConvert cannot build, such as a struct that is not IConvertible like
            // Vector3, gives the "is no" error.
            if (!TryConvert(text, type, out object value))
            {
                throw new ArgumentException("'" + text + "' is no " + type.Name);
            }
            if (field != null)
            {
                field.SetValue(target, value);
            }
            else
            {
                property.SetValue(target, value);
            }
            // The value is read back after setting, so a setter that alters or ignores it shows
            // what was actually stored.
            return name + " = " + Format(Read(target, name), 0);
        }

        /// <summary>The active component named before the last dot of "Component.member", and the member.</summary>
        static Component Target(string path, string usage, out string member)
        {
            // The split is at the last dot, so "Core.Play.Speed" asks Find for a component type
            // named "Core.Play", which FindType never matches; deeper paths work only with show.
            int dot = path.LastIndexOf('.');
            if (dot < 0)
            {
                throw new ArgumentException(usage);
            }
            member = path.Substring(dot + 1);
            return Find(path.Substring(0, dot));
        }

        /// <summary>
        /// Every conversion failure becomes false, which lets Click try the next overload and lets
        /// Set report the value.
        /// </summary>
        static bool TryConvert(string text, Type type, out object value)
        {
            value = null;
            try
            {
                if (type == typeof(string))
                {
                    value = text;
                }
                else if (type.IsEnum)
                {
                    // Matching is case-insensitive, and Enum.Parse also accepts a number or
                    // comma-separated names.
                    value = Enum.Parse(type, text, true);
                }
                else if (type == typeof(bool))
                {
                    // Only "true" or "false", in any case, are accepted; 1 and 0 are rejected.
                    value = bool.Parse(text);
                }
                else
                {
                    // Uses the invariant culture, so decimals take a dot. Types that are not
                    // IConvertible throw here and so give false.
                    value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The first active component whose type is named so.</summary>
        public static Component Find(string typeName)
        {
            Type type = FindType(typeName) ?? throw new ArgumentException("no component type " + typeName);
            // Takes objects in FindObjectsOfType's order and passes over a disabled Behaviour. A
            // component that is not a Behaviour, such as Transform, always counts.
            foreach (UnityEngine.Object found in UnityEngine.Object.FindObjectsOfType(type))
            {
                if (!(found is Behaviour behaviour) || behaviour.enabled)
                {
                    return (Component)found;
                }
            }
            throw new ArgumentException("no active " + typeName + " in scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }

        /// <summary>The component type named so, or null.</summary>
        static Type FindType(string name)
        {
            // Searches only the assembly that holds PlayManager, and only Component subclasses. An
            // exact-case name wins over a case-insensitive match, so "core" finds Core unless some
            // component type is named "core" exactly.
            Type[] types = typeof(PlayManager).Assembly.GetTypes();
            return types.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t))
                ?? types.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase) && typeof(Component).IsAssignableFrom(t));
        }

        /// <summary>A component's public fields and properties, or the value at the end of a dotted path.</summary>
        static string Show(string what)
        {
            // The first segment is always a component type name; Step walks the later segments one
            // at a time.
            string[] path = what.Split('.');
            Component target = Find(path[0]);
            if (path.Length > 1)
            {
                object value = target;
                foreach (string step in path.Skip(1))
                {
                    value = Step(value, step);
                }
                // Echoes the path without the component name: "show Core.Play" prints "Play =
                // ...".
                return what.Substring(path[0].Length + 1) + " = " + Format(value, 0);
            }
            // With no path, every member from Members is printed at depth 1, so nested objects are
            // cut off one level sooner than in a path result.
            StringBuilder text = new StringBuilder(target.name + " (" + target.GetType().Name + ")");
            foreach (MemberInfo member in Members(target.GetType()))
            {
                text.Append("\n  " + member.Name + " = " + Format(Read(target, member.Name), 1));
            }
            return text.ToString();
        }

        static IEnumerable<MemberInfo> Members(Type type)
        {
            List<MemberInfo> members = new List<MemberInfo>();
            // The walk stops below MonoBehaviour, Behaviour and Component, so engine members such
            // as enabled or gameObject are never listed.
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
            {
                List<MemberInfo> own = new List<MemberInfo>();
                // DeclaredOnly on each level keeps an inherited member from being listed twice.
                own.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly));
                // Indexers and write-only properties are left out, because Read cannot show them.
                own.AddRange(t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .Where(p => p.GetIndexParameters().Length == 0 && p.CanRead));
                // Each base's members are inserted at the front, so for C deriving from B, B's
                // members come before C's, with fields before properties at each level.
                members.InsertRange(0, own);
            }
            return members;
        }

        /// <summary>
        /// Lets paths and reads reach non-public and static members. Private members declared in a
        /// base class are still not found by name on the derived type.
        /// </summary>
        const BindingFlags any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

        /// <summary>
        /// One step of a show path: an element of a list by its index, a member of the value, or, on a
        /// game object or a component, the component of that type on its game object.
        /// </summary>
        static object Step(object value, string step)
        {
            // The Unity bool test treats a destroyed object like null, so "null before" is
            // reported instead of a failed read.
            if (value == null || value is UnityEngine.Object gone && !gone)
            {
                throw new ArgumentException("null before ." + step);
            }
            // Indexing applies only when the value is a list (arrays included) and the step is an
            // integer. A number on anything else is read as a member name and fails there.
            if (value is IList list && int.TryParse(step, out int index))
            {
                if (index < 0 || index >= list.Count)
                {
                    throw new ArgumentException("no element " + index + " of " + list.Count);
                }
                return list[index];
            }
            GameObject go = value is Component component ? component.gameObject : value as GameObject;
            // A member of that name wins over a component lookup. The lookup is tried only on a
            // GameObject or Component and only when FindType knows the name; otherwise Read gives
            // the error.
            Type type = go == null || HasMember(value, step) ? null : FindType(step);
            if (type == null)
            {
                return Read(value, step);
            }
            // Takes the first component of that type on the object, whether it is enabled or not.
            Component found = go.GetComponent(type);
            if (found == null)
            {
                throw new ArgumentException(go.name + " has no " + step);
            }
            return found;
        }

        static bool HasMember(object target, string member)
        {
            return target.GetType().GetField(member, any) != null || target.GetType().GetProperty(member, any) != null;
        }

        static object Read(object target, string member)
        {
            // A field is tried before a property, and static members are read with no instance.
            FieldInfo field = target.GetType().GetField(member, any);
            if (field != null)
            {
                return field.GetValue(field.IsStatic ? null : target);
            }
            PropertyInfo property = target.GetType().GetProperty(member, any);
            // An indexed property of that name is not read, so it ends in the error below.
            if (property != null && property.GetIndexParameters().Length == 0)
            {
                return property.GetValue(property.GetMethod.IsStatic ? null : target);
            }
            throw new ArgumentException(target.GetType().Name + " has no member " + member);
        }

        /// <summary>
        /// A value on one line: Unity objects by name (game objects with their state, transforms
        /// with their position, texts with their text, assets with their fields), lists in
        /// brackets, plain classes by their fields.
        /// </summary>
        public static string Format(object value, int depth)
        {
            // The checks run from the most specific Unity type down. The truth test on each sends
            // a destroyed object on to the UnityEngine.Object case, which prints "null".
            if (value is Transform transform && transform)
            {
                return transform.name + " at " + transform.position;
            }
            if (value is Text label && label)
            {
                return label.name + " \"" + label.text.Replace("\n", "\\n") + "\"";
            }
            if (value is GameObject go && go)
            {
                return go.name + (go.activeInHierarchy ? " (active)" : " (inactive)");
            }
            // A ScriptableObject's fields are shown only at depth 0 or 1; deeper it prints just
            // its name, so assets that refer to one another cannot nest without end.
            if (value is ScriptableObject asset && asset && depth < 2)
            {
                return asset.name + " " + Fields(asset, depth);
            }
            if (value is UnityEngine.Object unityObject)
            {
                return unityObject ? unityObject.name : "null";
            }
            // This check comes after the Unity cases because a destroyed Unity object is not C#
            // null and has already been handled above.
            if (value == null)
            {
                return "null";
            }
            // Strings are IEnumerable, so they must be caught before the list case, or a string
            // would print as a list of characters.
            if (value is string text)
            {
                return "\"" + text.Replace("\n", "\\n") + "\"";
            }
            // Uses the invariant culture so that a float prints with a dot, as in 1.5.
            if (value is float number)
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            if (value is Matrix4x4 matrix)
            {
                // Row by row, as Unity prints it, on one line.
                return string.Join(" | ", Enumerable.Range(0, 4).Select(r => string.Join(" ",
                    Enumerable.Range(0, 4).Select(c => matrix[r, c].ToString("F5", CultureInfo.InvariantCulture)))));
            }
            Type type = value.GetType();
            // Every struct, not only primitives, prints through its own ToString; a KeyValuePair
            // from a dictionary therefore shows as "[key, value]".
            if (type.IsPrimitive || type.IsEnum || type.IsValueType)
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            // Items are formatted one level deeper, so plain objects inside a list reach the depth
            // limit sooner.
            if (value is IEnumerable items)
            {
                List<string> parts = new List<string>();
                foreach (object item in items)
                {
                    parts.Add(Format(item, depth + 1));
                }
                return "[" + string.Join(", ", parts) + "]";
            }
            // Plain objects are expanded through Fields up to depth 2, and at depth 3 only the
            // type name is shown, which also ends reference cycles. In a show listing, an object
            // member (depth 1) and an object in one of its fields (depth 2) are expanded, while an
            // object one level further prints as its type name.
            return depth > 2 ? type.Name : Fields(value, depth);
        }

        static string Fields(object value, int depth)
        {
            // Only public instance fields are shown; properties of plain objects are not.
            IEnumerable<string> fields = value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
                .Select(f => f.Name + "=" + Format(f.GetValue(value), depth + 1));
            return "{" + string.Join(", ", fields) + "}";
        }

        /// <summary>The non-empty texts of the active Text components, "name: text".</summary>
        static string Screen()
        {
            List<string> lines = new List<string>();
            foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            {
                // Only the Text's own enabled flag is checked here, and Texts with empty content
                // are skipped.
                if (text.enabled && !string.IsNullOrEmpty(text.text))
                {
                    // Line breaks become " | " so that each Text stays on one output line.
                    lines.Add(text.name + ": " + text.text.Replace("\n", " | "));
                }
            }
            return string.Join("\n", lines);
        }

        /// <summary>The PlayerPrefs contents, "key = value" sorted by key, read from the prefs file.</summary>
        static string Prefs()
        {
            // Reads the file PlayerPrefs writes instead of asking PlayerPrefs, so a value appears
            // only once it has been written there.
            if (!File.Exists(PlayerPrefs.FilePath))
            {
                return "(no PlayerPrefs)";
            }
            // Ordinal order puts capitals before lowercase, so "Zoom" sorts before "coins".
            SortedDictionary<string, string> values = new SortedDictionary<string, string>(StringComparer.Ordinal);
            using (JsonDocument file = JsonDocument.Parse(File.ReadAllText(PlayerPrefs.FilePath)))
            {
                // The root holds one object per kind of value. Keys from all kinds are merged into
                // one list, and a key present under two kinds keeps the value read last.
                foreach (JsonProperty kind in file.RootElement.EnumerateObject())
                {
                    foreach (JsonProperty entry in kind.Value.EnumerateObject())
                    {
                        // Strings are shown in quotes; numbers and other JSON values are shown as
                        // written in the file.
                        values[entry.Name] = entry.Value.ValueKind == JsonValueKind.String ? "\"" + entry.Value.GetString() + "\"" : entry.Value.GetRawText();
                    }
                }
            }
            return string.Join("\n", values.Select(v => v.Key + " = " + v.Value));
        }
    }
}
