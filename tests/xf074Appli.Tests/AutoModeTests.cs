/*
 * Tests Form_main's AUTO mode in a fresh working folder named by a start-up file beside the
 * application, with RM2612Change.csv and RM2612Measurement.csv in that folder setting the
 * conditions. The CSV tests call the form's readers directly; the rest show the window through
 * ShowAuto, rename the status file as the driving program would, then poll the folder until only
 * the expected status file is left and check that no further message was shown. Each test gets its
 * own folder from the constructor, and Dispose removes it and the start-up file, so no status file
 * or setting path carries over to the next test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using xf074Appli.Properties;
using Xunit;

namespace xf074Appli.Tests
{
    /// <summary>
    /// AUTO mode: another program drives the main window through empty status
    /// files in the working folder. The licence stand-in refuses, so a test reads the start-up files
    /// as Form_main's constructor does for the AUTO level, sets usbkey_id to 1 and shows the window,
    /// whose Load does the rest. Start checks the key again and
    /// without it closes the window, so no measurement is started here.
    /// </summary>
    public class AutoModeTests : IDisposable
    {
        [DllImport("libc", SetLastError = true)]
        private static extern int rename(string oldpath, string newpath);

        /// <summary>
        /// The first 8 hex digits of a new Guid ("N" format has no hyphens) give each test instance
        /// a folder of its own.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "xf074-auto-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        private readonly string startUp = Path.Combine(Application.StartupPath, "RM2612StartUp.csv");

        public AutoModeTests()
        {
            TestEnv.Reset();
            // The start-up file is written before the folder exists; the default RM2612Change.csv
            // then points the result and potential files into the same folder.
            File.WriteAllText(startUp, "Working path," + work + "\r\n");
            Directory.CreateDirectory(work);
            Write("RM2612Change.csv", "Analysis results path," + work + "\\meas.csv", "Potential for analysis path," + work + "\\calcdata.csv");
        }

        public void Dispose()
        {
            File.Delete(startUp);
            Directory.Delete(work, true);
        }

        private void Write(string name, params string[] lines)
        {
            File.WriteAllLines(Path.Combine(work, name), lines);
        }

        private string[] Status()
        {
            // Every name not ending in .csv counts as a status file, so the condition files never
            // show up here, but notes.txt or RM2612Change.csv.tmp would.
            return Directory.GetFiles(work).Select(Path.GetFileName).Where(n => !n.EndsWith(".csv")).ToArray();
        }

        private async Task Until(string status)
        {
            try
            {
                // Succeeds only when exactly one status file is left and it has this name; Idle
                // next to a second file does not count.
                await UiRunner.Until(() => Status().SequenceEqual(new[] { status }), 60000);
            }
            catch (TimeoutException)
            {
                // The timeout is rethrown with the names found, which shows which state the window
                // got stuck in.
                throw new TimeoutException("no " + status + "; status files: " + string.Join(", ", Status()));
            }
        }

        /// <summary>Idle, and still Idle once the watcher's events of the last renames have been handled.</summary>
        private async Task BackToIdle()
        {
            await Until("Idle");
            await Task.Delay(500);
            Assert.Equal(new[] { "Idle" }, Status());
        }

        /// <summary>Renames a status file as the other program does, in one rename (Mono's File.Move links the new name and deletes the old).</summary>
        private void Rename(string from, string to)
        {
            // The libc rename returns 0 on success and -1 otherwise, so a failed rename fails the
            // test here rather than as a later timeout.
            Assert.Equal(0, rename(Path.Combine(work, from), Path.Combine(work, to)));
        }

        /// <summary>Constructs the main window, reads the start-up files as its constructor does for the AUTO level, and shows it as that level.</summary>
        private static async Task<Form_main> ShowAuto()
        {
            var form = new Form_main();
            // As the CSV tests below show, the false argument makes ForAMReadCsv read
            // RM2612Change.csv, while the default reads RM2612Measurement.csv; the change file is
            // read only when the start-up file was read.
            if (form.text.ForAMStartupReadCsv(ref form.subset) == true)
            {
                form.text.ForAMReadCsv(form.subset, false);
            }
            form.usbkey_id = 1;
            form.Show();
            // Gives Load time to remove the old status files and create Idle before a test looks
            // at the folder.
            await Task.Delay(300);
            return form;
        }

        /// <summary>Closes the window; the status files it removes stay removed.</summary>
        private async Task Close(Form_main form)
        {
            form.Close();
            await Task.Delay(500);
            // Closing must leave no status file at all, Idle included.
            Assert.Empty(Status());
        }

        [Fact]
        public void StartUpCsvNamesTheWorkingFolderWhoseChangeCsvSetsTheConditionsAndBadFilesGiveTheirMessages()
        {
            string sub = Path.Combine(work, "sub");
            File.WriteAllText(startUp, "Working path," + sub + "\r\n");
            UiRunner.Run(ui =>
            {
                var form = new Form_main();
                Assert.True(form.text.ForAMStartupReadCsv(ref form.subset));
                Assert.Equal(sub, form.subset.Work_path);
                // Reading the start-up file creates the folder it names, here the sub folder that
                // did not exist before.
                Assert.True(Directory.Exists(sub));
                Assert.True(Set_Cnt.Default.Meas_AStart);
                // The sub folder has no RM2612Change.csv yet, so the read fails and the message
                // names that file.
                Assert.False(form.text.ForAMReadCsv(form.subset, false));
                Assert.Contains("RM2612Change.csv", ui.Messages.Last());
                string change = Path.Combine(sub, "RM2612Change.csv");
                // SLOW2 is stored as Meas_Speed 3; the other lines map one to one onto
                // Meas_Contact, Meas_ContVal and Meas_Wait.
                File.WriteAllLines(change, new[] { "Measurement speed,SLOW2", "Contact check,ON", "Threshold[ohm],20000", "Delay time[ms],800", "Minimized,FALSE" });
                Assert.True(form.text.ForAMReadCsv(form.subset, false));
                Assert.Equal(3, Set_Cnt.Default.Meas_Speed);
                Assert.True(Set_Cnt.Default.Meas_Contact);
                Assert.Equal(20000, Set_Cnt.Default.Meas_ContVal);
                Assert.Equal(800, Set_Cnt.Default.Meas_Wait);
                File.WriteAllLines(change, new[] { "Measurement speed,FAST", "Threshold[ohm],0.5" });
                Assert.False(form.text.ForAMReadCsv(form.subset, false));
                // A rejected value gives the execution-error text followed by "<key>
                // Data:<value>".
                Assert.Equal(Resources.MsgSetReadExecError + "Threshold[ohm] Data:0.5", ui.Messages.Last());
                // Still the 3 that SLOW2 set, though FAST came before the rejected threshold in
                // that file.
                Assert.Equal(3, Set_Cnt.Default.Meas_Speed);
                File.WriteAllLines(change, new[] { "Speed,FAST" });
                Assert.False(form.text.ForAMReadCsv(form.subset, false));
                // An unknown key gives the syntax-error text followed by the key alone.
                Assert.Equal(Resources.MsgSetReadSynError + "Speed", ui.Messages.Last());
                File.WriteAllText(startUp, "Working folder," + sub + "\r\n");
                Assert.False(form.text.ForAMStartupReadCsv(ref form.subset));
                Assert.Equal(Resources.MsgStartReadSynError + "Working folder", ui.Messages.Last());
                File.Delete(startUp);
                var fresh = new VariableData();
                // A missing start-up file still returns true: Work_path keeps VariableData's
                // default and the not-found text ends the message.
                Assert.True(form.text.ForAMStartupReadCsv(ref fresh));
                Assert.EndsWith("\n" + Resources.MsgStartFileNotFound, ui.Messages.Last());
                Assert.Equal(new VariableData().Work_path, fresh.Work_path);
                form.Dispose();
                return Task.CompletedTask;
            });
        }

        [Fact]
        public void TheCommandFilesKeepTheirOwnKeysRefuseTheTopRangeBoundaryAndReadDecimalCommas()
        {
            UiRunner.Run(ui =>
            {
                var form = new Form_main();
                Assert.True(form.text.ForAMStartupReadCsv(ref form.subset));
                Write("RM2612Change.csv", "Auto range,ON");
                Assert.False(form.text.ForAMReadCsv(form.subset, false));
                // Auto range is not a key of the change file, so it is refused there as a syntax
                // error.
                Assert.Equal(Resources.MsgSetReadSynError + "Auto range", ui.Messages.Last());
                // a value equal to a boundary takes the next range, and 1.2E+7 tops the last one
                Write("RM2612Measurement.csv", "Range[ohm],1.2E+7");
                Assert.False(form.text.ForAMReadCsv(form.subset));
                Assert.Equal(Resources.MsgMeasReadExecError + "Range[ohm] Data:1.2E+7", ui.Messages.Last());
                // Here the fields are split on ';' and the commas are read as decimal points:
                // 1199.9 ohm lands on range index 3, and the collector resistivity becomes
                // 2.7E-06.
                Write("RM2612Measurement.csv", "Range[ohm];1199,9", "Collector resistivity[ohm cm];2,7E-06");
                Assert.True(form.text.ForAMReadCsv(form.subset));
                Assert.Equal(3, Set_Cnt.Default.Meas_Range);
                Assert.Equal(2.7E-06, Set_Cnt.Default.Ana_Volume);
                form.Dispose();
                return Task.CompletedTask;
            });
        }

        [Fact]
        public void LoadShowsTheActivationRemovesOldStatusFilesCreatesIdleAndWatchesIt()
        {
            // Status files left from an earlier run, which Load must remove.
            foreach (var name in new[] { "Start", "Measurement", "Abort" }) Write(name);
            Write("RM2612Change.csv", "Location,200,150", "Minimized,FALSE");
            UiRunner.Run(async ui =>
            {
                var form = await ShowAuto();
                Assert.Equal(new Point(200, 150), form.Location);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                Assert.Equal(new[] { "Idle" }, Status());
                // The watcher is a private field of the form, read by name, and it is set to raise
                // events only for the file named Idle in the working folder.
                var watcher = UiRunner.Field<FileSystemWatcher>(form, "fileSystemWatcher1");
                Assert.Equal(work, watcher.Path);
                Assert.Equal("Idle", watcher.Filter);
                Assert.True(watcher.EnableRaisingEvents);
                await Close(form);
            });
        }

        [Fact]
        public void ChangeRereadsTheChangeCsvAndGoesBackToIdle()
        {
            UiRunner.Run(async ui =>
            {
                var form = await ShowAuto();
                int shown = ui.Messages.Count;
                Write("RM2612Change.csv", "Measurement speed,SLOW2", "Threshold[ohm],20000", "Location,300,200", "Minimized,TRUE");
                // Renaming Idle to Change makes the window reread the change file and then
                // recreate Idle.
                Rename("Idle", "Change");
                await BackToIdle();
                Assert.Equal(3, Set_Cnt.Default.Meas_Speed);
                Assert.Equal(20000, Set_Cnt.Default.Meas_ContVal);
                // The location from the change file ends up in the saved settings, not just on the
                // window.
                Assert.Equal(new Point(300, 200), Settings.Default.Location);
                // Minimized is accepted; with no window manager on Xvfb the window cannot be iconified.
                Assert.Equal(shown, ui.Messages.Count);
                await Close(form);
            });
        }

        [Fact]
        public void ShortRunsThe9004ShortCheckWithoutAskingAndGoesBackToIdle()
        {
            using (var instrument = new InstrumentStandIn("scene=short"))
            {
                UiRunner.Run(async ui =>
                {
                    var form = await ShowAuto();
                    // the port the scan at Load finds when the stand-in answers within its 50 ms
                    Settings.Default.SetCommUsbPort = instrument.Ports + "/" + instrument.Name;
                    int shown = ui.Messages.Count;
                    Rename("Idle", "Short");
                    await BackToIdle();
                    // The third line of the check file holds the column headings, which start with
                    // these three fields.
                    Assert.StartsWith("Date,Time,%rdg.", File.ReadAllLines(Path.Combine(work, "CHECK_RM9004_SHORT.csv"))[2]);
                    Assert.Equal(shown, ui.Messages.Count);
                    await Close(form);
                });
            }
        }

        [Fact]
        public void OpenRunsThe9004OpenCheckWithoutAskingAndGoesBackToIdle()
        {
            // With the open scene every reading is over range; only the presence of the open
            // check's file is checked.
            using (var instrument = new InstrumentStandIn("scene=open"))
            {
                UiRunner.Run(async ui =>
                {
                    var form = await ShowAuto();
                    // the port the scan at Load finds when the stand-in answers within its 50 ms
                    Settings.Default.SetCommUsbPort = instrument.Ports + "/" + instrument.Name;
                    int shown = ui.Messages.Count;
                    Rename("Idle", "Open");
                    await BackToIdle();
                    Assert.True(File.Exists(Path.Combine(work, "CHECK_RM9004_OPEN.csv")));
                    Assert.Equal(shown, ui.Messages.Count);
                    await Close(form);
                });
            }
        }

        [Fact]
        public void OtherFilesDeletedOrRenamedInTheWorkingFolderLeaveIdleAlone()
        {
            Write("notes.txt", "x");
            UiRunner.Run(async ui =>
            {
                var form = await ShowAuto();
                int shown = ui.Messages.Count;
                // Neither the deleted file nor the editor-style rename touches Idle, so the
                // watcher's Idle filter must ignore them.
                File.Delete(Path.Combine(work, "notes.txt"));
                // an editor saves by renaming its temporary file onto the old one
                Write("RM2612Change.csv.tmp", "Measurement speed,SLOW2");
                Rename("RM2612Change.csv.tmp", "RM2612Change.csv");
                // One second is left for any watcher event before checking that Idle is still the
                // only status file and no message was shown.
                await Task.Delay(1000);
                Assert.Equal(new[] { "Idle" }, Status());
                Assert.Equal(shown, ui.Messages.Count);
                await Close(form);
            });
        }

        [Fact]
        public void AWrongStateAnUnknownNameOrADeletedStatusFileGivesTheMessageAndPutsTheFileBack()
        {
            UiRunner.Run(async ui =>
            {
                var form = await ShowAuto();
                int shown = ui.Messages.Count;
                // Abort is a known status but not one that can follow Idle, so it is the
                // wrong-state case; Begin below is not a known name.
                Rename("Idle", "Abort");
                await UiRunner.Until(() => ui.Messages.Count == shown + 1);
                await BackToIdle();
                Rename("Idle", "Begin");
                await UiRunner.Until(() => ui.Messages.Count == shown + 2);
                await BackToIdle();
                // Deleting Idle outright is the third case; each case adds exactly one message,
                // and after each the window puts Idle back.
                File.Delete(Path.Combine(work, "Idle"));
                await UiRunner.Until(() => ui.Messages.Count == shown + 3);
                await BackToIdle();
                // The three messages come in the order of the cases above: wrong state, unknown
                // name, deleted file.
                Assert.Equal(new[] { Resources.MsgEventExecError, Resources.MsgEventSynError, Resources.MsgDelFileError }, ui.Messages.Skip(shown));
                await Close(form);
            });
        }
    }
}
