/*
 * Runs the stub server as a child process, each instance with its own copy of the data file and
 * its own loopback port, and publishes its address through the test process's BECE_SERVICES_URL
 * variable. The constructor finds the solution root, copies the sample data, reserves a port,
 * starts the server and polls until it answers. Dispose puts back the variable's earlier value,
 * stops the process and deletes the data file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace Tests.Shared
{
    /// <summary>
    /// Starts the stub server (stubs/StubServer) on a free loopback port with its own copy of the
    /// sample data, and points BECE_SERVICES_URL at it. The sample data offers the program's own
    /// version; latestVersion makes the server offer another.
    /// </summary>
    public sealed class StubServerProcess : IDisposable
    {
        private readonly Process process;

        /// <summary>
        /// The value is captured before the constructor overwrites it, so nested instances restore
        /// correctly when disposed in reverse order.
        /// </summary>
        private readonly string previousUrl = Environment.GetEnvironmentVariable("BECE_SERVICES_URL");

        public string BaseUrl { get; }

        public string DataFile { get; }

        public StubServerProcess() : this(null)
        {
        }

        /// <summary>
        /// A server whose data offers latestVersion as the newest version.
        /// </summary>
        public static StubServerProcess Offering(string latestVersion) => new StubServerProcess(latestVersion);

        private StubServerProcess(string latestVersion)
        {
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "BulkEditCalendarEvents.slnx")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            var server = Directory.GetFiles(Path.Combine(root, "stubs", "StubServer", "bin"), "StubServer.dll", SearchOption.AllDirectories)
                .OrderByDescending(File.GetLastWriteTimeUtc).First();
            DataFile = Path.Combine(Path.GetTempPath(), $"bece-data-{Guid.NewGuid():N}.json");
            string data = File.ReadAllText(Path.Combine(root, "stubs", "StubServer", "sample-data.json"));
            if (latestVersion != null)
            {
                // The pattern matches only the exact spacing shown; for example, "6.2" yields
                // "latestVersion": "6.2".
                data = Regex.Replace(data, "\"latestVersion\": \"[^\"]*\"", $"\"latestVersion\": \"{latestVersion}\"");
            }
            File.WriteAllText(DataFile, data);

            // Port 0 makes the OS pick a free port, which is released again so that the server can
            // bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            process = Process.Start(new ProcessStartInfo("dotnet", $"\"{server}\" {port} \"{DataFile}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            // Both streams are redirected and drained asynchronously so that full pipes cannot
            // block the child.
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            BaseUrl = $"http://127.0.0.1:{port}";
            using (var client = new HttpClient())
            {
                for (int i = 0; ; i++)
                {
                    try
                    {
                        // Result wraps connection failures in an AggregateException.
                        if (client.GetAsync(BaseUrl + "/").Result.IsSuccessStatusCode) break;
                    }
                    catch (AggregateException) when (i < 100)
                    {
                    }
                    // Failures are swallowed while i is below 100, about twenty seconds at 200 ms
                    // apart, after which the exception propagates.
                    Thread.Sleep(200);
                }
            }
            Environment.SetEnvironmentVariable("BECE_SERVICES_URL", BaseUrl);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("BECE_SERVICES_URL", previousUrl);
            // The process is killed before the file is deleted so that the server no longer has it
            // open.
            process.Kill();
            process.WaitForExit();
            File.Delete(DataFile);
        }
    }
}
