/*
 * Runs the updater end to end for each test. The constructor builds a fresh temp tree with app,
 * server and temp folders, then copies in Update.exe, its dependencies and the two helper programs
 * compiled once per class by the Tools fixture. A test writes a local and a server UpdateList.xml
 * and packs the server files. It then calls Run, which starts Harness.exe under mono and returns
 * its log of wizard states ("op" lines) and message boxes ("box" lines). Serve starts a python3
 * http.server, LoopbackProxy stands in for an authenticating proxy, and Dispose kills the server
 * and deletes the tree.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using Xunit;

namespace Zalrilia.Tests
{
    /// <summary>
    /// Update.exe's jobs, run as the program runs: a copy of Update.exe in a temp app folder, started
    /// under mono by a small harness that plays the user (clicks Next at the end, answers boxes No and
    /// the restart-the-computer prompt Cancel), against a python3 http.server on 127.0.0.1.
    /// </summary>
    public class UpdateStudioTests : IClassFixture<UpdateStudioTests.Tools>, IDisposable
    {
        /// <summary>
        /// List times: a local list at Old against a server list at New means an update exists,
        /// while equal times (see SameListTime_SaysThereIsNoUpdate) mean none. Entry also stamps
        /// every file with Old.
        /// </summary>
        private const string Old = "2020-01-01 00:00:00";
        private const string New = "2020-02-01 00:00:00";
        private readonly Tools tools;
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own uniquely named root and
        /// no files are shared.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "upd-" + Guid.NewGuid().ToString("N"));
        private readonly string app, srv, tmp;
        private Process server;

        public UpdateStudioTests(Tools tools)
        {
            this.tools = tools;
            app = Path.Combine(root, "app");
            // The server's working folder is root/srv, so anything written to srv is served under
            // the /upd/ path that Serve returns.
            srv = Path.Combine(root, "srv", "upd");
            // Passed to the harness as TMPDIR, so the updater's temporary folders land here where
            // a test can inspect them.
            tmp = Path.Combine(root, "tmp");
            // The en folder must exist before the satellite en/Update.resources.dll is copied into
            // it below.
            foreach (string dir in new[] { app, srv, tmp, Path.Combine(app, "en") })
                Directory.CreateDirectory(dir);
            // The updater and its dependencies are taken from the test's own output folder, where
            // the test assembly is located.
            string bin = Path.GetDirectoryName(typeof(UpdateStudioTests).Assembly.Location);
            foreach (string name in new[] { "Update.exe", "Update.exe.config", "en/Update.resources.dll", "System.Resources.Extensions.dll",
                "System.Memory.dll", "System.Buffers.dll", "System.Numerics.Vectors.dll", "System.Runtime.CompilerServices.Unsafe.dll" })
                System.IO.File.Copy(Path.Combine(bin, name), Path.Combine(app, name));
            System.IO.File.Copy(Path.Combine(tools.Dir, "Harness.exe"), Path.Combine(app, "Harness.exe"));
            System.IO.File.Copy(Path.Combine(tools.Dir, "Main.exe"), Path.Combine(app, "Main.exe"));
            // The baseline content; tests check whether "old" survives or is replaced.
            System.IO.File.WriteAllText(Path.Combine(app, "a.txt"), "old");
        }

        public void Dispose()
        {
            // server is set only by Serve, so tests that never start one leave it null.
            if (server != null && !server.HasExited)
            {
                server.Kill();
                server.WaitForExit();
            }
            // Recursive delete of everything the test made, including the app, server and temp
            // folders.
            Directory.Delete(root, true);
        }

        [Fact]
        public void NewerServerList_DownloadsUnpacksCopiesAndStartsMainProgram()
        {
            string url = Serve();
            // a.txt's CountOf goes from 1 to 2 between the lists and b.txt exists only on the
            // server, so both must be installed.
            WriteList(Path.Combine(app, "UpdateList.xml"), url, "GZip", Old, Entry("a.txt", 1));
            WriteList(Path.Combine(srv, "UpdateList.xml"), url, "GZip", New, Entry("a.txt", 2) + Entry("b.txt", 1));
            // Pack writes srv/a.txt.gz, the name fetched under the GZip setting.
            Pack(CompressionType.GZip, "a.txt", "new");
            Pack(CompressionType.GZip, "b.txt", "bee");

            // Main.exe's path comes first, then the options; started.txt later holds "AutoRun",
            // the value given by Param=AutoRun.
            string log = Run(MainExe(), "Auto=True", "Param=AutoRun");

            Assert.Contains("op Finished", log);
            Assert.Equal("new", Read(app, "a.txt"));
            Assert.Equal("bee", Read(app, "b.txt"));
            // After an install, the local list is replaced byte for byte by the server's list.
            Assert.Equal(Read(srv, "UpdateList.xml"), Read(app, "UpdateList.xml"));
            // No ~Zalrilia-* working folder may be left under TMPDIR once the update finishes.
            Assert.Empty(Directory.GetDirectories(tmp, "~Zalrilia-*"));
            // Main.exe runs as its own process and may write after the harness exits, hence the
            // polling WaitFor.
            Assert.Equal("AutoRun", WaitFor(Path.Combine(app, "started.txt")));
        }

        [Fact]
        public void SameListTime_SaysThereIsNoUpdate()
        {
            string url = Serve();
            WriteList(Path.Combine(app, "UpdateList.xml"), url, "GZip", New, Entry("a.txt", 1));
            WriteList(Path.Combine(srv, "UpdateList.xml"), url, "GZip", New, Entry("a.txt", 2));
            Pack(CompressionType.GZip, "a.txt", "new");

            string log = Run(MainExe(), "Auto=True", "Param=AutoRun");

            // The log line is "op " + operation|Next text|enabled|panel texts, and Res reads the
            // invariant-culture string from the updater's own resources.
            Assert.Contains("op NotHasUpdate|" + Res("OperationOk"), log);
            Assert.Contains(Res("NotHasUpdateAlready"), log);
            Assert.Equal("old", Read(app, "a.txt"));
            // No update means Main.exe is never started.
            Assert.False(System.IO.File.Exists(Path.Combine(app, "started.txt")));
        }

        [Fact]
        public void CustomProxyCancelledWithoutPort_NextWarnsAndTheSearchStillRuns()
        {
            string url = Serve();
            WriteList(Path.Combine(app, "UpdateList.xml"), url, "GZip", New, Entry("a.txt", 1));
            WriteList(Path.Combine(srv, "UpdateList.xml"), url, "GZip", New, Entry("a.txt", 1));

            // ProxyCancel makes the harness open the advanced settings, pick a custom proxy with
            // no port, cancel, press Next, answer the warning box and then press Next with no
            // proxy.
            string log = Run(MainExe(), "ProxyCancel");

            // The warning box must be logged, and the search result must come after it; both
            // asserts print the whole log on failure.
            int box = log.IndexOf("box |", StringComparison.Ordinal);
            Assert.True(box >= 0, log);
            Assert.True(log.IndexOf("op NotHasUpdate|" + Res("OperationOk"), StringComparison.Ordinal) > box, log);
        }

        [Fact]
        public void ChangedUpdaterEntry_FetchesNewUpdaterKeepsBakAndRestartsIt()
        {
            string url = Serve();
            WriteList(Path.Combine(app, "UpdateList.xml"), url, "GZip", Old, Entry("Update.exe", 1) + Entry("a.txt", 1));
            WriteList(Path.Combine(srv, "UpdateList.xml"), url, "GZip", New, Entry("Update.exe", 2) + Entry("a.txt", 2));
            // Keeps the running updater's bytes so Update.bak can be compared with them after the
            // swap.
            byte[] updater = System.IO.File.ReadAllBytes(Path.Combine(app, "Update.exe"));
            byte[] stub = System.IO.File.ReadAllBytes(Path.Combine(app, "Main.exe"));
            // The "new updater" on the server is the Main.exe stub, so restarting it just writes
            // its arguments to started.txt.
            using (var gz = new GZipStream(System.IO.File.Create(Path.Combine(srv, "Update.exe.gz")), CompressionMode.Compress))
                gz.Write(stub, 0, stub.Length);

            Run(MainExe(), "Auto=True", "Param=AutoRun");

            // The replaced updater is kept as Update.bak.
            Assert.Equal(updater, System.IO.File.ReadAllBytes(Path.Combine(app, "Update.bak")));
            Assert.Equal(stub, System.IO.File.ReadAllBytes(Path.Combine(app, "Update.exe")));
            // Only the updater's entry is updated in the list at this stage; a.txt stays "old"
            // because the stub that is restarted installs nothing.
            Assert.Matches("Name=\"Update.exe\"[^>]*CountOf=\"2\"", Read(app, "UpdateList.xml"));
            Assert.Equal("old", Read(app, "a.txt"));
            // The restarted stub receives MainExe() followed by the original options, so
            // started.txt reads "<app>/Main.exe|Auto=True|Param=AutoRun".
            Assert.Equal(MainExe() + "|Auto=True|Param=AutoRun", WaitFor(Path.Combine(app, "started.txt")));
        }

        [Fact]
        public void CopyTemp_FinishesTheCopyLeftForAfterARestart()
        {
            // left plays a folder of already downloaded files and a new list, waiting to be copied
            // in.
            string left = Path.Combine(root, "left");
            Directory.CreateDirectory(left);
            // No server is started in this test; the copy works only from the files in left.
            WriteList(Path.Combine(app, "UpdateList.xml"), "http://127.0.0.1:1/upd/", "GZip", Old, Entry("a.txt", 1));
            WriteList(Path.Combine(left, "UpdateList.xml"), "http://127.0.0.1:1/upd/", "GZip", New, Entry("a.txt", 2));
            System.IO.File.WriteAllText(Path.Combine(left, "a.txt"), "copied");
            string list = Read(left, "UpdateList.xml");

            // Only the CopyTemp option is given, with no Main.exe path.
            string log = Run("CopyTemp=" + left);

            // The run ends with the thanks box, found by its title.
            Assert.Contains("box " + Res("ThanksForUseTitle"), log);
            Assert.Equal("copied", Read(app, "a.txt"));
            Assert.Equal(list, Read(app, "UpdateList.xml"));
            // The left folder is removed once its files are copied.
            Assert.False(Directory.Exists(left));
        }

        [Fact]
        public void PauseAtDownloadOver_ProxyWithCredentials_AndLCName()
        {
            // The proxy serves root/srv, so /upd/ paths map to srv just as with the http.server.
            using (var proxy = new LoopbackProxy(Path.Combine(root, "srv")))
            {
                // The host updates.test is never resolved; requests reach the files only through
                // the proxy, which reads the absolute URL from the request line.
                WriteList(Path.Combine(app, "UpdateList.xml"), "http://updates.test/upd/", "GZip", Old, Entry("a.txt", 1));
                WriteList(Path.Combine(srv, "UpdateList.xml"), "http://updates.test/upd/", "GZip", New, Entry("a.txt", 2));
                Pack(CompressionType.GZip, "a.txt", "new");

                // LCName=en sets the harness UI culture, and the Proxy option carries the proxy
                // address, port and the user and password the proxy is sent.
                string log = Run(MainExe(), "Auto=True", "PauseAtDownloadOver", "LCName=en",
                    "Proxy=x,127.0.0.1," + proxy.Port + ",user,pw");

                var en = new CultureInfo("en");
                // PauseAtDownloadOver stops the wizard at UpdateOver with the English Next text;
                // the harness clicks Next, and Finished must follow.
                int over = log.IndexOf("op UpdateOver|" + Res("OperationNext", en), StringComparison.Ordinal);
                Assert.True(over >= 0, log);
                Assert.True(log.IndexOf("op Finished|" + Res("OperationComplete", en), StringComparison.Ordinal) > over, log);
                // The English and invariant texts must differ, or the LCName checks above would
                // prove nothing.
                Assert.NotEqual(Res("OperationComplete", en), Res("OperationComplete"));
                Assert.Equal("new", Read(app, "a.txt"));
                // An empty entry is a request without Proxy-Authorization, answered with 407; the
                // client then retries with Basic credentials, and "user:pw" in Base64 must appear.
                Assert.Contains("", proxy.Auth);
                Assert.Contains("Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("user:pw")), proxy.Auth);
            }
        }

        [Fact]
        public void ServerUnreachableAndFileMissing_ShowTheFailureMessages()
        {
            // Nothing listens on the freshly freed port, so fetching the server list fails and the
            // wizard ends in SearchFail.
            WriteList(Path.Combine(app, "UpdateList.xml"), "http://127.0.0.1:" + FreePort() + "/upd/", "GZip", Old, Entry("a.txt", 1));
            string log = Run(MainExe(), "Auto=True");
            Assert.Contains("op SearchFail|" + Res("OperationClose"), log);
            Assert.Contains(Res("UpdateListCannotDownload"), log);

            string url = Serve();
            WriteList(Path.Combine(app, "UpdateList.xml"), url, "GZip", Old, Entry("a.txt", 1));
            // missing.txt is never packed, so its download fails while the others succeed.
            WriteList(Path.Combine(srv, "UpdateList.xml"), url, "GZip", New, Entry("a.txt", 2) + Entry("b.txt", 1) + Entry("c.txt", 1) + Entry("missing.txt", 1));
            Pack(CompressionType.GZip, "a.txt", "new");
            Pack(CompressionType.GZip, "b.txt", "bee");
            Pack(CompressionType.GZip, "c.txt", "sea");
            string list = Read(app, "UpdateList.xml");
            log = Run(MainExe(), "Auto=True");
            // The failure box appears, and neither a.txt nor the local list is touched.
            Assert.Contains("box " + Res("SearchFailTitleContent") + "|", log);
            Assert.Equal("old", Read(app, "a.txt"));
            Assert.Equal(list, Read(app, "UpdateList.xml"));

            // Reuses the running server, where no Update.exe.gz exists, so fetching the new
            // updater fails.
            WriteList(Path.Combine(app, "UpdateList.xml"), url, "GZip", Old, Entry("Update.exe", 1) + Entry("a.txt", 1));
            WriteList(Path.Combine(srv, "UpdateList.xml"), url, "GZip", New, Entry("Update.exe", 2) + Entry("a.txt", 2));
            log = Run(MainExe(), "Auto=True");
            // The box's controls include an OK button, and no Update.bak may be made.
            Assert.Contains("box " + Res("SearchFailTitleContent") + "|OK|", log);
            Assert.False(System.IO.File.Exists(Path.Combine(app, "Update.bak")));
        }

        [Fact]
        public void FileThatCannotBeCopied_CancelOnTheRestartPromptEndsTheWizard()
        {
            string url = Serve();
            WriteList(Path.Combine(app, "UpdateList.xml"), url, "GZip", Old, Entry("a.txt", 1));
            WriteList(Path.Combine(srv, "UpdateList.xml"), url, "GZip", New, Entry("a.txt", 2) + Entry("sub/b.txt", 1));
            Directory.CreateDirectory(Path.Combine(srv, "sub"));
            Pack(CompressionType.GZip, "a.txt", "new");
            Pack(CompressionType.GZip, "sub/b.txt", "bee");
            // A file named sub sits where the folder for sub/b.txt must be created, so that copy
            // fails and the restart-the-computer prompt appears; the harness answers Cancel.
            System.IO.File.WriteAllText(Path.Combine(app, "sub"), "a file where the folder must go");

            string log = Run(MainExe(), "Auto=True");

            Assert.Contains("box " + Res("RestartComputerMessage") + "|", log);
            // Cancelling the prompt ends the wizard without starting Main.exe.
            Assert.False(System.IO.File.Exists(Path.Combine(app, "started.txt")));
        }

        [Theory]
        [InlineData("None")]
        [InlineData("Deflate")]
        public void PlainAndDeflateFiles_AreInstalled(string compress)
        {
            string url = Serve();
            WriteList(Path.Combine(app, "UpdateList.xml"), url, compress, Old, Entry("a.txt", 1));
            WriteList(Path.Combine(srv, "UpdateList.xml"), url, compress, New, Entry("a.txt", 2));
            // With None the file is served under its plain name; Deflate still uses the .gz suffix
            // through Pack.
            if (compress == "None")
                System.IO.File.WriteAllText(Path.Combine(srv, "a.txt"), "new");
            else
                Pack(CompressionType.Deflate, "a.txt", "new");

            string log = Run(MainExe(), "Auto=True");

            Assert.Contains("op Finished", log);
            Assert.Equal("new", Read(app, "a.txt"));
        }

        /// <summary>
        /// Picks the stream Pack wraps the file in; the file name ends in .gz either way.
        /// </summary>
        private enum CompressionType { GZip, Deflate }

        private string MainExe()
        {
            return Path.Combine(app, "Main.exe");
        }

        private static string Entry(string name, int countOf)
        {
            // Size is fixed at 3, matching the three-character texts most tests pack; CountOf is
            // what the tests vary to mark a file changed.
            return "<File Name=\"" + name + "\" LastUpdateTime=\"" + Old + "\" Size=\"3\" CountOf=\"" + countOf + "\"/>";
        }

        private static void WriteList(string path, string url, string compress, string time, string files)
        {
            // Only the URL, compression, list time and file entries vary; the credential,
            // application and StartProc parts are the same in every list.
            System.IO.File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><AutoUpdater>" +
                "<System Version=\"1.2.0\"><Description>Test</Description><Compress>" + compress + "</Compress></System>" +
                "<Updater><Url>" + url + "</Url><Credential Domain=\"\" Name=\"\"></Credential><LastUpdateTime>" + time + "</LastUpdateTime></Updater>" +
                "<Application Id=\"TestApp\"><Description>Test application</Description><EntryPoint>Main.exe</EntryPoint><Version>1.1.0</Version></Application>" +
                "<AfterUpdate><StartProc></StartProc></AfterUpdate><Files>" + files + "</Files></AutoUpdater>");
        }

        private void Pack(CompressionType type, string name, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            // name may hold a subfolder, such as "sub/b.txt", which must already exist under srv.
            using (Stream file = System.IO.File.Create(Path.Combine(srv, name + ".gz")))
            using (Stream packed = type == CompressionType.GZip
                ? (Stream)new GZipStream(file, CompressionMode.Compress) : new DeflateStream(file, CompressionMode.Compress))
                packed.Write(data, 0, data.Length);
        }

        private static string Read(string dir, string name)
        {
            return System.IO.File.ReadAllText(Path.Combine(dir, name));
        }

        private static string WaitFor(string path)
        {
            // Polls up to 150 times at 100 ms, about 15 s, then waits 200 ms more so the writer
            // can finish; if the file never appears, ReadAllText throws and the test fails.
            for (int i = 0; i < 150 && !System.IO.File.Exists(path); i++)
                Thread.Sleep(100);
            Thread.Sleep(200);
            return System.IO.File.ReadAllText(path);
        }

        private static string Res(string name, CultureInfo culture = null)
        {
            // Loads the updater assembly by name; the invariant culture gives the neutral strings,
            // while "en" goes through the copied satellite assembly.
            var manager = new ResourceManager("UpdateStudio.Properties.Resources", Assembly.Load("Update"));
            return manager.GetString(name, culture ?? CultureInfo.InvariantCulture);
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port; the listener is stopped so the server
            // process can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private string Serve()
        {
            int port = FreePort();
            // Working in root/srv makes /upd/ URLs map to srv; output is redirected and drained by
            // empty handlers so the server never blocks on a full pipe.
            server = Process.Start(new ProcessStartInfo("python3", "-m http.server " + port + " --bind 127.0.0.1")
            {
                WorkingDirectory = Path.Combine(root, "srv"),
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            server.OutputDataReceived += (s, e) => { };
            server.ErrorDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            // Tries up to 100 connections 100 ms apart; the first success breaks out, and the URL
            // is returned even if none succeeds.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            return "http://127.0.0.1:" + port + "/upd/";
        }

        /// <summary>Starts the harness in the app folder with these arguments; returns its log.</summary>
        private string Run(params string[] args)
        {
            // Each argument is quoted, e.g. {"Auto=True", "LCName=en"} gives Harness.exe
            // "Auto=True" "LCName=en".
            var info = new ProcessStartInfo("mono", "Harness.exe \"" + string.Join("\" \"", args) + "\"")
            {
                WorkingDirectory = app,
                UseShellExecute = false
            };
            // Under mono the temp path follows TMPDIR, which keeps the updater's working folders
            // inside tmp.
            info.EnvironmentVariables["TMPDIR"] = tmp;
            using (Process harness = Process.Start(info))
            {
                // The harness exits on its own after about 600 polls (code 2) or when windows
                // vanish (code 4); the 90 s limit kills it past that.
                if (!harness.WaitForExit(90000))
                    harness.Kill();
                string log = Path.Combine(app, "harness.log");
                // The log may be missing if nothing was logged; it is deleted so a test that calls
                // Run several times reads only the latest run.
                string text = System.IO.File.Exists(log) ? System.IO.File.ReadAllText(log) : string.Empty;
                System.IO.File.Delete(log);
                // A nonzero exit, from a timeout, a vanished window or a kill, fails with the log
                // as the message.
                Assert.True(harness.ExitCode == 0, "harness exit " + harness.ExitCode + ": " + text);
                return text;
            }
        }

        /// <summary>An HTTP proxy on 127.0.0.1: asks for Basic credentials, then serves files from a folder.</summary>
        private sealed class LoopbackProxy : IDisposable
        {
            /// <summary>
            /// Port 0 picks a free port, which Port reports.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly Thread thread;
            private readonly string folder;
            /// <summary>
            /// The Proxy-Authorization value of each request in order, or an empty string when it
            /// is absent; locked because the proxy thread writes it.
            /// </summary>
            public readonly List<string> Auth = new List<string>();

            public LoopbackProxy(string folder)
            {
                this.folder = folder;
                listener.Start();
                // A background thread does not keep the test process alive.
                thread = new Thread(Serve) { IsBackground = true };
                thread.Start();
            }

            public int Port
            {
                get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
            }

            private void Serve()
            {
                try
                {
                    // One request per connection; the loop ends when Stop makes AcceptTcpClient
                    // throw, which the catches swallow.
                    while (true)
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            var reader = new StreamReader(stream, Encoding.ASCII);
                            // The request line comes first, then the headers, up to the blank
                            // line.
                            string request = reader.ReadLine(), line, auth = null;
                            while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                                if (line.StartsWith("Proxy-Authorization:", StringComparison.OrdinalIgnoreCase))
                                    auth = line.Substring(20).Trim();
                            lock (Auth)
                                Auth.Add(auth ?? string.Empty);
                            // Without credentials the answer is a 407 challenge asking for Basic
                            // authentication.
                            string status = "407 Proxy Authentication Required\r\nProxy-Authenticate: Basic realm=\"proxy\"";
                            byte[] body = new byte[0];
                            // Any credential value is accepted here; the test checks the recorded
                            // values afterwards.
                            if (auth != null)
                            {
                                string path = Path.Combine(folder, new Uri(request.Split(' ')[1]).AbsolutePath.TrimStart('/'));
                                status = System.IO.File.Exists(path) ? "200 OK" : "404 Not Found";
                                if (System.IO.File.Exists(path))
                                    body = System.IO.File.ReadAllBytes(path);
                            }
                            // HTTP/1.0 with Content-Length and Connection: close, so the client
                            // reads exactly the body and expects no further requests on this
                            // connection.
                            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                            stream.Write(head, 0, head.Length);
                            stream.Write(body, 0, body.Length);
                            // Shutting down the send side marks the end of the response before the
                            // client is disposed.
                            client.Client.Shutdown(SocketShutdown.Send);
                        }
                    }
                }
                catch (SocketException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }

            public void Dispose()
            {
                // Stop unblocks the accept call so Serve ends; Join waits up to 5 s for it.
                listener.Stop();
                thread.Join(5000);
            }
        }

        /// <summary>Compiles the harness and a main program that writes its arguments to started.txt.</summary>
        public sealed class Tools : IDisposable
        {
            /// <summary>
            /// Helper programs are built once per test class into this folder, and each test copies
            /// them into its app folder.
            /// </summary>
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "upd-tools-" + Guid.NewGuid().ToString("N"));

            public Tools()
            {
                Directory.CreateDirectory(Dir);
                // Main.exe needs only System.dll; the harness drives Windows Forms.
                Compile("Main.exe", MainSource, "System.dll");
                Compile("Harness.exe", HarnessSource, "System.Windows.Forms.dll");
            }

            private void Compile(string exe, string source, string reference)
            {
                string file = Path.Combine(Dir, exe + ".cs");
                System.IO.File.WriteAllText(file, source);
                // mcs is mono's C# compiler; a nonzero exit fails the fixture and so every test.
                using (Process mcs = Process.Start(new ProcessStartInfo("mcs", "-out:\"" + Path.Combine(Dir, exe) + "\" -r:" + reference + " \"" + file + "\"")
                {
                    UseShellExecute = false
                }))
                {
                    mcs.WaitForExit();
                    Assert.Equal(0, mcs.ExitCode);
                }
            }

            public void Dispose()
            {
                Directory.Delete(Dir, true);
            }

            /// <summary>
            /// Writes its arguments joined by "|" to started.txt beside the exe, which is how tests
            /// see what was started and with which arguments.
            /// </summary>
            private const string MainSource = @"
class MainProgram
{
    static void Main(string[] args)
    {
        System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, ""started.txt""), string.Join(""|"", args));
    }
}";

            /// <summary>
            /// Loads Update.exe into its own process and starts a background thread that polls the
            /// open forms every 100 ms, running Play on each form's UI thread, before calling
            /// UpdateStudio.Program.Main. Play logs the wizard form's state as an "op" line
            /// whenever it changes and clicks Next in the four end states. Other visible forms are
            /// logged as "box" lines and closed with No, or Cancel for the restart prompt.
            /// proxyStep steps from 1 to 4 through the ProxyCancel sequence. Exits with 4 after
            /// more than 20 empty polls once a window was seen, and with 2 after 600 polls.
            /// </summary>
            private const string HarnessSource = @"
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

static class Harness
{
    static string log;
    static void Log(string s) { File.AppendAllText(log, s + ""\n""); }

    static Assembly asm;
    static string last, restart;
    static int proxyStep;
    static readonly BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

    // Runs on the UI thread, so it sees each step whole.
    static void Play(Form f)
    {
        Type form = asm.GetType(""UpdateStudio.UpdateForm"");
        if (form.IsInstanceOfType(f))
        {
            var next = (Button)form.GetField(""btnNext"", all).GetValue(f);
            string op = form.GetField(""CurrentOperation"", all).GetValue(f) + """";
            string now = op + ""|"" + next.Text + ""|"" + next.Enabled;
            foreach (Control p in f.Controls)
                if (p is Panel && p.Visible)
                    foreach (Control c in p.Controls) now += ""|"" + c.Text;
            if (now != last) { Log(""op "" + now); last = now; }
            if (next.Enabled && (op == ""Finished"" || op == ""UpdateOver"" || op == ""NotHasUpdate"" || op == ""SearchFail""))
                next.PerformClick();
            if (op == ""Welcome"" && proxyStep == 1 && form.GetField(""localSetting"", all).GetValue(f) != null)
            {
                // ProxyCancel, once shown: a custom proxy with no port, its page cancelled, then Next
                proxyStep = 2;
                ((Button)form.GetField(""btnSetupAdvance"", all).GetValue(f)).PerformClick();
                ((RadioButton)form.GetField(""chkProxyUseCustom"", all).GetValue(f)).Checked = true;
                ((Button)form.GetField(""btnCancel"", all).GetValue(f)).PerformClick();
                f.BeginInvoke(new MethodInvoker(next.PerformClick));
            }
            else if (op == ""Welcome"" && proxyStep == 3)
            {
                // after the box: no proxy, and Next again
                proxyStep = 4;
                ((RadioButton)form.GetField(""chkProxyNotUse"", all).GetValue(f)).Checked = true;
                next.PerformClick();
            }
        }
        else if (f.Visible)
        {
            string text = """";
            foreach (Control c in f.Controls) text += c.Text + ""|"";
            Log(""box "" + f.Text + ""|"" + text);
            if (proxyStep == 2)
                proxyStep = 3;
            f.DialogResult = f.Text == restart ? DialogResult.Cancel : DialogResult.No;
            f.Close();
        }
    }

    static int Main()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        log = Path.Combine(dir, ""harness.log"");
        proxyStep = Array.IndexOf(Environment.GetCommandLineArgs(), ""ProxyCancel"") > 0 ? 1 : 0;
        foreach (string arg in Environment.GetCommandLineArgs())
            if (arg.StartsWith(""LCName=""))
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(arg.Substring(7));
        asm = Assembly.LoadFrom(Path.Combine(dir, ""Update.exe""));
        restart = (string)asm.GetType(""UpdateStudio.Properties.Resources"").GetProperty(""RestartComputerMessage"", all).GetValue(null);
        var culture = Thread.CurrentThread.CurrentUICulture;
        var t = new Thread(() =>
        {
            Thread.CurrentThread.CurrentUICulture = culture;
            bool seen = false;
            int idle = 0;
            for (int i = 0; i < 600; i++)
            {
                Thread.Sleep(100);
                var open = new List<Form>();
                try
                {
                    foreach (Form f in Application.OpenForms) open.Add(f);
                }
                catch (Exception) { continue; }
                idle = open.Count == 0 && seen ? idle + 1 : 0;
                if (idle > 20) { Log(""no window, Main still running""); Environment.Exit(4); }
                foreach (Form f in open)
                {
                    seen = true;
                    Form one = f;
                    try { f.Invoke(new MethodInvoker(() => Play(one))); }
                    catch (Exception) { }
                    Thread.Sleep(200);
                }
            }
            Log(""timeout"");
            Environment.Exit(2);
        });
        t.IsBackground = true;
        t.Start();
        asm.GetType(""UpdateStudio.Program"").GetMethod(""Main"", all).Invoke(null, null);
        Log(""exit"");
        return 0;
    }
}";
        }
    }
}
