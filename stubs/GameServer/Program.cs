// Stand-in for the game's HTTP server (the real one is not here): answers the client's POSTed actions
// (…htm?action=X) from an in-memory state per player, and serves the CDN files for GET /cdn/….
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8200;
            string cdnFolder = args.Length > 1 ? Path.TrimEndingDirectorySeparator(Path.GetFullPath(args[1])) + Path.DirectorySeparatorChar : FindCdnFolder();
            string prefix = "http://127.0.0.1:" + port + "/";

            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            var state = new GameState(prefix);
            Console.WriteLine("GameServer listening on " + prefix + " (cdn: " + (cdnFolder ?? "none") + ")");

            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context, state, cdnFolder);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error " + context.Request.Url + ": " + e.Message);
                    Reply(context, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message));
                }
            }
            return 0;
        }

        private static void Handle(HttpListenerContext context, GameState state, string cdnFolder)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;

            if (request.HttpMethod == "GET")
            {
                // CDN: /cdn/<file> from the cdn folder
                if (cdnFolder != null && path.StartsWith("/cdn/"))
                {
                    string relative = Uri.UnescapeDataString(path.Substring("/cdn/".Length));
                    string file = Path.GetFullPath(Path.Combine(cdnFolder, relative));
                    if (file.StartsWith(cdnFolder) && File.Exists(file))
                    {
                        Console.WriteLine("GET " + path);
                        Reply(context, 200, "application/octet-stream", File.ReadAllBytes(file));
                        return;
                    }
                }
                Console.WriteLine("GET " + path + " -> 404");
                Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
                return;
            }

            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            JsonObject requestJson = string.IsNullOrWhiteSpace(body) ? new JsonObject() : JsonNode.Parse(body) as JsonObject ?? new JsonObject();

            // installComplete goes to ShareCheckURL, which carries no action
            string action = request.QueryString["action"] ?? "installComplete";
            JsonObject replyJson = state.Answer(action, requestJson);
            string reply = replyJson.ToJsonString(new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
            Console.WriteLine("POST " + path + "?action=" + action + " " + body + " -> " + reply);
            Reply(context, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(reply));
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, byte[] bytes)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }

        /// <summary>
        /// The cdn folder of the repo: the nearest "cdn" beside the exe or the working directory, or above them.
        /// </summary>
        private static string FindCdnFolder()
        {
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    string cdn = Path.Combine(dir.FullName, "cdn");
                    if (Directory.Exists(cdn))
                    {
                        return cdn + Path.DirectorySeparatorChar;
                    }
                }
            }
            return null;
        }
    }
}
