using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using xf074Appli.Properties;
using Xunit;

namespace xf074Appli.Tests
{
    /// <summary>
    /// The measurement with analysis that runs behind the licence check: the standard sample,
    /// with its reading, fit and consistency errors and the debug CSV; the basic-data file read
    /// back and the measurement row written from it (Start asks the key again and without it
    /// closes the window; StartTests).
    /// </summary>
    public class AnalysisTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "xf074-ana-" + Guid.NewGuid().ToString("N").Substring(0, 8));

        public AnalysisTests()
        {
            TestEnv.Reset();
            Directory.CreateDirectory(dir);
            // The program's backslash before the file name (MONO_IOMAP maps it).
            Set_Cnt.Default.File_Path = dir + "\\meas.csv";
            Set_Cnt.Default.File_Basicpath = dir + "\\calcdata.csv";
            // The fixed 1 kohm range without the contact check saves a third of the exchanges with
            // the instrument; the first test measures with the default auto range and contact check.
            Set_Cnt.Default.Meas_ARange = false;
            Set_Cnt.Default.Meas_Range = 3;
            Set_Cnt.Default.Meas_Contact = false;
            Set_Cnt.Default.Save();
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>The main window behind the licence check, on the instrument's port when one is given,
        /// its messages cleared. Its port scan at Load (InstrumentTests) is left out: on a loaded machine
        /// the instrument's answer to the scan's *IDN? can come after the scan's 50 ms and stand first
        /// in the replies of the next operation.</summary>
        private static async Task<Form_main> Show(UiRunner ui, InstrumentStandIn instrument = null)
        {
            string ports = Environment.GetEnvironmentVariable("XF074_PORTS");
            Environment.SetEnvironmentVariable("XF074_PORTS", null);
            var form = await TestEnv.ShowMain(ui);
            Environment.SetEnvironmentVariable("XF074_PORTS", ports);
            if (instrument != null)
                Settings.Default.SetCommUsbPort = instrument.Ports + "/" + instrument.Name;
            ui.Messages.Clear();
            return form;
        }

        // A measurement is about a thousand exchanges with the instrument, slow on a loaded machine.
        private const int Slow = 240000;

        private static void Type(Control box, string text)
        {
            box.Text = text;
            UiRunner.Raise(box, "OnLeave", EventArgs.Empty);
        }

        private static void Menu(Form_main form, string item)
        {
            UiRunner.Field<ToolStripMenuItem>(form, item).PerformClick();
        }

        private static async Task<Form_main> StandardCheck(UiRunner ui, InstrumentStandIn instrument, bool debug = false)
        {
            var form = await Show(ui, instrument);
            form.subset.Debug = debug;  // as Form_developer's check box sets it
            Type(form.Settings.Comp_Text, "40");
            Assert.True(form.RM2611ToolStripMenuItem.Available);
            UiRunner.Post(() => Menu(form, "Std_2611"));
            await UiRunner.Until(() => ui.Messages.Count == 2 && form.Start_Button.Enabled, Slow);
            Assert.Equal(40, Set_Cnt.Default.Ana_Materal);
            return form;
        }

        [Fact]
        public void TheStandardSampleCheckComparesRefmuxAndTheAnalysisUnderStandardConditions()
        {
            Set_Cnt.Default.Dev_2611Enable = true;
            // the smallest full-scale tolerance (1 ohm on 100 kohm), so that back.xml's refmux decides
            Set_Cnt.Default.Dev_2611Stdfs = 0.001;
            Set_Cnt.Default.Save();
            using (var instrument = new InstrumentStandIn("scene=standard"))
            {
                UiRunner.Run(async ui =>
                {
                    var form = await StandardCheck(ui, instrument);
                    Assert.Equal(new[] { Resources.MsgChk2611, Resources.MsgChkOK }, ui.Messages);
                    Assert.Equal("1.000E+00", form.MatLayer_Text.Text);
                    Assert.Equal("5.000E-02", form.Inter_Text.Text);
                    string[] lines = File.ReadAllLines(dir + "/CHECK_RM2611.csv");
                    Assert.EndsWith(",1,0.001,PASS", lines[1]);
                    Assert.Equal("R-250Data", lines[2]);
                    Assert.EndsWith(",5,5,PASS", lines[lines.Length - 3]);
                    Assert.Equal("1.000E+00,5.000E-02", lines.Last());
                }, Slow);
            }
        }

        [Fact]
        public void OnFreshSettingsTheNextCheckAfterTheStandardSampleKeepsTheDesktopPaths()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            Set_Cnt.Default.File_Path = Set_Cnt.Default.File_Basicpath = "";
            Set_Cnt.Default.Dev_2611Enable = true;
            Set_Cnt.Default.Save();
            using (var instrument = new InstrumentStandIn("scene=standard"))
            {
                try
                {
                    UiRunner.Run(async ui =>
                    {
                        var form = await Show(ui, instrument);
                        UiRunner.Post(() => Menu(form, "Std_2611"));
                        await UiRunner.Until(() => ui.Messages.Count == 2 && form.Start_Button.Enabled, Slow);
                        instrument.Scene("scene=open");
                        UiRunner.Post(() => Menu(form, "Open_9004"));
                        await UiRunner.Until(() => ui.Messages.Count == 4 && form.Start_Button.Enabled, Slow);
                        Assert.Equal(new[] { Resources.MsgChk9004, Resources.MsgChkOK }, ui.Messages.Skip(2));
                        Assert.Equal(desktop + "\\meas.csv", UiRunner.Find<TextBox>(form.Settings, "Meas_Text").Text);
                        Assert.Equal(desktop + "\\calcdata.csv", UiRunner.Find<TextBox>(form.Settings, "Basic_Text").Text);
                    }, Slow);
                }
                finally
                {
                    foreach (var name in new[] { "meas.csv", "CHECK_RM2611.csv", "CHECK_RM9004_OPEN.csv" })
                        File.Delete(Path.Combine(desktop, name));
                }
            }
        }

        [Fact]
        public void TheStandardSampleCheckFailsWhenTheFitLiesOutsideTheTolerance()
        {
            Set_Cnt.Default.Dev_2611Enable = true;
            Set_Cnt.Default.Save();
            using (var instrument = new InstrumentStandIn("scene=sample\nrho=1.08"))
            {
                UiRunner.Run(async ui =>
                {
                    var form = await StandardCheck(ui, instrument);
                    Assert.Equal(new[] { Resources.MsgChk2611, Resources.MsgChkAnaError }, ui.Messages);
                    Assert.Equal("1.080E+00", form.MatLayer_Text.Text);
                    string[] lines = File.ReadAllLines(dir + "/CHECK_RM2611.csv");
                    Assert.EndsWith(",PASS", lines[1]);
                    Assert.Equal(14, lines.Length);
                }, Slow);
            }
        }

        [Fact]
        public void ReadingFaultsAFailedFitAndAnInconsistentProfileShowTheirErrorsAndFailTheCheck()
        {
            Set_Cnt.Default.Dev_2611Enable = true;
            // the widest tolerances, so that the 4-wire check lets a sample far from the standard through
            Set_Cnt.Default.Dev_2611Stdrdg = Set_Cnt.Default.Dev_2611Stdfs = 10;
            Set_Cnt.Default.Save();
            foreach (var (scene, shown, message) in new[] {
                ("scene=standard\nerr=1", "MEASUREMENT ERR", Resources.MsgChkPotError),   // over the error tolerance
                ("scene=sample\nrho=100\nri=1E-6", "ANALYSIS ERR", Resources.MsgChkAnaError),  // no positive interface resistance fits
                ("scene=standard\nreverse=1", "CONSISTENCY ERR", Resources.MsgChkAnaError) })
            {
                using (var instrument = new InstrumentStandIn(scene))
                {
                    UiRunner.Run(async ui =>
                    {
                        var form = await StandardCheck(ui, instrument);
                        Assert.Equal(new[] { Resources.MsgChk2611, message }, ui.Messages);
                        Assert.StartsWith(shown, form.MatLayer_Text.Text);
                    }, Slow);
                }
            }
        }

        [Fact]
        public void TheDebugSettingWritesTheFitsStepsBesideTheMeasurementFile()
        {
            Set_Cnt.Default.Dev_2611Enable = true;
            Set_Cnt.Default.Save();
            using (var instrument = new InstrumentStandIn("scene=standard"))
            {
                UiRunner.Run(async ui =>
                {
                    var form = await StandardCheck(ui, instrument, true);
                    string[] steps = File.ReadAllLines(Directory.GetFiles(dir, "DebugData_*.csv").Single());
                    Assert.StartsWith("Iteration,", steps[0]);
                    Assert.StartsWith("1,", steps[1]);
                }, Slow);
            }
        }

        [Fact]
        public void AnAnalysedFilesRowKeepsItsSpeedAndTfTypeInTheCommaDecimalFormatAndAWrongFileIsRefused()
        {
            UiRunner.Run(async ui =>
            {
                var form = await Show(ui);
                Set_Cnt.Default.File_Decimal = Set_Cnt.Default.File_Separator = true;
                Set_Cnt.Default.Meas_Speed = 3;
                Settings.Default.TFType = 1;
                form.instrument.InitShowResistance();  // as a start does
                Assert.True(form.text.ForBasicWriteCsv(form));
                string basic = Directory.GetFiles(dir, "calcdata_*.csv").Single();
                // the settings of today, not those of the measurement
                Set_Cnt.Default.Meas_Speed = 0;
                Settings.Default.TFType = 0;
                Assert.True(form.text.ForAnalysisReadCsv(ref form.instrument.meas_data, basic));
                Assert.True(form.text.ForMeasWriteCsv(form));
                string[] row = File.ReadAllLines(dir + "/meas.csv")[1].Split(';');
                Assert.Equal(new[] { "SLOW2", "1" }, row.Skip(8).Take(2));
                Assert.Empty(ui.Messages);
                File.WriteAllText(basic, "Date;Time\r\n");
                Assert.False(form.text.ForAnalysisReadCsv(ref form.instrument.meas_data, basic));
                Assert.Equal(Resources.MsgFileFormatError, ui.Messages.Single());
            });
        }

    }
}
