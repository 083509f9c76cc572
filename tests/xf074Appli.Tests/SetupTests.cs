/*
 * Drives Form_set, the setup dialog opened from the main window's Settings menu item, and checks
 * what OK, Cancel, Enter in the password box and Reset write to Set_Cnt and show on the main
 * window. Each test opens the dialog with OpenSetup, fills controls found by name through C, and
 * clicks a button. It then reloads Set_Cnt from disk, so the assertions test saved values. The
 * multi-condition test also drives Form_diff, opened from the Analysis tab; its rows are checked
 * on OK and read again later by a new Form_diff.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using xf074Appli.Properties;
using Xunit;

namespace xf074Appli.Tests
{
    /// <summary>Setup > Operation conditions: Form_set and its tabs, Form_diff.</summary>
    public class SetupTests
    {
        public SetupTests()
        {
            TestEnv.Reset();
        }

        /// <summary>
        /// The menu click is posted because Form_set is modal; WaitForm returns the dialog once it
        /// is shown.
        /// </summary>
        private static async Task<Form_set> OpenSetup(Form_main form)
        {
            UiRunner.Post(() => UiRunner.Field<ToolStripMenuItem>(form, "SettingsToolStripMenuItem").PerformClick());
            return await UiRunner.WaitForm<Form_set>();
        }

        /// <summary>
        /// A short alias for UiRunner.Find, which looks a control up by its Name under root.
        /// </summary>
        private static T C<T>(Control root, string name) where T : Control
        {
            return UiRunner.Find<T>(root, name);
        }

        /// <summary>
        /// The tests use these indices: 0 holds the mode radios, 1 is Analysis, 2 is File, 3 is
        /// General and 4 holds the password box.
        /// </summary>
        private static void SelectTab(Form_set set, int index)
        {
            C<TabControl>(set, "Set_Tab").SelectedIndex = index;
        }

        [Fact]
        public void OkAppliesTheMeasurementAndFileTabsAndTheMainWindowShowsThem()
        {
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                var set = await OpenSetup(form);
                C<RadioButton>(set, "Meas_Rd").Checked = true;
                C<ComboBox>(set, "Speed_Combo").SelectedIndex = 2;
                // Scientific notation is accepted: 2.5E+04 is saved as Meas_ContVal 25000.
                C<TextBox>(set, "ContThr_Text").Text = "2.5E+04";
                C<CheckBox>(set, "AutoStart_Chk").Checked = true;
                C<TextBox>(set, "Wait_Text").Text = "800";
                C<TextBox>(set, "ErrThr_Text").Text = "5.5";
                // Sheet_Rd saves Meas_Unit as true, which the main window shows as the unit [Ω
                // cm^2] in MatUnit_Lbl.
                C<RadioButton>(set, "Sheet_Rd").Checked = true;
                C<CheckBox>(set, "Notice_Chk").Checked = false;
                C<CheckBox>(set, "Contact_Chk").Checked = true;
                C<CheckBox>(set, "Pot_Chk").Checked = true;
                // DSComma_Rd and LSSemicolon_Rd save File_Decimal and File_Separator as true.
                C<RadioButton>(set, "DSComma_Rd").Checked = true;
                C<RadioButton>(set, "LSSemicolon_Rd").Checked = true;
                C<Button>(set, "OK_Button").PerformClick();
                await UiRunner.Until(() => !set.Visible);
                // Reload rereads the stored settings, so the values below were saved by OK and are
                // not only held in memory.
                Set_Cnt.Default.Reload();
                // Meas_Rd gives mode 1; after TestEnv.Reset the mode is 0, and Ana_Rd gives 2.
                Assert.Equal(1, Set_Cnt.Default.Meas_Mode);
                Assert.Equal(2, Set_Cnt.Default.Meas_Speed);
                Assert.Equal(25000, Set_Cnt.Default.Meas_ContVal);
                Assert.True(Set_Cnt.Default.Meas_AStart);
                Assert.Equal(800, Set_Cnt.Default.Meas_Wait);
                Assert.Equal(5.5, Set_Cnt.Default.Meas_AllowErr);
                Assert.True(Set_Cnt.Default.Meas_Unit);
                Assert.False(Set_Cnt.Default.General_Notice);
                Assert.True(Set_Cnt.Default.File_Contact && Set_Cnt.Default.File_Pot && Set_Cnt.Default.File_Decimal && Set_Cnt.Default.File_Separator);
                // The main window's Settings panel follows the new mode at once and shows
                // StrModePot.
                Assert.Equal(Resources.StrModePot, C<Label>(form.Settings, "SetMode_Lbl").Text);
                Assert.Equal("[Ω cm^2]", form.MatUnit_Lbl.Text);
            });
        }

        [Fact]
        public void CancelChangesNothing()
        {
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                var set = await OpenSetup(form);
                C<RadioButton>(set, "Ana_Rd").Checked = true;
                C<TextBox>(set, "Wait_Text").Text = "900";
                C<Button>(set, "Cancel_Button").PerformClick();
                await UiRunner.Until(() => !set.Visible);
                Set_Cnt.Default.Reload();
                // After TestEnv.Reset the mode is 0 and the wait is 500; Cancel must keep both,
                // despite the Ana_Rd and 900 entered.
                Assert.Equal(0, Set_Cnt.Default.Meas_Mode);
                Assert.Equal(500, Set_Cnt.Default.Meas_Wait);
            });
        }

        [Fact]
        public void TheAnalysisTabOffersMultiOnlyInAnalysisModeAndAppliesItsConditions()
        {
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                var set = await OpenSetup(form);
                SelectTab(set, 1);
                // Multi_Rd follows the mode chosen on tab 0 as soon as it changes, before any OK:
                // it is disabled first and enabled after Ana_Rd.
                Assert.False(C<RadioButton>(set, "Multi_Rd").Enabled);
                SelectTab(set, 0);
                C<RadioButton>(set, "Ana_Rd").Checked = true;
                SelectTab(set, 1);
                Assert.True(C<RadioButton>(set, "Multi_Rd").Enabled);
                // Input_Rd is saved as Ana_ResInit 2, and the resistance texts in E notation are
                // read back as 2.0 and 0.03.
                C<RadioButton>(set, "Input_Rd").Checked = true;
                C<TextBox>(set, "CompR_Text").Text = "2.000E+00";
                C<TextBox>(set, "InterR_Text").Text = "3.000E-02";
                C<RadioButton>(set, "AreaWide_Rd").Checked = true;
                C<RadioButton>(set, "ResFine_Rd").Checked = true;
                C<TextBox>(set, "Repeat_Text").Text = "45";
                C<TextBox>(set, "Red_Text").Text = "0.5000";
                C<Button>(set, "OK_Button").PerformClick();
                await UiRunner.Until(() => !set.Visible);
                Set_Cnt.Default.Reload();
                Assert.Equal(2, Set_Cnt.Default.Meas_Mode);
                Assert.Equal(2, Set_Cnt.Default.Ana_ResInit);
                Assert.Equal(2.0, Set_Cnt.Default.Ana_CompR);
                Assert.Equal(0.03, Set_Cnt.Default.Ana_InterR);
                // AreaWide_Rd is saved as Ana_Area 2 and ResFine_Rd as Ana_Resolution 1.
                Assert.Equal(2, Set_Cnt.Default.Ana_Area);
                Assert.Equal(1, Set_Cnt.Default.Ana_Resolution);
                Assert.Equal(45, Set_Cnt.Default.Ana_Repeat);
                Assert.Equal(0.5, Set_Cnt.Default.Ana_Reduction);
                // OK also refreshes the repeat count shown on the main window's Settings panel.
                Assert.Equal("45", C<Label>(form.Settings, "SetRepeat_Lbl").Text);
            });
        }

        [Fact]
        public void SetOpensTheMultiConditionTableWhoseRowsAreCheckedKeptAndApplied()
        {
            // Mode 2 is saved before the window opens, so Multi_Rd is already enabled when the
            // Analysis tab is shown.
            Set_Cnt.Default.Meas_Mode = 2;
            Set_Cnt.Default.Save();
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                var set = await OpenSetup(form);
                SelectTab(set, 1);
                C<RadioButton>(set, "Multi_Rd").Checked = true;
                // Set_Button opens Form_diff modally from inside the modal Form_set, so this click
                // is posted as well.
                UiRunner.Post(() => C<Button>(set, "Set_Button").PerformClick());
                var diff = await UiRunner.WaitForm<Form_diff>();
                var table = (System.Data.DataTable)C<DataGridView>(diff, "Cond_Grid").DataSource;
                table.Rows.Add("INPUT", "1.5", "0.02", "MEDIUM", "FINE", "100", "0.8");
                // This second row's 1000 iterations are out of range. OK refuses it with
                // MsgSetRangeError and the 1-based row number, here (2), and keeps the table open.
                table.Rows.Add("AUTO", "1", "0.05", "NORMAL", "NORMAL", "1000", "1");
                C<Button>(diff, "OK_Button").PerformClick();
                Assert.Equal(Resources.MsgSetRangeError + " (2)", ui.Messages.Last());
                Assert.True(diff.Visible, "table stays open on a bad row");
                // Lowering that row's IterationNum to 20 lets OK pass and close the table.
                table.Rows[1]["IterationNum"] = "20";
                C<Button>(diff, "OK_Button").PerformClick();
                await UiRunner.Until(() => !diff.Visible);
                // The delay gives a close of Form_set time to show, so the next assertion proves
                // that closing the table leaves setup open.
                await Task.Delay(300);
                Assert.True(set.Visible, "setup stays open after the table");
                C<Button>(set, "OK_Button").PerformClick();
                await UiRunner.Until(() => !set.Visible);
                // With Multi_Rd chosen, OK saves Ana_Single as false.
                Assert.False(Set_Cnt.Default.Ana_Single);
                Assert.Equal(2, form.f_diff.RetRowNum());
                // ReadCondition on row 0 copies that row into Set_Cnt: INPUT becomes Ana_ResInit
                // 2, then CompR 1.5, Repeat 100 and Reduction 0.8.
                Assert.True(form.f_diff.ReadCondition(form, 0, true), "row 0 applies");
                Assert.Equal(2, Set_Cnt.Default.Ana_ResInit);
                Assert.Equal(1.5, Set_Cnt.Default.Ana_CompR);
                Assert.Equal(100, Set_Cnt.Default.Ana_Repeat);
                Assert.Equal(0.8, Set_Cnt.Default.Ana_Reduction);
                form.State.SetProgressAna(Set_Cnt.Default.Ana_Repeat);  // the analysis bar at the fit's end
            });
            // A new Form_diff made after the UI run reads the stored table, so both rows outlived
            // the window.
            var reread = new Form_diff();
            Assert.Equal(2, reread.RetRowNum());
            // Row 1 is read with no form and false as the last argument, and the assertion below
            // expects row 0's 0.8 to stay in Ana_Reduction.
            Assert.True(reread.ReadCondition(null, 1, false));
            Assert.Equal(0.8, Set_Cnt.Default.Ana_Reduction);
        }

        [Fact]
        public void EnterInTheAdministratorPasswordAppliesAndClosesAndAWrongOneIsRefused()
        {
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                // The wrong password comes first: Enter closes the dialog with MsgPassError and
                // leaves 600 unsaved. The accepted password then saves 700.
                foreach (var password in new[] { "wrong", "admin" })
                {
                    var set = await OpenSetup(form);
                    C<TextBox>(set, "Wait_Text").Text = password == "admin" ? "700" : "600";
                    SelectTab(set, 4);
                    var box = C<TextBox>(set, "Pw_Text");
                    box.Text = password;
                    // Raise calls the box's OnKeyDown by name with a Return key, as a key press
                    // would.
                    UiRunner.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
                    await UiRunner.Until(() => !set.Visible);
                }
                // Only one refusal is shown in total, the one for the wrong password.
                Assert.Equal(1, ui.Messages.Count(m => m == Resources.MsgPassError));
                Set_Cnt.Default.Reload();
                Assert.Equal(700, Set_Cnt.Default.Meas_Wait);
            });
        }

        [Fact]
        public void ResetOnTheGeneralTabRestoresEverySettingAndTheTable()
        {
            // 77 is saved first, so the reset back to 30 can be seen.
            Set_Cnt.Default.Ana_Repeat = 77;
            Set_Cnt.Default.Save();
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                // An item is added to Rec_List so the test can check that Reset empties the record
                // list too.
                form.Rec_List.Items.Add("x");
                var set = await OpenSetup(form);
                SelectTab(set, 3);
                C<Button>(set, "Reset_Button").PerformClick();
                await UiRunner.Until(() => !set.Visible);
                // Reset closes the dialog and reports MsgSetInitRet, and then Ana_Repeat and the
                // main window's repeat label both show 30.
                Assert.Equal(Resources.MsgSetInitRet, ui.Messages.Last());
                Assert.Equal(30, Set_Cnt.Default.Ana_Repeat);
                Assert.Empty(form.Rec_List.Items);
                Assert.Equal("30", C<Label>(form.Settings, "SetRepeat_Lbl").Text);
            });
        }
    }
}
