/*
 * Exercises the tray daemon over its TCP control port in two ways: with its host form running on a
 * UI thread inside the test process, and as a separate mono process. TrayHost starts the form once
 * for the TrayTests class and waits until the configured port is in use. Each test then opens a
 * fresh DaemonCtrl connection through Send, issues one request and disconnects. Both test classes
 * share the Tray collection, which xUnit runs with parallelization disabled, so their tests never
 * run at the same time as each other or as other collections.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Daemon;
using Torvemex.VFDBox.Common.TcpIp;
using Xunit;

namespace VFDBox.Tests
{
    /* The tray's host form, run in this process on its own UI thread as Program.Main runs it. */
    public sealed class TrayHost : IDisposable
    {
        /// <summary>
        /// Read once from the settings file; the constructor waits for this port to be in use, and
        /// tests address the tray through it.
        /// </summary>
        public readonly int Port = Global.ReadConfigSettings().Config.DaemonTcpPort;
        private readonly Thread _ui;
        /// <summary>
        /// Assigned on the UI thread, not on the constructor's thread; OnUiThread and Dispose use
        /// it only after the constructor's wait on the port.
        /// </summary>
        private TrayHostForm _form;

        public TrayHost()
        {
            // Application.Run keeps this thread in the form's message loop until the form closes,
            // which Dispose triggers.
            _ui = new Thread(() => { _form = new TrayHostForm(Global.GetCulture()); Application.Run(_form); });
            // Windows Forms needs a single-threaded apartment for its message loop, so STA is set
            // before Start.
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.Start();
            // Blocks for up to about ten seconds until the port is in use; it does not throw if
            // that never happens.
            TrayTests.WaitForPort(Port);
        }

        public T OnUiThread<T>(Func<T> work)
        {
            // Control.Invoke runs work on the form's thread and blocks until it returns, handing
            // back its result as object, which is then cast.
            return (T)_form.Invoke(work);
        }

        public void Dispose()
        {
            // Close must run on the form's own thread; closing ends Application.Run, and Join then
            // waits at most ten seconds for the thread to finish.
            _form.Invoke(new Action(_form.Close));
            _ui.Join(10000);
        }
    }

    [CollectionDefinition("Tray", DisableParallelization = true)]
    public class TrayCollection { }

    [Collection("Tray")]
    public class TrayTests : IClassFixture<TrayHost>
    {
        private readonly TrayHost _tray;

        public TrayTests(TrayHost tray) { _tray = tray; }

        internal static void WaitForPort(int port)
        {
            // Polls every 100 ms for at most 100 tries and stops as soon as CheckIfPortInUse
            // reports the port taken; on timeout it simply returns, leaving the following
            // connection to fail.
            for (int i = 0; i < 100 && !new LocalMachInfo().CheckIfPortInUse(port).Item1; i++) Thread.Sleep(100);
        }

        static int FreePort()
        {
            // Binding to port 0 lets the OS pick an unused port; the listener is stopped at once
            // so the daemon can bind that number.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        internal static T Send<T>(int port, Func<DaemonCtrl, T> request)
        {
            DaemonCtrl daemon = new DaemonCtrl(Global.GetDaemonIp(), port);
            daemon.Connect();
            // The finally disconnects even when request throws.
            try { return request(daemon); }
            finally { daemon.Disconnect(); }
        }

        [Fact]
        public void InfoAndServerResponseAreAcknowledgedAtOnce()
        {
            Stopwatch watch = Stopwatch.StartNew();
            Assert.Equal(0, Send(_tray.Port, d => d.SendInfoMessage("invoice 12 signed")));
            Assert.Equal(0, Send(_tray.Port, d => d.SendServerResponse(12, "signed")));
            // Both round trips together, connects and disconnects included, must finish within
            // five seconds.
            Assert.True(watch.ElapsedMilliseconds < 5000);
        }

        [Fact]
        public void PrintFileWithNoPrinterIsRefused()
        {
            // A printer name that no printer has is expected to yield -1.
            Assert.Equal(-1, Send(_tray.Port, d => d.PrintDocument("receipt.pdf", "NoSuchPrinter")));
        }

        // An answer given after the socket's receive timeout (5 s) still reaches the asker.
        [Theory]
        [InlineData(true, 10000)]
        [InlineData(false, 0)]
        public void DisplayMsgBoxSendsTheAnswerBack(bool yes, int delay)
        {
            // The caption carries yes so the two theory cases look for different boxes.
            string caption = "Sign " + yes;
            // ShowMessageWithResponse blocks until the box is answered, so it runs on a worker
            // task while this thread finds and clicks the box.
            Task<bool> asked = Task.Run(() =>
            {
                // Starts as the opposite of the expected answer, so an out value that is never
                // written fails the final assertion.
                bool answer = !yes;
                Assert.Equal(0, Send(_tray.Port, d => d.ShowMessageWithResponse(caption, "Sign the invoice?", out answer)));
                return answer;
            });
            Form box = null;
            // Polls the open forms every 100 ms, for up to about ten seconds, looking for the box
            // with this caption.
            for (int i = 0; i < 100 && box == null; i++)
            {
                Thread.Sleep(100);
                box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption);
            }
            Assert.NotNull(box);
            Thread.Sleep(delay);
            // The click is made on the box's own thread through Invoke, on the first button whose
            // text contains Yes or No.
            box.Invoke(new Action(() => box.Controls.OfType<Button>().First(b => b.Text.Contains(yes ? "Yes" : "No")).PerformClick()));
            // Result blocks until the worker has the reply; an assertion that failed inside the
            // task surfaces here wrapped in an AggregateException.
            Assert.Equal(yes, asked.Result);
        }

        [Fact]
        public void RestartTcpServerListensOnTheNewPort()
        {
            int port = FreePort();
            // Moves the server to a fresh port and checks that it answers there, then moves it
            // back to the configured port so later tests in the class still find it.
            Assert.Equal(0, Send(_tray.Port, d => d.RestartTCPServer(port)));
            WaitForPort(port);
            Assert.Equal(0, Send(port, d => d.SendInfoMessage("moved")));
            // The restore request goes to the new port, where the server now listens; its result
            // is not asserted.
            Send(port, d => d.RestartTCPServer(_tray.Port));
            WaitForPort(_tray.Port);
        }

        [Fact]
        public void ExecuteApplicationStartsTheProgram()
        {
            // A unique name in the temp folder, so a file left by an earlier run cannot satisfy
            // the check.
            string file = Path.Combine(Path.GetTempPath(), "tray-exec-" + Guid.NewGuid().ToString("N"));
            Assert.Equal(0, Send(_tray.Port, d => d.ExecuteApplication("touch", file, "started")));
            // The file may appear only after the request returns, so it is polled every 100 ms for
            // up to five seconds.
            for (int i = 0; i < 50 && !File.Exists(file); i++) Thread.Sleep(100);
            Assert.True(File.Exists(file));
            File.Delete(file);
        }
    }

    /* The tray program itself, started as README starts it. */
    [Collection("Tray")]
    public class TrayProgramTests
    {
        /// <summary>
        /// Same configured port as the in-process host; sharing the Tray collection keeps these
        /// tests from running while that host's class runs.
        /// </summary>
        private readonly int _port = Global.ReadConfigSettings().Config.DaemonTcpPort;

        static Process StartTray()
        {
            // The executable is looked for next to the assembly that holds TrayHostForm, and is
            // run under mono with its path quoted, without the shell.
            string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(TrayHostForm).Assembly.CodeBase).LocalPath), "VFDBox_BDA.exe");
            return Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false });
        }

        [Fact]
        public void SecondStartExitsStartDrvAGuiStartsTheAdminProgramAndCloseDaemonEndsTheFirst()
        {
            Process first = StartTray();
            try
            {
                TrayTests.WaitForPort(_port);
                Assert.Equal(0, TrayTests.Send(_port, d => d.InvokeDriverAGui("model.twc", true)));
                Process[] admin = new Process[0];
                // Matches on each process's /proc command line rather than on its process name; a
                // process whose read throws IOException counts as no match. The scan retries every
                // 100 ms, up to 100 times.
                for (int i = 0; i < 100 && admin.Length == 0; i++, Thread.Sleep(100))
                    admin = Process.GetProcesses().Where(p => { try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("VFDAdmin.exe"); } catch (IOException) { return false; } }).ToArray();
                Assert.NotEmpty(admin);
                // The admin processes are killed so they do not outlive the test.
                foreach (Process process in admin)
                    process.Kill();
                Process second = StartTray();
                // A second tray started while the first still runs is expected to exit on its own
                // within thirty seconds.
                Assert.True(second.WaitForExit(30000));
                // The close request reaches the first tray, which still holds the port, and must
                // end that process.
                Assert.Equal(0, TrayTests.Send(_port, d => d.CloseDaemonMessage()));
                Assert.True(first.WaitForExit(30000));
            }
            finally
            {
                // Kills the first tray if an assertion failed before it was closed, so it does not
                // keep the port for later tests.
                if (!first.HasExited) first.Kill();
            }
        }

        [Fact]
        public void WithItsPortInUseTheTrayRunsAndLeavesThePortToItsOwner()
        {
            // Takes the configured port before the tray starts, so the tray finds it in use.
            TcpListener owner = new TcpListener(IPAddress.Loopback, _port);
            owner.Start();
            Process tray = StartTray();
            try
            {
                // Gives the tray five seconds, long enough for it to have exited had it given up.
                Thread.Sleep(5000);
                Assert.False(tray.HasExited);
                new TcpClient().Connect(IPAddress.Loopback, _port);
                // Pending is true only when a connection is waiting on this listener, which shows
                // the client reached the owner and not the tray.
                Assert.True(owner.Pending());
            }
            finally
            {
                owner.Stop();
                if (!tray.HasExited) tray.Kill();
            }
        }
    }
}
