/*
 * Saves the settings and the multi-condition table to a temporary file from Form_set's File tab,
 * changes both, loads the file back, and then checks the stored values after a reload. The first
 * test changes Ana_Repeat and adds a table row before saving, so only the loaded file can bring
 * them back. The second test saves with no table rows and checks that the XML is complete.
 * SaveOrLoad drives the modal dialogs by posting clicks and answering the file chooser.
 */
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using xf074Appli.Properties;
using Xunit;

namespace xf074Appli.Tests
{
    /// <summary>The File tab exports the settings and the multi-condition table, and imports them.</summary>
    public class SettingsFileTests
    {
        public SettingsFileTests()
        {
            // Tests call Set_Cnt.Default.Save, which writes to disk, so each test starts again
            // from TestEnv.Reset.
            TestEnv.Reset();
        }

        [Fact]
        public void SaveThenLoadRestoresAChangedSettingAndTheTableRows()
        {
            string file = Path.Combine(Path.GetTempPath(), "xf074-Settings_test.config");
            // The file is deleted first, so the File.Exists wait further down can only pass once
            // the Save button has written it.
            File.Delete(file);
            Set_Cnt.Default.Ana_Repeat = 44;
            Set_Cnt.Default.Save();
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                // ShowDialog blocks, so it is posted to the UI loop and WaitForm picks up the
                // modal table once it is shown.
                UiRunner.Post(() => form.f_diff.ShowDialog());
                var diff = await UiRunner.WaitForm<Form_diff>();
                ((System.Data.DataTable)UiRunner.Find<DataGridView>(diff, "Cond_Grid").DataSource).Rows.Add("AUTO", "1", "0.05", "WIDE", "FINE", "25", "0.9");
                UiRunner.Find<Button>(diff, "OK_Button").PerformClick();
                await SaveOrLoad(form, "Save_Button", file);
                await UiRunner.Until(() => File.Exists(file) && new FileInfo(file).Length > 0);

                // Changing Ana_Repeat to 55 and resetting the table leave the loaded file as the
                // only source of 44 and of the single row.
                Set_Cnt.Default.Ana_Repeat = 55;
                Set_Cnt.Default.Save();
                form.f_diff.dataGridView_Reset();
                // A missing name is offered first, so the Load dialog's refusal message is checked
                // before the real file is chosen.
                await SaveOrLoad(form, "Load_Button", file, ui, Path.Combine(Path.GetTempPath(), "xf074-no-such-file.config"));
                // The UI run waits for MsgChange, which the load shows, before it ends.
                await UiRunner.Until(() => ui.Messages.Contains(Resources.MsgChange));
            });
            // as after the restart
            Set_Cnt.Default.Reload();
            // Reload reads the stored settings again, so 44 shows the load wrote the file's value,
            // not the 55 saved before it.
            Assert.Equal(44, Set_Cnt.Default.Ana_Repeat);
            // A new Form_diff reads the stored table, so one row means the loaded file replaced
            // the reset table.
            var reread = new Form_diff();
            Assert.Equal(1, reread.RetRowNum());
            Assert.True(reread.ReadCondition(null, 0, true));
            // ReadCondition on row 0 brings back the WIDE area of the saved row, which is stored
            // as Ana_Area 2.
            Assert.Equal(2, Set_Cnt.Default.Ana_Area);
        }

        [Fact]
        public void SaveWithoutAMultiConditionTableWritesTheSettingsAlone()
        {
            string file = Path.Combine(Path.GetTempPath(), "xf074-Settings_alone.config");
            File.Delete(file);
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                await SaveOrLoad(form, "Save_Button", file);
                // Waiting for the closing tag keeps the check from reading a partly written file.
                await UiRunner.Until(() => File.Exists(file) && File.ReadAllText(file).Contains("</configuration>"));
                Assert.Contains("<xf074Appli.Properties.Set_Cnt>", File.ReadAllText(file));
            });
        }

        /// <summary>Chooses the file in the Save or Load dialog; first, when given, a name that no
        /// file has, which the dialog refuses with a message and stays open.</summary>
        private static async Task SaveOrLoad(Form_main form, string button, string file, UiRunner ui = null, string missing = null)
        {
            // Form_set is modal, so the menu click is posted and WaitForm returns the dialog while
            // its modal loop runs.
            UiRunner.Post(() => UiRunner.Field<ToolStripMenuItem>(form, "SettingsToolStripMenuItem").PerformClick());
            var set = await UiRunner.WaitForm<Form_set>();
            // Index 2 is the File tab, which holds the Save and Load buttons.
            UiRunner.Find<TabControl>(set, "Set_Tab").SelectedIndex = 2;
            UiRunner.Post(() => UiRunner.Find<Button>(set, button).PerformClick());
            if (missing != null)
            {
                File.Delete(missing);
                // The message count is taken before choosing, so ui.Messages[shown] is exactly the
                // message the refusal adds.
                int shown = ui.Messages.Count;
                await UiRunner.ChooseFile(missing);
                await UiRunner.Until(() => ui.Messages.Count > shown);
                Assert.Contains(Path.GetFileName(missing), ui.Messages[shown]);
            }
            await UiRunner.ChooseFile(file);
            // After the short delay, a dialog that is still visible is closed, so the next test
            // step does not wait behind a modal form.
            await Task.Delay(300);
            if (set.Visible) set.Close();
            await UiRunner.Until(() => !set.Visible);
        }
    }
}
