/*
 * Tests the Update button on Form_set's General tab against a local HTTP server that StandIn
 * starts under mono on a free loopback port and tells which latest version to report. With a newer
 * version, the prompt is answered with OK, and the test expects the download progress form, the
 * downloaded setup program's log line and the main window closing. With the same version, it
 * expects the latest-version message and no downloaded file. With nothing listening, it expects
 * the not-connected message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace xf074Appli.Tests
{
    /// <summary>
    /// Setup > Operation conditions > General > Update, against the update server's stand-in
    /// (stubs/UpdateServer, started here with mono on a free port of 127.0.0.1).
    /// </summary>
    public class UpdateTests
    {
        // Where the setup's stand-in (the served UpdateServer.exe started without arguments) writes.
        private static readonly string SetupLog = Path.Combine(Path.GetTempPath(), "xf074_setup.log");
        /// <summary>
        /// This is where the downloaded setup file lands; it is deleted before each test, so its
        /// absence can be asserted when no update is offered.
        /// </summary>
        private static readonly string SetupFile = Path.Combine(Path.GetTempPath(), "RM2612APP_setup.exe");

        public UpdateTests()
        {
            TestEnv.Reset();
            // Both files are removed first, so anything found later can only come from this test's
            // update.
            File.Delete(SetupLog);
            File.Delete(SetupFile);
        }

        [Fact]
        public void WithANewerVersionTheSetupIsDownloadedAndStartedAndTheMainWindowCloses()
        {
            using (var server = StandIn.Start("1.1.0.0"))
            {
                UiRunner.Run(async ui =>
                {
                    var form = await TestEnv.ShowMain(ui);
                    Properties.Settings.Default.UpdateServer = server.Url;
                    bool closed = false;
                    form.FormClosed += (s, e) => closed = true;
                    ui.Messages.Clear();
                    var update = await OpenGeneralTabUpdateButton(form);

                    // The OK answer is queued before the click, so the prompt the click shows is
                    // confirmed without blocking the test.
                    ui.Answer(DialogResult.OK);
                    update.PerformClick();

                    Assert.Equal(new[] { string.Format(Properties.Resources.MsgUpdateLatestVersionAvailable, "V1.01") }, ui.Messages);
                    // Right after the click, exactly one Form_progress is open and shows
                    // MsgUpdateDownloading.
                    var progress = Application.OpenForms.OfType<Form_progress>().Single();
                    Assert.True(progress.Visible);
                    Assert.Equal(Properties.Resources.MsgUpdateDownloading, progress.Controls.Find("Msg_Lbl", true).Single().Text);
                    await UiRunner.Until(() => File.Exists(SetupLog));
                    // The served program, run without arguments, writes this line to SetupLog; by
                    // then the progress form has closed.
                    Assert.Equal("setup started", File.ReadAllText(SetupLog).Trim());
                    Assert.Empty(Application.OpenForms.OfType<Form_progress>());
                    // The test waits up to 10000 ms for the main window to close after the setup
                    // starts.
                    await UiRunner.Until(() => closed, 10000);
                    // The availability prompt is still the only message, so no error was shown
                    // along the way.
                    Assert.Single(ui.Messages);
                });
            }
        }

        [Fact]
        public void WithTheSameVersionItSaysItIsTheLatest()
        {
            using (var server = StandIn.Start("1.0.0.0"))
            {
                UiRunner.Run(async ui =>
                {
                    var form = await TestEnv.ShowMain(ui);
                    Properties.Settings.Default.UpdateServer = server.Url;
                    ui.Messages.Clear();
                    (await OpenGeneralTabUpdateButton(form)).PerformClick();

                    Assert.Equal(new[] { string.Format(Properties.Resources.MsgUpdateLatestVersion, "V1.00") }, ui.Messages);
                    Assert.True(form.Visible);
                    Assert.False(File.Exists(SetupFile));
                });
            }
        }

        [Fact]
        public void WithoutTheServerItSaysItIsNotConnected()
        {
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                // A port found free a moment ago has no listener, so the update request cannot
                // connect.
                Properties.Settings.Default.UpdateServer = "http://127.0.0.1:" + FreePort();
                ui.Messages.Clear();
                (await OpenGeneralTabUpdateButton(form)).PerformClick();

                Assert.Equal(new[] { Properties.Resources.MsgUpdateNotConnectedInternet }, ui.Messages);
                Assert.True(form.Visible);
            });
        }

        /// <summary>
        /// Clicks Setup > Operation conditions (Form_set is modal, so the click is posted and this
        /// continues inside its message loop), selects the General tab and returns its Update button.
        /// </summary>
        private static async Task<Button> OpenGeneralTabUpdateButton(Form_main form)
        {
            UiRunner.Post(() => UiRunner.Field<ToolStripMenuItem>(form, "SettingsToolStripMenuItem").PerformClick());
            var set = await UiRunner.WaitForm<Form_set>();
            // The General tab is selected by its TabPage rather than by index, and the 100 ms
            // delay lets the tab change be handled before the button is returned.
            UiRunner.Find<TabControl>(set, "Set_Tab").SelectedTab = UiRunner.Find<TabPage>(set, "General_Tab");
            await Task.Delay(100);
            return UiRunner.Find<Button>(set, "Verup_Button");
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick an unused loopback port. The listener is stopped right
            // away, so the port is free for the server, or stays unused when no server is started.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The update server's stand-in, run with mono. The setting UpdateServer is pointed at its Url
        /// once the main window is up (the window's start-up reloads the settings).
        /// </summary>
        private sealed class StandIn : IDisposable
        {
            private readonly Process process;

            public string Url { get; private set; }

            private StandIn(Process process)
            {
                this.process = process;
            }

            public static StandIn Start(string latestVersion)
            {
                int port = FreePort();
                // The arguments are the executable path, the port and the version to report.
                // Standard output is redirected so the test can tell when the server listens.
                var process = Process.Start(new ProcessStartInfo("mono", "\"" + ExePath() + "\" " + port + " " + latestVersion)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                });
                var standIn = new StandIn(process);
                try
                {
                    // ReadLine runs on a pool thread so the wait can give up after 30 s; the first
                    // line must be exactly "listening".
                    var ready = Task.Run(() => process.StandardOutput.ReadLine());
                    if (!ready.Wait(30000) || ready.Result != "listening")
                    {
                        throw new Exception("the update server's stand-in did not start: " + ready.Status);
                    }
                    // After the ready line, the rest of the output is drained in the background so
                    // a full pipe cannot stall the server.
                    Task.Run(() => process.StandardOutput.ReadToEnd());
                }
                catch
                {
                    // On any failure, the process is killed and released before the exception is
                    // passed on.
                    standIn.Dispose();
                    throw;
                }
                standIn.Url = "http://127.0.0.1:" + port;
                return standIn;
            }

            public void Dispose()
            {
                try
                {
                    // The process is killed only while it still runs, then given up to 10000 ms to
                    // exit; the finally block releases it even if Kill throws.
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                    process.WaitForExit(10000);
                }
                finally
                {
                    process.Dispose();
                }
            }

            private static string ExePath()
            {
                // This is the built server under the repository root that
                // InstrumentStandIn.Repository gives, in its Debug net48 output folder.
                return Path.Combine(InstrumentStandIn.Repository, "stubs", "UpdateServer", "bin", "Debug", "net48", "UpdateServer.exe");
            }
        }
    }
}
