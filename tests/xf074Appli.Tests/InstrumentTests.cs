/*
 * Drives the main window through each instrument check against an InstrumentStandIn process, then
 * reads the CSV rows the program writes into a temporary folder that belongs to one test. The
 * constructor points the output settings at that folder and saves them before Run opens the
 * window, and Dispose deletes the folder. Run clears the message log after the window has loaded,
 * so each assertion sees only the messages the test body caused. The helpers wait on visible UI
 * state, not fixed delays. Handles counts this process's descriptors under /proc/self/fd to show
 * that the serial port is released.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using xf074Appli.Properties;
using Xunit;

namespace xf074Appli.Tests
{
    /// <summary>The instrument jobs against its stand-in.</summary>
    public class InstrumentTests : IDisposable
    {
        // Output folder; the paths keep the program's backslash before the file name (MONO_IOMAP).
        private readonly string dir = Path.Combine(Path.GetTempPath(), "xf074-inst-" + Guid.NewGuid().ToString("N").Substring(0, 8));

        /// <summary>
        /// Resets the shared test environment first. It then redirects both output CSV paths into
        /// this test's folder and persists them with Save, so the main window that Run creates
        /// later loads these paths.
        /// </summary>
        public InstrumentTests()
        {
            TestEnv.Reset();
            Directory.CreateDirectory(dir);
            Set_Cnt.Default.File_Path = dir + "\\meas.csv";
            Set_Cnt.Default.File_Basicpath = dir + "\\calcdata.csv";
            Set_Cnt.Default.Meas_Mode = 1;
            Set_Cnt.Default.Save();
        }

        public void Dispose()
        {
            // Only an IOException, such as one from a file that is still held open, is swallowed,
            // so it does not fail the test; any other exception propagates.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        // The stand-in answers slowly when the machine is busy: long waits, and a run left behind
        // by a failed test is stopped.
        private static void Run(Func<UiRunner, Form_main, Task> body)
        {
            // 1200000 ms (20 minutes) bounds the whole body, against 120000 ms for each single
            // wait in Until. The finally block cancels the form's token even when an assertion
            // throws.
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                // Messages raised while the window loaded are dropped, so a sequence assertion
                // such as { MsgChk9004, MsgChkOK } counts only what the body triggered.
                ui.Messages.Clear();
                try { await body(ui, form); }
                finally { form.cancelTokenSource?.Cancel(); }
            }, 1200000);
        }

        private static Task Until(Func<bool> condition)
        {
            // Each condition gets at most 120000 ms, two minutes.
            return UiRunner.Until(condition, 120000);
        }

        private static async Task<T> Shown<T>() where T : Form
        {
            // A form can be listed in OpenForms before it is shown, so the test waits for a
            // visible instance before asking WaitForm for it.
            await Until(() => Application.OpenForms.OfType<T>().Any(f => f.Visible));
            return await UiRunner.WaitForm<T>();
        }

        /// <summary>Clicks a Check menu item (its confirmation is answered OK) and waits for the end.</summary>
        private static async Task Click(Form_main form, ToolStripItem item)
        {
            // The end of a check is taken to be Start_Button becoming enabled again. Callers may
            // therefore hold the returned task unawaited while they handle the dialogs that the
            // check opens.
            item.PerformClick();
            await Until(() => form.Start_Button.Enabled);
        }

        private static ToolStripItem Menu(Form_main form, string name)
        {
            return UiRunner.Field<ToolStripMenuItem>(form, name);
        }

        private static Task UntilMessage(Form_main form, string text)
        {
            return Until(() => form.State.Message_Lbl.Text == text);
        }

        private static async Task ClickLinkAndCloseMainte(Form form, string link)
        {
            // LinkLabel has no public way to click a link, so its protected OnLinkClicked is
            // invoked by reflection with the first link region.
            var label = UiRunner.Field<LinkLabel>(form, link);
            // Post returns without waiting for the handler, which leaves the test free to await
            // the Form_mainte that the handler opens and confirm it.
            UiRunner.Post(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(label, new object[] { new LinkLabelLinkClickedEventArgs(label.Links[0]) }));
            await Ok(await Shown<Form_mainte>());
        }

        private static async Task Ok(Form form)
        {
            // The test waits for the form to be hidden rather than disposed.
            UiRunner.Field<Button>(form, "OK_button").PerformClick();
            await Until(() => !form.Visible);
        }

        [DllImport("libc")]
        private static extern int readlink(string path, byte[] buf, int size);

        /// <summary>Where a symbolic link points: the stand-in's port, or a handle in /proc/self/fd.</summary>
        private static string Link(string path)
        {
            var buf = new byte[4096];
            // readlink writes no terminating zero, so only the first n bytes are decoded. A
            // negative n, as for an entry that is not a link or has already vanished, gives null.
            int n = readlink(path, buf, buf.Length);
            return n < 0 ? null : System.Text.Encoding.UTF8.GetString(buf, 0, n);
        }

        /// <summary>This process's open handles on the pseudo-terminal (once the stand-in has ended,
        /// the kernel marks the device deleted).</summary>
        private static int Handles(string pty)
        {
            // If the device is /dev/pts/3, descriptors linking to "/dev/pts/3" or "/dev/pts/3
            // (deleted)" are both counted. Null links from unreadable entries never match.
            return Directory.GetFileSystemEntries("/proc/self/fd").Select(Link).Count(l => l == pty || l == pty + " (deleted)");
        }

        private string[] Row(string csv, int line)
        {
            // line is zero-based, so 1 is the file's second line. Fields are split on every comma,
            // with no quoting.
            return File.ReadAllLines(Path.Combine(dir, csv))[line].Split(',');
        }

        [Fact]
        public void AtLoadThePortScanFindsTheInstrumentAndShowsItsSerialNumber()
        {
            // With only one instrument present, the scan at load must pick COM7 in the
            // InstrumentStandIn's ports directory and save that full path as the USB port.
            using (var instrument = new InstrumentStandIn())
            {
                UiRunner.Run(async ui =>
                {
                    var form = await TestEnv.ShowMain(ui);
                    Assert.Equal("Connected S/N:000001", form.CommPort_Lbl.Text);
                    Assert.Equal(instrument.Ports + "/COM7", Properties.Settings.Default.SetCommUsbPort);
                    Assert.DoesNotContain(Properties.Resources.MsgConnErr, ui.Messages);
                });
            }
        }

        [Fact]
        public void TheGeneralTabListsBothInstrumentsAndOkSavesTheChosenPort()
        {
            using (var com7 = new InstrumentStandIn())
            using (var com8 = new InstrumentStandIn("serial=000008", "COM8"))
            {
                // one device list holding both ports
                Process.Start("bash", "-c \"ln -s " + com8.Ports + "/COM8* " + com7.Ports + "/\"").WaitForExit();
                // The program is pointed at the shared ports directory. The saved port is COM7, so
                // the dialog opens on it and choosing COM8 is a real change for OK to save.
                Environment.SetEnvironmentVariable("XF074_PORTS", com7.Ports);
                Settings.Default.SetCommUsbPort = com7.Ports + "/COM7";
                Settings.Default.Save();
                Run(async (ui, form) =>
                {
                    UiRunner.Post(() => Menu(form, "SettingsToolStripMenuItem").PerformClick());
                    var set = await Shown<Form_set>();
                    // The General tab is at index 3. Its port list fills asynchronously, hence the
                    // wait on Items.Count.
                    UiRunner.Find<TabControl>(set, "Set_Tab").SelectedIndex = 3;
                    var ports = UiRunner.Find<ComboBox>(set, "Port_Combo");
                    await UiRunner.Until(() => ports.Items.Count > 0);
                    Assert.Equal(2, ports.Items.Count);
                    Assert.Contains("(" + com7.Ports + "/COM7)", ports.Text);
                    // The COM8 entry is found by its text, so the result does not depend on the
                    // order the ports are listed in.
                    ports.SelectedIndex = ports.Items.Cast<string>().ToList().FindIndex(i => i.Contains("COM8"));
                    UiRunner.Find<Button>(set, "OK_Button").PerformClick();
                    await Until(() => !set.Visible);
                    Assert.Equal(com7.Ports + "/COM8", Settings.Default.SetCommUsbPort);
                    // The label changing to the second serial number shows that OK also
                    // reconnected to the chosen port.
                    Assert.Equal("Connected S/N:000008", form.CommPort_Lbl.Text);
                });
            }
        }

        [Fact]
        public void Rm9004ShortPassesOnTheShortPlateAgainstTheShippedReferences()
        {
            using (var instrument = new InstrumentStandIn("scene=short"))
            {
                Run(async (ui, form) =>
                {
                    await Click(form, Menu(form, "Short_9004"));
                    // The list must be exactly these two messages. A connection or multiplexer
                    // message in between would make the sequence differ.
                    Assert.Equal(new[] { Resources.MsgChk9004, Resources.MsgChkOK }, ui.Messages);
                    Assert.Equal("PASS", Row("CHECK_RM9004_SHORT.csv", 1)[3]);  // two-wire
                    Assert.Equal("PASS", Row("CHECK_RM9004_SHORT.csv", 3)[4]);  // 250 values against refshort
                });
            }
        }

        [Fact]
        public void Rm9004ShortWithAnOpenPinShowsThePinMapWhoseLinksShowTheCleaningInstructions()
        {
            using (var instrument = new InstrumentStandIn("scene=short\npin_open=7"))
            {
                Run(async (ui, form) =>
                {
                    // The check is not awaited here, because the pin error form opens in the
                    // middle of it. The form must be closed before Start_Button is enabled again.
                    var click = Click(form, Menu(form, "Short_9004"));
                    var pinerr = await Shown<Form_pinerr>();
                    // pin_open=7 appears as bit 7 of voltcont_temp, 1 << 7 = 128.
                    Assert.Equal(1 << 7, form.instrument.meas_data.voltcont_temp);
                    await ClickLinkAndCloseMainte(pinerr, "Plan2_linkLbl");
                    await ClickLinkAndCloseMainte(pinerr, "Plan4_linkLbl");
                    await Ok(pinerr);
                    await click;
                    Assert.Equal(new[] { Resources.MsgChk9004 }, ui.Messages);
                    Assert.Equal("FAIL", Row("CHECK_RM9004_SHORT.csv", 1)[3]);
                });
            }
        }

        [Fact]
        public void Rm9004ShortWithAValueOffItsReferenceShowsThePotentialErrorForm()
        {
            using (var instrument = new InstrumentStandIn("scene=short"))
            {
                Run(async (ui, form) =>
                {
                    // Setting reference 130 to 0.5 before the check puts one of the compared
                    // values off its reference, so row 3 column 4 becomes FAIL.
                    form.xmlf.back.refshort[130] = 0.5;
                    var click = Click(form, Menu(form, "Short_9004"));
                    var poterr = await Shown<Form_poterr>();
                    await ClickLinkAndCloseMainte(poterr, "Plan2_linkLbl");
                    await Ok(poterr);
                    await click;
                    Assert.Equal(new[] { Resources.MsgChk9004 }, ui.Messages);
                    Assert.Equal("FAIL", Row("CHECK_RM9004_SHORT.csv", 3)[4]);
                });
            }
        }

        [Fact]
        public void TheMultiplexerFaultStopsTheCheckWithItsMessage()
        {
            // mux=1 makes the instrument report a multiplexer fault. The check then ends with
            // MsgMuxError and writes no CSV.
            using (var instrument = new InstrumentStandIn("scene=short\nmux=1"))
            {
                Run(async (ui, form) =>
                {
                    await Click(form, Menu(form, "Short_9004"));
                    Assert.Equal(new[] { Resources.MsgChk9004, Resources.MsgMuxError }, ui.Messages);
                    Assert.False(File.Exists(Path.Combine(dir, "CHECK_RM9004_SHORT.csv")));
                });
            }
        }

        [Fact]
        public void NoReplyGivesTheConnectionMessageAndTheDisconnectedLabel()
        {
            using (var instrument = new InstrumentStandIn("scene=short"))
            {
                Run(async (ui, form) =>
                {
                    // The pseudo-terminal path is read while the port link is still live. Handles
                    // can then match it later, even after the kernel marks it deleted.
                    string pty = Link(Path.Combine(instrument.Ports, instrument.Name));
                    // mute=1 keeps the instrument from answering, so the check meets no reply.
                    instrument.Scene("scene=short", "mute=1");
                    ui.Messages.Clear();
                    await Click(form, Menu(form, "Short_9004"));
                    Assert.Equal(new[] { Resources.MsgChk9004, Resources.MsgConnErr }, ui.Messages);
                    Assert.Equal("RM2611 Disconnected", form.CommPort_Lbl.Text);
                    Assert.False(File.Exists(Path.Combine(dir, "CHECK_RM9004_SHORT.csv")));

                    // unplugged during a check: the check stops and the port is released all the same
                    instrument.Scene("scene=short");
                    // Not awaited: the check must be running, and holding exactly one handle on
                    // the pty, when the instrument is disposed beneath it.
                    Menu(form, "Short_9004").PerformClick();
                    Assert.Equal(1, Handles(pty));
                    instrument.Dispose();
                    // (the failed stop command's message comes after Start is enabled again, the close after it)
                    await Until(() => form.Start_Button.Enabled && Handles(pty) == 0);
                    // Skip(2) passes over the MsgChk9004 and MsgConnErr of the first run, which
                    // are still in the list.
                    Assert.Contains(Resources.MsgConnErr, ui.Messages.Skip(2));
                });
            }
        }

        [Fact]
        public void Rm9004OpenPassesOnTheOpenFixture()
        {
            using (var instrument = new InstrumentStandIn("scene=open"))
            {
                Run(async (ui, form) =>
                {
                    await Click(form, Menu(form, "Open_9004"));
                    Assert.Equal(new[] { Resources.MsgChk9004, Resources.MsgChkOK }, ui.Messages);
                    Assert.Equal("PASS", Row("CHECK_RM9004_OPEN.csv", 1)[3]);
                });
            }
        }

        [Fact]
        public void Rm2611ShortPassesOnTheShortPlate()
        {
            // Dev_2611Enable is saved before the window opens so that the RM2611 menu is available
            // on load, as the first assertion checks.
            Set_Cnt.Default.Dev_2611Enable = true;
            Set_Cnt.Default.Save();
            using (var instrument = new InstrumentStandIn("scene=short"))
            {
                Run(async (ui, form) =>
                {
                    Assert.True(form.RM2611ToolStripMenuItem.Available);
                    await Click(form, Menu(form, "Short_2611"));
                    Assert.Equal(new[] { Resources.MsgChk2611Short, Resources.MsgChkOK }, ui.Messages);
                    Assert.Equal("PASS", Row("CHECK_RM2611_SHORT.csv", 1)[3]);
                });
            }
        }

        [Fact]
        public void Rm2611OpenPassesOnTheOpenFixture()
        {
            Set_Cnt.Default.Dev_2611Enable = true;
            Set_Cnt.Default.Save();
            using (var instrument = new InstrumentStandIn("scene=open"))
            {
                Run(async (ui, form) =>
                {
                    await Click(form, Menu(form, "Open_2611"));
                    Assert.Equal(new[] { Resources.MsgChk2611Open, Resources.MsgChkOK }, ui.Messages);
                    Assert.Equal("PASS", Row("CHECK_RM2611_OPEN.csv", 1)[3]);
                });
            }
        }
    }
}
