/*
 * Checks the main window's start-up and Start button when no hardware key is present, and the
 * controls of the window that TestEnv.ShowMain brings up. Without the key, the constructor shows
 * MsgHaspInfoErr and the window closes during load. Start checks the key again and closes the
 * window.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace xf074Appli.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            TestEnv.Reset();
        }

        [Fact]
        public void WithoutKeyTheRefusalShowsAndTheWindowClosesAtLoad()
        {
            UiRunner.Run(async ui =>
            {
                var form = new Form_main();
                // The constructor alone, before Show, sets usbkey_id to 2 and shows exactly one
                // message, the key message.
                Assert.Equal(2, form.usbkey_id);
                Assert.Equal(new[] { Properties.Resources.MsgHaspInfoErr }, ui.Messages);
                bool closed = false;
                form.FormClosed += (s, e) => closed = true;
                // The window closes while loading, so the test waits for FormClosed rather than
                // checking right after Show.
                form.Show();
                await UiRunner.Until(() => closed);
            });
        }

        [Fact]
        public void StartAsksTheKeyAgainAndWithoutItClosesTheWindowInsteadOfMeasuring()
        {
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                bool closed = false;
                form.FormClosed += (s, e) => closed = true;
                // Clearing the messages keeps only those that the Start click produces.
                ui.Messages.Clear();
                form.Start_Button.PerformClick();
                await UiRunner.Until(() => closed);
                // The key message is the only one, and usbkey_id is 2 again.
                Assert.Equal(new[] { Properties.Resources.MsgHaspInfoErr }, ui.Messages);
                Assert.Equal(2, form.usbkey_id);
            });
        }

        [Fact]
        public void BehindTheCheckTheMainWindowShowsItsMenuButtonsAndSettingsPanel()
        {
            UiRunner.Run(async ui =>
            {
                var form = await TestEnv.ShowMain(ui);
                Assert.True(form.Visible);
                // The start-up messages include MsgConnErr.
                Assert.Contains(Properties.Resources.MsgConnErr, ui.Messages);
                var menu = form.Controls.OfType<MenuStrip>().Single();
                Assert.Equal(new[] { "File", "Setup", "Check", "Language", "Help" },
                    menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                Assert.Equal("Start", form.Start_Button.Text);
                Assert.True(form.Start_Button.Enabled);
                // Stop, Recalculate and the saves wait for a run
                Assert.False(form.Stop_Button.Enabled || form.Restart_Button.Enabled || UiRunner.Field<ToolStripMenuItem>(form, "Meas_ToolStripMenuItem").Enabled);
                Assert.True(form.Settings.Visible);
                // Find with true searches the Settings panel's nested controls; Vol_Combo shows
                // 2.7000E-06 after TestEnv.Reset.
                Assert.Equal("2.7000E-06", form.Settings.Controls.Find("Vol_Combo", true).Single().Text);
            });
        }
    }
}
