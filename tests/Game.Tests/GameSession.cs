using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// One running game for the whole test run, as the player starts it: the server stand-in on a free
    /// loopback port, the entrance object, frames on the engine clock. Tests drive it by clicks and read
    /// what the screens show.
    /// </summary>
    public static class GameSession
    {
        private static bool _booted;

        public static int Port { get; private set; }

        /// <summary>
        /// Starts the game and the server stand-in (once), then returns with the login screen up.
        /// </summary>
        public static void Boot()
        {
            if (_booted)
            {
                return;
            }
            _booted = true;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string cdn = Path.Combine(AppContext.BaseDirectory, "cdn");
            new Thread(() => GameServer.Program.Main(new[] { Port.ToString(), cdn })) { IsBackground = true }.Start();
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (var client = new TcpClient("127.0.0.1", Port))
                    {
                        break;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(50);
                }
            }
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + Port + "/");
            Application.persistentDataPath = Directory.CreateTempSubdirectory("idiom-tests").FullName;
            new GameObject("ContextEntrance").AddComponent<ContextEntrance>();
            Run(0.5f);
        }

        /// <summary>
        /// Boots and logs in through the login screen; returns with IdiomMain open.
        /// </summary>
        public static void LoggedIn()
        {
            Boot();
            if (IsOpen(UIDefine.Name.IdiomMain))
            {
                return;
            }
            Click("LoginRoot/Login/Panel/WeChatLogin");
            Run(2f);
            // 防沉迷: a new player verifies a real name (an adult) before playing.
            if (IsOpen(UIDefine.Name.RealNameAuthentication))
            {
                Type(ViewPath(UIDefine.Name.RealNameAuthentication) + "/Panel/NameInputField", "张三");
                Type(ViewPath(UIDefine.Name.RealNameAuthentication) + "/Panel/IDNumberInputField", "11010519491231002X");
                Click(ViewPath(UIDefine.Name.RealNameAuthentication) + "/Panel/Sure");
                Run(0.5f);
            }
            Assert.True(IsOpen(UIDefine.Name.IdiomMain), Screen());
        }

        public static void Run(float seconds)
        {
            Engine.RunSeconds(seconds);
        }

        public static bool IsOpen(UIDefine.Name name)
        {
            return Singleton<UIModel>.Instance.IsUIActive(name);
        }

        public static void Open(UIDefine.Name name, params object[] showParams)
        {
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = name, ShowParams = showParams });
            Run(0.5f);
        }

        public static void Close(UIDefine.Name name)
        {
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(name);
            Run(0.2f);
        }

        /// <summary>
        /// The open view of that type, shown or hidden under a full-screen view.
        /// </summary>
        public static T View<T>() where T : UIView
        {
            return (T)Singleton<UIModel>.Instance.GetView(UIDefine.TypeNameDict[typeof(T)]);
        }

        /// <summary>
        /// The path of an open screen's object, as the player's `screen` prints it.
        /// </summary>
        public static string ViewPath(UIDefine.Name name)
        {
            Type type = UIDefine.NameDefineDict[name].Key;
            foreach (GameObject root in Engine.Roots.ToList())
            {
                foreach (Component view in root.GetComponentsInChildren(type, false))
                {
                    if (view.gameObject.activeInHierarchy)
                    {
                        return PathOf(view.transform);
                    }
                }
            }
            throw new InvalidOperationException(name + " is not open\n" + Screen());
        }

        public static string PathOf(Transform transform)
        {
            return transform.parent == null ? transform.name : PathOf(transform.parent) + "/" + transform.name;
        }

        public static GameObject Find(string path)
        {
            foreach (GameObject root in Engine.Roots.ToList())
            {
                if (path == root.name)
                {
                    return root;
                }
                if (path.StartsWith(root.name + "/"))
                {
                    Transform found = root.transform.Find(path.Substring(root.name.Length + 1));
                    if (found != null)
                    {
                        return found.gameObject;
                    }
                }
            }
            return null;
        }

        public static void Click(string path)
        {
            GameObject go = Find(path);
            Assert.True(go != null, "no object at " + path + "\n" + Screen());
            Assert.True(Engine.Click(go), "not clickable: " + path);
            Run(0.3f);
        }

        public static void Click(EventTriggerListener listener)
        {
            Assert.True(Engine.Click(listener.gameObject), "not clickable: " + PathOf(listener.transform));
            Run(0.3f);
        }

        public static void Type(string path, string text)
        {
            GameObject go = Find(path);
            Assert.True(go != null, "no object at " + path + "\n" + Screen());
            go.GetComponent<InputField>().text = text;
        }

        /// <summary>
        /// The texts of every active object, one line each as "path: text".
        /// </summary>
        public static string Screen()
        {
            var lines = new List<string>();
            foreach (GameObject root in Engine.Roots.ToList())
            {
                foreach (Text text in root.GetComponentsInChildren<Text>(false))
                {
                    if (text.gameObject.activeInHierarchy && !string.IsNullOrEmpty(text.text))
                    {
                        lines.Add(PathOf(text.transform) + ": " + text.text);
                    }
                }
            }
            return string.Join("\n", lines);
        }

        /// <summary>
        /// True while the prompt shows that text (prompts stay up for about two seconds).
        /// </summary>
        public static bool ShowsText(string text)
        {
            return Screen().Contains(text);
        }
    }
}
