/*
 * Tests main-window behaviour that needs no instrument: first-start language and defaults, the
 * reset of damaged settings, the settings panel, the history list, the window location, the
 * version dialog and the codes entered by double-clicking the logo. Each test resets the
 * environment in its constructor. A second UiRunner.Run stands for a restart, so whatever it
 * asserts must already have been persisted by the first run. DoubleClickLogo and Type raise
 * protected event methods through UiRunner.Raise, so the program's handlers run as if a user had
 * acted.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Measurement;
using xf074Appli.Properties;
using Xunit;

namespace xf074Appli.Tests
{
    /// <summary>Main-window jobs that need no instrument.</summary>
    public class MainWindowTests
    {
        public MainWindowTests()
        {
            TestEnv.Reset();
        }

        private static void DoubleClickLogo(Form_main form)
        {
            var logo = UiRunner.Field<PictureBox>(form, "HIOKILOGO_pictureBox");
            // Left button, click count 2, at point (10, 10) inside the logo picture box.
            UiRunner.Raise(logo, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0));
        }

        private static void Type(Control box, string text)
        {
            box.Text = text;
            // Leave is raised after Text is set, so the panel handles the value as if focus had
            // left the box. The restart test relies on this for the values to be saved.
            UiRunner.Raise(box, "OnLeave", EventArgs.Empty);
        }

        [Fact]
        public void FirstStartTakesTheLanguageFromLangTxtElseEnglish()
        {
            string dir = Path.Combine(Application.StartupPath, "Languages");
            Directory.CreateDirectory(dir);
            // Two cases: a known language name gives its culture (Korean gives ko-KR), and an
            // unknown one falls back to en-US. Settings are reset before each run so that every
            // run is a first start.
            foreach (var c in new[] { Tuple.Create("Korean", "ko-KR"), Tuple.Create("Klingon", "en-US") })
            {
                File.WriteAllText(Path.Combine(dir, "lang.txt"), c.Item1 + "\r\n");
                Settings.Default.Reset();
                UiRunner.Run(async ui =>
                {
                    var form = await TestEnv.ShowMain(ui);
                    Assert.Equal(c.Item2, Settings.Default.Language);
                    // IsUpgrade is set by the first start. The damaged-language test sets it by
                    // hand to get past that step.
                    Assert.True(Settings.Default.IsUpgrade);
                });
            }
        }

        [Fact]
        public void OutputPathsDefaultToTheDesktop()
        {
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                Assert.Equal(desktop + "\\meas.csv", Set_Cnt.Default.File_Path);
                Assert.Equal(desktop + "\\calcdata.csv", UiRunner.Find<TextBox>(form.Settings, "Basic_Text").Text);
                // The saved DllVersion must match the version reported by the analysis library.
                Assert.Equal(RM2612Analysis.VersionInfo.VerInfo, Settings.Default.DllVersion);
            });
        }

        [Fact]
        public void AnOutOfRangeSettingOrADamagedLanguageNameResetsEverythingWithAMessage()
        {
            // Ana_Repeat 0 and Meas_Speed 3 are out of range. The load must answer with
            // MsgSetFileError as its second message (index 1) and reset them to 30 and 1.
            Set_Cnt.Default.Ana_Repeat = 0;
            Set_Cnt.Default.Meas_Speed = 3;
            Set_Cnt.Default.Save();
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                Assert.Equal(Resources.MsgSetFileError, ui.Messages[1]);
                Assert.Equal(30, Set_Cnt.Default.Ana_Repeat);
                Assert.Equal(1, Set_Cnt.Default.Meas_Speed);
            });
            // past the first start, a language name that names no culture
            Settings.Default.Language = "en-U S";
            // With IsUpgrade true the first start is over, so the damaged name saved in Language
            // is what the load meets.
            Settings.Default.IsUpgrade = true;
            Settings.Default.Save();
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                Assert.Equal(Resources.MsgSetFileError, ui.Messages[1]);
                Assert.Equal("en-US", Settings.Default.Language);
            });
        }

        [Fact]
        public void ABadMultiConditionRowDeletesTheTableWithAMessage()
        {
            // The two rows differ only in IterationNum, 30 against 5000, which makes the 5000 row
            // the bad one. The file is written with its schema.
            string path = Application.UserAppDataPath + "/cont_settings.xml";
            var table = new System.Data.DataTable("Condition");
            foreach (var c in new[] { "AnalysisInit", "AInitComposite", "AInitInterfaceRes", "ModelArea", "ElementSize", "IterationNum", "ReductionFactor" })
                table.Columns.Add(c);
            table.Rows.Add("AUTO", "1", "0.05", "NORMAL", "NORMAL", "30", "1");
            table.Rows.Add("AUTO", "1", "0.05", "NORMAL", "NORMAL", "5000", "1");
            table.WriteXml(path, System.Data.XmlWriteMode.WriteSchema);
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                Assert.Equal(Resources.MsgSetFileError, ui.Messages[1]);
                // RetRowNum 0 shows that the whole table was dropped, not just the bad row, and
                // Ana_Repeat being back at 30 shows the settings were reset too.
                Assert.Equal(0, form.f_diff.RetRowNum());
                Assert.Equal(30, Set_Cnt.Default.Ana_Repeat);
            });
        }

        [Fact]
        public void SettingsPanelChangesAreSavedAndSeenAfterARestart()
        {
            string dir = Path.Combine(Path.GetTempPath(), "xf074-out");
            Directory.CreateDirectory(dir);
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                var s = form.Settings;
                s.Auto_Check.Checked = false;
                s.Combo_Range.SelectedIndex = 3;
                Type(s.Comp_Text, "42.123456");
                Type(UiRunner.Find<TextBox>(s, "Curr_Text"), "15");
                Type(UiRunner.Find<ComboBox>(s, "Vol_Combo"), "3.3E-6");
                Type(s.Comm_Text, "LOT-7");
                s.Basic_Check.Checked = false;
                Type(UiRunner.Find<TextBox>(s, "Meas_Text"), dir + "\\result.csv");
                // The values are checked after Reload, outside any window, so closing the form
                // must already have persisted them.
                form.Close();
            });
            Set_Cnt.Default.Reload();
            // 42.123456 is stored rounded to three decimals, 42.123, while 3.3E-6 keeps its value.
            Assert.Equal(42.123, Set_Cnt.Default.Ana_Materal);
            Assert.Equal(3.3E-6, Set_Cnt.Default.Ana_Volume);
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                var s = form.Settings;
                Assert.False(s.Auto_Check.Checked);
                Assert.Equal(3, s.Combo_Range.SelectedIndex);
                Assert.Equal("42.123", s.Comp_Text.Text);
                Assert.Equal("15", UiRunner.Find<TextBox>(s, "Curr_Text").Text);
                var vol = UiRunner.Find<ComboBox>(s, "Vol_Combo");
                // After the restart the volume is shown in exponent form with four decimals,
                // 3.3000E-06, and it also appears among the combo items after the first two.
                Assert.Equal("3.3000E-06", vol.Text);
                Assert.Contains("3.3000E-06", vol.Items.Cast<string>().Skip(2));
                Assert.Equal("LOT-7", s.Comm_Text.Text);
                Assert.False(s.Basic_Check.Checked);
                Assert.Equal(dir + "\\result.csv", UiRunner.Find<TextBox>(s, "Meas_Text").Text);
                Assert.Equal(Resources.StrModeNorm, UiRunner.Find<Label>(s, "SetMode_Lbl").Text);
            });
        }

        [Fact]
        public void BrowseSetsTheBasicDataPath()
        {
            // Mono's dialog gives '/' only; the program keeps its backslash before the file name (MONO_IOMAP maps it).
            string dir = Path.Combine(Path.GetTempPath(), "xf074-out");
            Directory.CreateDirectory(dir);
            string file = dir + "\\basic-browse.csv";
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                var button = UiRunner.Find<Button>(form.Settings, "BasicBrowse_Button");
                UiRunner.Post(() => button.PerformClick());
                await UiRunner.ChooseFile(dir + "/basic-browse.csv");
                // The dialog returns a path with '/', and the setting is expected in the backslash
                // form held in file.
                await UiRunner.Until(() => Set_Cnt.Default.File_Basicpath == file);
                Assert.Equal(file, UiRunner.Find<TextBox>(form.Settings, "Basic_Text").Text);
            });
        }

        [Fact]
        public void HistoryCopiesToTheClipboardAndClears()
        {
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                form.Rec_List.Items.AddRange(new object[] { "1.000E+00, 5.000E-02", "2.000E+00, 6.000E-02" });
                UiRunner.Field<Button>(form, "Copy_Button").PerformClick();
                // Each item is followed by CRLF, including the last one.
                Assert.Equal("1.000E+00, 5.000E-02\r\n2.000E+00, 6.000E-02\r\n", Clipboard.GetText());
                UiRunner.Field<Button>(form, "ListClr_Button").PerformClick();
                Assert.Empty(form.Rec_List.Items);
            });
        }

        [Fact]
        public void ExitSavesTheWindowLocationAndTheNextStartRestoresIt()
        {
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                form.Location = new Point(40, 30);
                UiRunner.Field<ToolStripMenuItem>(form, "Exit_ToolStripMenuItem").PerformClick();
                // Exit may either dispose or hide the form, and both are accepted.
                Assert.True(form.IsDisposed || !form.Visible);
            });
            // This is read between the two runs, so Exit must already have saved the location.
            Assert.Equal(new Point(40, 30), Settings.Default.Location);
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                Assert.Equal(new Point(40, 30), form.Location);
            });
        }

        [Fact]
        public void HelpVersionShowsTheProgramAndAnalysisLibraryVersions()
        {
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                UiRunner.Post(() => UiRunner.Field<ToolStripMenuItem>(form, "Version_ToolStripMenuItem").PerformClick());
                var dialog = await UiRunner.WaitForm<Form_version>();
                string text = string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text));
                Assert.Contains("Version 1.0.0.0", text);
                Assert.Contains(RM2612Analysis.VersionInfo.VerInfo, text);
                dialog.Close();
            });
        }

        [Fact]
        public void DeveloperModeOpensTheDeveloperFormWhichSetsDebugTheRM2611MenuAndReferences()
        {
            string csv = Path.Combine(Path.GetTempPath(), "refshort.csv");
            // 10 lines of 25 values, 250 in all, each i*25+j+0.5. The first is 0.5, and the last
            // (i=9, j=24) is 249.5, which the wait below looks for.
            File.WriteAllLines(csv, Enumerable.Range(0, 10).Select(i => string.Join(",", Enumerable.Range(0, 25).Select(j => (i * 25 + j + 0.5).ToString()))));
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                Assert.False(form.RM2611ToolStripMenuItem.Visible);
                form.Settings.Comm_Text.Text = "DEV_MODE_CODE";
                // The first code moves to developer mode. MsgDevMode is reported and Comm_Text
                // becomes masked with '*', ready for the password typed next.
                DoubleClickLogo(form);
                Assert.Equal(Resources.MsgDevMode, ui.Messages.Last());
                Assert.Equal('*', form.Settings.Comm_Text.PasswordChar);
                form.Settings.Comm_Text.Text = "DEV_FORM_PASSWORD";
                // Posted, so the test is not held while the double-click handler opens
                // Form_developer.
                UiRunner.Post(() => DoubleClickLogo(form));
                var dev = await UiRunner.WaitForm<Form_developer>();
                // Every check box is ticked and the single NumericUpDown is set to 3. The
                // assertions below find these as Debug, the RM2611 menu and TFType 3.
                dev.Controls.OfType<CheckBox>().ToList().ForEach(c => c.Checked = true);
                dev.Controls.OfType<NumericUpDown>().Single().Value = 3;
                // The first button asks for a reference file, and the loaded values show up in
                // refshort.
                UiRunner.Post(() => dev.Controls.OfType<Button>().First().PerformClick());
                await UiRunner.ChooseFile(csv);
                await UiRunner.Until(() => form.xmlf.back.refshort[249] == 249.5);
                // The last button closes the developer form.
                dev.Controls.OfType<Button>().Last().PerformClick();
                await UiRunner.Until(() => !dev.Visible);
                Assert.True(form.subset.Debug);
                Assert.True(form.RM2611ToolStripMenuItem.Available);
                Assert.Equal(3, Settings.Default.TFType);
                // A fresh XmlFile read from disk shows that the references were saved, not only
                // held in memory.
                var back = new XmlFile();
                back.Read_back();
                Assert.Equal(0.5, back.back.refshort[0]);
            });
        }

        [Fact]
        public void AWrongDeveloperPasswordIsRefused()
        {
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                form.Settings.Comm_Text.Text = "DEV_MODE_CODE";
                DoubleClickLogo(form);
                form.Settings.Comm_Text.Text = "guess";
                DoubleClickLogo(form);
                Assert.Equal(Resources.MsgPassError, ui.Messages.Last());
                // PasswordChar '\0' means the masking was removed after the wrong password.
                Assert.Equal('\0', form.Settings.Comm_Text.PasswordChar);
                Assert.Empty(Application.OpenForms.OfType<Form_developer>());
            });
        }

        [Fact]
        public void Code1005TogglesTheSpecModeWhichFixesThe100kRangeAndSurvivesARestart()
        {
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                form.Settings.Comm_Text.Text = "1005";
                DoubleClickLogo(form);
                // Spec mode 1 fixes the range at RANGE_100K and disables Auto_Check, as asserted
                // below.
                Assert.Equal(1, form.xmlf.back.Spec_mode);
                Assert.Equal(Define.RANGE_100K, Set_Cnt.Default.Meas_Range);
                Assert.False(form.Settings.Auto_Check.Enabled);
                Assert.True(UiRunner.Field<Label>(form, "Spec_Lbl").Visible);
                form.Close();
            });
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                // After the restart the label still shows, so spec mode was saved. Entering 1005
                // again turns it off, and a fresh read from disk gives Spec_mode 0.
                Assert.Equal("100μA/5V range", UiRunner.Field<Label>(form, "Spec_Lbl").Text);
                form.Settings.Comm_Text.Text = "1005";
                DoubleClickLogo(form);
                var back = new XmlFile();
                back.Read_back();
                Assert.Equal(0, back.back.Spec_mode);
            });
        }
    }
}
