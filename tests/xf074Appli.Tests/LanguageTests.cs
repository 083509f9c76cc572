using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using xf074Appli.Properties;
using Xunit;

namespace xf074Appli.Tests
{
    /// <summary>The Language menu saves the choice and restarts; the restarted program speaks it.</summary>
    public class LanguageTests
    {
        public LanguageTests()
        {
            TestEnv.Reset();
            // Under Mono, Settings.Reset() as the first use of the settings in a process leaves the
            // stored values, so the start in English is made sure of here (past the first start, so
            // Languages/lang.txt beside the test host plays no part).
            Settings.Default.Language = "en-US";
            Settings.Default.IsUpgrade = true;
            Settings.Default.Save();
        }

        /// <summary>Constructs and shows the main window behind the licence check, as TestEnv.ShowMain
        /// does but not in an async method: the culture the constructor sets then stays with the
        /// calling body, as it stays on the program's main thread (an async method's changes to the
        /// culture do not reach its caller).</summary>
        private static Form_main StartMain()
        {
            var form = new Form_main();
            form.usbkey_id = 0;
            form.Show();
            return form;
        }

        private static string Localized(string name, string lang)
        {
            return Resources.ResourceManager.GetString(name, CultureInfo.GetCultureInfo(lang));
        }

        [Fact]
        public void ChoosingJapaneseChineseOrKoreanSavesItAndTheRestartedMainWindowIsInThatLanguage()
        {
            var cases = new[]
            {
                new { Item = "JA_ToolStripMenuItem", Lang = "ja-JP", Menu = new[] { "ファイル", "設定", "チェック", "言語", "ヘルプ" }, Start = "開始", Stop = "停止", Thickness = "合材層厚さ [μm]", Title = "電極抵抗測定システム" },
                new { Item = "ZH_ToolStripMenuItem", Lang = "zh-CN", Menu = new[] { "文件", "设置", "检查", "语言", "帮助" }, Start = "开始", Stop = "停止", Thickness = "合剂层厚度 [μm]", Title = "电极电阻测量系统" },
                new { Item = "KO_ToolStripMenuItem", Lang = "ko-KR", Menu = new[] { "파일", "설정", "점검", "언어", "도움말" }, Start = "시작", Stop = "정지", Thickness = "합재층 두께 [μm]", Title = "전극 저항 측정 시스템" },
            };
            try
            {
                UiRunner.Run(async ui =>
                {
                    string previous = "en-US";
                    var form = StartMain();
                    await Task.Delay(300);
                    Assert.Equal("File", form.Controls.OfType<MenuStrip>().Single().Items[0].Text);
                    foreach (var c in cases)
                    {
                        // ChangeLanguage saves the choice, shows the notice and calls
                        // Program.RestartApplication, whose Application.Exit asks every form to close
                        // (CloseReason.ApplicationExitCall) and then posts the quit that ends the UI
                        // thread's message loop. Cancelling that close makes Exit return before the
                        // quit, so the loop and its synchronization context stay as they are, and the
                        // test then starts the program as the restart would.
                        bool exitRequested = false;
                        form.FormClosing += (s, e) =>
                        {
                            if (e.CloseReason == CloseReason.ApplicationExitCall)
                            {
                                exitRequested = true;
                                e.Cancel = true;
                            }
                        };
                        ui.Messages.Clear();
                        UiRunner.Field<ToolStripMenuItem>(form, c.Item).PerformClick();
                        Assert.True(exitRequested, "the program exits to restart");
                        // The notice comes in the language being left.
                        Assert.Equal(new[] { Localized("MsgChange", previous) }, ui.Messages);
                        form.Close();
                        form.Dispose();

                        // The restarted program reads the saved choice.
                        Settings.Default.Reload();
                        Assert.Equal(c.Lang, Settings.Default.Language);
                        ui.Messages.Clear();
                        form = StartMain();
                        await Task.Delay(300);
                        var menu = form.Controls.OfType<MenuStrip>().Single();
                        Assert.Equal(c.Menu, menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                        Assert.Equal(c.Start, form.Start_Button.Text);
                        Assert.Equal(c.Stop, UiRunner.Field<Button>(form, "Stop_Button").Text);
                        Assert.Equal(c.Thickness, UiRunner.Find<Label>(form.Settings, "Comp_Lbl").Text);
                        Assert.Equal(c.Title, form.Text);
                        Assert.Equal(CheckState.Checked, UiRunner.Field<ToolStripMenuItem>(form, c.Item).CheckState);
                        // The program's own messages come from the satellite resources too.
                        string notConnected = Localized("MsgConnErr", c.Lang);
                        Assert.NotEqual(Localized("MsgConnErr", "en-US"), notConnected);
                        Assert.Contains(notConnected, ui.Messages);
                        previous = c.Lang;
                    }
                });
            }
            finally
            {
                Settings.Default.Language = "en-US";
                Settings.Default.Save();
            }
        }
    }
}
