// The start: Unity's part and no more. Loads MainMenu, then runs one command a line from standard
// input and one frame, and prints the live scene (one active object a line, indented by level).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// key and wait hand this value to Host.Frame. wait divides its seconds by it to count frames.
    /// </summary>
    const float Step = 0.1f;

    public static void Main()
    {
        // This is set before anything loads, because the Android stub answers getPackageName with
        // Application.identifier.
        Application.identifier = "com.mivinor.motoracing";
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Host.Frame(Step);
        Print();
        string line;
        // The loop stops at the end of input, where ReadLine gives null, or once Host.quit is set.
        // A failing command is reported and the scene is still printed.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // Methods called through reflection throw wrapped in TargetInvocationException, so
                // the inner message is shown when there is one.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
            Print();
        }
    }

    // key Escape · wait 1.5 · call Type Method [args] · click name · type name text · scene Name
    public static void Run(string line)
    {
        // A blank line leaves words empty, so words[0] throws and Main prints that as an error.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "key":
                // key and wait return early, since they run their own frames and skip the frame at
                // the end.
                Host.Frame(Step, Enum.Parse<KeyCode>(words[1]));
                return;
            case "wait":
                // The count is rounded, not truncated. For example, 1.5 over 0.1f (0.100000001 as
                // a double) is 14.9999998, which rounds to 15 frames.
                for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Step); i > 0; i--)
                {
                    Host.Frame(Step);
                }
                return;
            case "call":
                Call(words[1], words[2], words.Skip(3).ToArray());
                break;
            case "click":
                Find(words[1]).SendMessage("OnClick");
                break;
            case "type":
                Find(words[1]).GetComponent<UIInput>().value = string.Join(" ", words.Skip(2));
                break;
            case "scene":
                SceneManager.LoadScene(words[1]);
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
        Host.Frame(Step);
    }

    static void Call(string typeName, string methodName, string[] args)
    {
        // Takes the first type with that simple name, looking in CytarenSdk's assembly before
        // Host's. If there is none, this throws InvalidOperationException.
        Type type = new[] { typeof(CytarenSdk).Assembly, typeof(Host).Assembly }.Select(a => a.GetTypes().FirstOrDefault(t => t.Name == typeName)).First(t => t != null);
        foreach (MethodInfo method in type.GetMethods().Where(m => m.Name == methodName))
        {
            ParameterInfo[] parameters = method.GetParameters();
            if (args.Length > parameters.Length || args.Length < parameters.Count(p => !p.IsOptional))
            {
                continue;
            }
            object[] values = new object[parameters.Length];
            try
            {
                for (int i = 0; i < parameters.Length; i++)
                {
                    Type wanted = parameters[i].ParameterType;
                    // Missing trailing arguments take their defaults, enums parse by name, and
                    // other values convert with the invariant culture.
                    values[i] = i >= args.Length ? parameters[i].DefaultValue
                        : wanted.IsEnum ? Enum.Parse(wanted, args[i])
                        : Convert.ChangeType(args[i], wanted, CultureInfo.InvariantCulture);
                }
            }
            catch (FormatException)
            {
                // Text that won't convert moves on to the next overload. Enum.Parse throws
                // ArgumentException instead, which ends the command.
                continue;
            }
            // An instance method runs on the first matching component of an active object. If
            // there is none, target is null.
            object target = method.IsStatic ? null : UnityEngine.Object.FindObjectOfType(type);
            object result = method.Invoke(target, values);
            if (method.ReturnType != typeof(void))
            {
                Console.WriteLine("= " + result);
            }
            return;
        }
        throw new MissingMethodException(typeName, methodName);
    }

    public static GameObject Find(string name)
    {
        // Searches active roots and their active descendants. The first object with that name
        // wins, and no match throws.
        return Host.Roots.Where(r => r.activeSelf).SelectMany(r => r.transform.GetComponentsInChildren<Transform>())
            .Select(t => t.gameObject).First(g => g.name == name);
    }

    static void Print()
    {
        Console.WriteLine("--");
        foreach (GameObject root in Host.Roots)
        {
            Print(root.transform, "");
        }
    }

    static void Print(Transform transform, string indent)
    {
        if (transform.gameObject.activeSelf)
        {
            Console.WriteLine(indent + transform.name);
            foreach (Transform child in transform)
            {
                Print(child, indent + "  ");
            }
        }
    }
}
