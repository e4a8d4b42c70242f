// Stand-in for the Unity player (the engine is not here): loads the "scene" (the game's entry object),
// runs the frame loop on a simulated clock and reads typed commands from stdin, one a line:
//   screen                 print the active objects that show text or take clicks/input
//   click <path>           click the object at that path (paths as screen prints them)
//   type <path> <text>     set the text of the InputField at that path
//   wait <seconds>         run frames for that much simulated time
//   quit
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public static class Program
    {
        /// <summary>
        /// Simulated time run after each command, so replies and animations arrive.
        /// </summary>
        private const float SettleSeconds = 0.5f;

        /// <summary>
        /// Real time above which a command is reported as slow (network).
        /// </summary>
        private const double MaxRealSeconds = 5;

        public static int Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            new GameObject("ContextEntrance").AddComponent<ContextEntrance>();
            Settle(SettleSeconds);

            string line;
            while (!Application.IsQuitRequested && (line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                int space = line.IndexOf(' ');
                string command = space < 0 ? line : line.Substring(0, space);
                string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
                Console.WriteLine("> " + line);
                switch (command)
                {
                    case "screen":
                        PrintScreen();
                        break;
                    case "click":
                        Click(rest);
                        Settle(SettleSeconds);
                        break;
                    case "type":
                        Type(rest);
                        Settle(SettleSeconds);
                        break;
                    case "wait":
                        float seconds;
                        if (!float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds) || seconds < 0)
                        {
                            Console.WriteLine("usage: wait <seconds>");
                            break;
                        }
                        Settle(seconds);
                        break;
                    case "quit":
                        return 0;
                    default:
                        Console.WriteLine("commands: screen | click <path> | type <path> <text> | wait <seconds> | quit");
                        break;
                }
            }
            return 0;
        }

        /// <summary>
        /// Runs seconds of simulated time. A request sent in a frame completes at the start of the next one (the
        /// engine waits for the real transfer), so request/reply chains advance one step a frame.
        /// </summary>
        private static void Settle(float seconds)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            float end = Time.unscaledTime + seconds - 0.0001f;
            while (Time.unscaledTime < end && !Application.IsQuitRequested)
            {
                Engine.Frame();
            }
            if (stopwatch.Elapsed.TotalSeconds > MaxRealSeconds)
            {
                Console.WriteLine("(slow: " + stopwatch.Elapsed.TotalSeconds.ToString("0.0") + " s real time)");
            }
        }

        #region screen

        private static void PrintScreen()
        {
            int count = 0;
            foreach (GameObject root in new List<GameObject>(Engine.Roots))
            {
                count += PrintObject(root.transform, root.name);
            }
            if (count == 0)
            {
                Console.WriteLine("(nothing on screen)");
            }
        }

        private static int PrintObject(Transform transform, string path)
        {
            GameObject go = transform.gameObject;
            if (!go.activeInHierarchy)
            {
                return 0;
            }
            int count = 0;
            string text = GetText(go);
            bool clickable = IsClickable(go);
            InputField inputField = FindComponent<InputField>(go);
            if (!string.IsNullOrEmpty(text) || clickable || inputField != null)
            {
                StringBuilder builder = new StringBuilder(path);
                if (inputField != null)
                {
                    builder.Append(" [input] \"").Append(Escape(inputField.text)).Append('"');
                }
                else if (!string.IsNullOrEmpty(text))
                {
                    builder.Append(" \"").Append(Escape(text)).Append('"');
                }
                if (clickable)
                {
                    builder.Append(" [click]");
                }
                Console.WriteLine(builder.ToString());
                count++;
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                count += PrintObject(child, path + "/" + child.name);
            }
            return count;
        }

        private static string GetText(GameObject go)
        {
            Text text = FindComponent<Text>(go);
            return text == null || !text.enabled ? null : text.text;
        }

        /// <summary>
        /// Takes clicks: a raycast target with an EventTriggerListener that has a click delegate, or a Button.
        /// </summary>
        private static bool IsClickable(GameObject go)
        {
            if (!Engine.IsRaycastTarget(go))
            {
                return false;
            }
            EventTriggerListener listener = FindComponent<EventTriggerListener>(go);
            if (listener != null && listener.OnClickDelegate != null)
            {
                return true;
            }
            Button button = FindComponent<Button>(go);
            return button != null && button.enabled;
        }

        /// <summary>
        /// Finds only existing components (GetComponent on a placeholder adds one).
        /// </summary>
        private static T FindComponent<T>(GameObject go) where T : Component
        {
            T[] components = go.GetComponents<T>();
            return components.Length > 0 ? components[0] : null;
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", string.Empty).Replace("\"", "\\\"");
        }

        #endregion

        #region click / type

        private static void Click(string path)
        {
            GameObject go = FindByPath(path);
            if (go == null)
            {
                Console.WriteLine("no object at " + path);
                return;
            }
            if (!Engine.Click(go))
            {
                Console.WriteLine("not clickable: " + path);
            }
        }

        /// <summary>
        /// Paths may hold spaces: the longest prefix that finds an object is the path, the rest is the text.
        /// </summary>
        private static void Type(string rest)
        {
            string[] parts = rest.Split(' ');
            for (int count = parts.Length; count >= 1; count--)
            {
                string path = string.Join(" ", parts, 0, count);
                GameObject go = FindByPath(path);
                if (go == null)
                {
                    continue;
                }
                InputField inputField = FindComponent<InputField>(go);
                if (inputField == null)
                {
                    Console.WriteLine("no input field at " + path);
                    return;
                }
                inputField.text = count < parts.Length ? string.Join(" ", parts, count, parts.Length - count) : string.Empty;
                return;
            }
            Console.WriteLine("no object at " + rest);
        }

        /// <summary>
        /// Finds an object by the path screen prints (the first active one of a name), not by Transform.Find (it adds children to placeholders).
        /// </summary>
        private static GameObject FindByPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            foreach (GameObject root in new List<GameObject>(Engine.Roots))
            {
                if (!root.activeInHierarchy)
                {
                    continue;
                }
                if (path == root.name)
                {
                    return root;
                }
                if (path.StartsWith(root.name + "/"))
                {
                    GameObject found = FindChild(root.transform, path.Substring(root.name.Length + 1));
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        private static GameObject FindChild(Transform parent, string path)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                if (!child.gameObject.activeInHierarchy)
                {
                    continue;
                }
                // A trailing space of a name is trimmed from the input line: accept that too
                foreach (string name in new string[] { child.name, child.name.TrimEnd() })
                {
                    if (path == name)
                    {
                        return child.gameObject;
                    }
                    if (path.StartsWith(name + "/"))
                    {
                        GameObject found = FindChild(child, path.Substring(name.Length + 1));
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
