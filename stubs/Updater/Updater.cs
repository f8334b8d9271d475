// Stand-in for the auto-updater library `Baracode.Updater` (UpdateClient, RestApiSetting,
// UpdateServer, RemoteFile, IUpdateService), as AppUpdateManager calls it. Its protocol is plain
// HTTP, relative to an update address: GET version?current=V gives the latest version (text),
// GET files the release's files (one relative path a line, "\tskip" after those kept when present),
// GET files/<path> a file. The update server stand-in (stubs/Services) and the local UpdateServer
// below both speak it. The local server is not announced by WS-Discovery (a multicast off loopback),
// so the program's discovery finds none.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Text;

namespace Baracode.Updater.Client
{
    /// <summary>The global update server's address: appSettings key "UpdateUrl".</summary>
    public class RestApiSetting
    {
        public string UpdateUrl { get; set; }

        public static RestApiSetting GetSetting() => new RestApiSetting { UpdateUrl = ConfigurationManager.AppSettings["UpdateUrl"] };
    }

    public class UpdateClient
    {
        private readonly string url;

        public UpdateClient(string url)
        {
            if (string.IsNullOrWhiteSpace(url)) throw new ArgumentException("No update server address.", nameof(url));
            this.url = url.TrimEnd('/') + "/";
        }

        internal static Version Current => Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(0, 0, 0, 0);

        private string Get(string path)
        {
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
                return web.DownloadString(url + path).Trim();
        }

        private Version ServerVersion() => Version.Parse(Get("version?current=" + Current));

        /// <summary>True when the server's version is newer than the running program's.</summary>
        public bool UpdateAvailable() => ServerVersion() > Current;

        /// <summary>
        /// Downloads the newer release's files to update\&lt;version&gt; beside the program (those marked
        /// skip only when the program has none), then starts the downloaded program if the release holds it.
        /// </summary>
        public void StartUpdateProcess(string entryAssemblyPath)
        {
            var version = ServerVersion();
            if (version <= Current) return;
            var appDir = Path.GetDirectoryName(Path.GetFullPath(entryAssemblyPath));
            var target = Path.Combine(appDir, "update", version.ToString());
            using (var web = new WebClient())
                foreach (var line in Get("files").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var parts = line.TrimEnd('\r').Split('\t');
                    var relative = parts[0].Replace('\\', '/').TrimStart('/');
                    if (relative.Split('/').Contains("..")) continue;
                    if (parts.Length > 1 && parts[1] == "skip" && File.Exists(Path.Combine(appDir, relative))) continue;
                    var file = Path.Combine(target, relative);
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    web.DownloadFile(url + "files/" + string.Join("/", relative.Split('/').Select(Uri.EscapeDataString)), file);
                }
            var program = Path.Combine(target, Path.GetFileName(entryAssemblyPath));
            if (!File.Exists(program)) return;
            var mono = Type.GetType("Mono.Runtime") != null;
            Process.Start(new ProcessStartInfo(mono ? "mono" : program, mono ? "\"" + program + "\"" : "")
                { UseShellExecute = false, WorkingDirectory = target });
        }
    }
}

namespace Baracode.Updater.Server
{
    /// <summary>The update service's operations, as the HTTP protocol above gives them.</summary>
    [ServiceContract]
    public interface IUpdateService
    {
        [OperationContract] string Version(string current);
        [OperationContract] string Files();
        [OperationContract] Stream File(string relativePath);
    }

    public class RemoteFile
    {
        public RemoteFile(string relativePath) => RelativePath = relativePath.Replace('\\', '/').TrimStart('/');

        public string RelativePath { get; }

        /// <summary>Kept on a client that already has the file (its own settings, for example).</summary>
        public bool SkipIfExist { get; set; }
    }

    /// <summary>
    /// Serves the program's own files (relative to its folder) and version on loopback, at
    /// http://127.0.0.1:&lt;Port&gt;/update/, to other tills' UpdateClient.
    /// </summary>
    public static class UpdateServer
    {
        private static readonly List<RemoteFile> files = new List<RemoteFile>();
        private static HttpListener listener;

        public static int Port { get; set; } = 18081;
        public static string ServiceName { get; private set; }
        public static string Url => "http://127.0.0.1:" + Port + "/update/";

        public static void AddRemoteFile(RemoteFile file)
        {
            lock (files)
            {
                files.RemoveAll(f => f.RelativePath == file.RelativePath);
                files.Add(file);
            }
        }

        /// <summary>Starts serving (once a process); in the background (returns at once) or on this thread until the listener stops.</summary>
        public static void Run(string serviceName, bool background)
        {
            lock (files)
            {
                if (listener != null) return; // already serving: one service a process
                ServiceName = serviceName;
                listener = new HttpListener();
                listener.Prefixes.Add(Url);
                listener.Start();
            }
            if (background) new System.Threading.Thread(Serve) { IsBackground = true, Name = serviceName }.Start();
            else Serve();
        }

        private static void Serve()
        {
            var service = new UpdateService();
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                var response = context.Response;
                try
                {
                    var path = context.Request.Url.AbsolutePath.Substring(context.Request.Url.AbsolutePath.IndexOf("/update/") + 8);
                    Stream body;
                    if (path == "version") body = Text(service.Version(context.Request.QueryString["current"]));
                    else if (path == "files") body = Text(service.Files());
                    else if (path.StartsWith("files/")) body = service.File(Uri.UnescapeDataString(path.Substring(6)));
                    else body = null;
                    if (body == null) response.StatusCode = 404;
                    else using (body) body.CopyTo(response.OutputStream);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { response.StatusCode = 500; }
                finally { try { response.Close(); } catch (HttpListenerException) { } }
            }
        }

        private static Stream Text(string text) => new MemoryStream(Encoding.UTF8.GetBytes(text));

        private class UpdateService : IUpdateService
        {
            private static string Folder => AppDomain.CurrentDomain.BaseDirectory;

            private static RemoteFile[] Present()
            {
                lock (files) return files.Where(f => System.IO.File.Exists(Path.Combine(Folder, f.RelativePath))).ToArray();
            }

            public string Version(string current) => Client.UpdateClient.Current.ToString();

            public string Files() => string.Concat(Present().Select(f => f.RelativePath + (f.SkipIfExist ? "\tskip" : "") + "\n"));

            public Stream File(string relativePath)
            {
                var file = Present().FirstOrDefault(f => f.RelativePath == relativePath.Replace('\\', '/'));
                return file == null ? null : System.IO.File.OpenRead(Path.Combine(Folder, file.RelativePath));
            }
        }
    }
}
