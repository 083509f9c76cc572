using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace xf074Appli.Tests
{
    /// <summary>
    /// Puts the program's files where it looks for them (beside the running executable, which is
    /// the test host here) and starts each test from the default settings.
    /// </summary>
    public static class TestEnv
    {
        public static string ExeDir
        {
            get { return System.AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static void Reset()
        {
            // The program's default output folder and its file dialogs' start folder.
            Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory));
            File.Copy(Path.Combine(ExeDir, "back.xml"), Path.Combine(Application.StartupPath, "back.xml"), true);
            File.Delete(Path.Combine(Application.StartupPath, "Languages", "lang.txt"));
            File.Delete(Application.UserAppDataPath + "/cont_settings.xml");
            // Under Mono, Reset() leaves the stored values when no setting has been read yet in the
            // process, so one of each is read first.
            var language = Properties.Settings.Default.Language;
            var repeat = Properties.Set_Cnt.Default.Ana_Repeat;
            Properties.Settings.Default.Reset();
            Properties.Set_Cnt.Default.Reset();
        }

        /// <summary>Constructs the main window as Program.Main does, then begins behind the licence check.</summary>
        public static async Task<Form_main> ShowMain(UiRunner ui, int usbkey_id = 0)
        {
            var form = new Form_main();
            form.usbkey_id = usbkey_id;
            form.Show();
            await Task.Delay(300);
            return form;
        }
    }
}
