/*
 * A developer dialog built in code. It shows TFType from the user settings and the Debug and
 * Check_2611 flags of f_main.subset, and loads reference CSVs into the refshort or refmux array of
 * f_main.xmlf.back, saving back.xml at once. OK writes the three values back and reruns
 * Form_main_Init.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using xf074Appli.Properties;

namespace xf074Appli
{
    /// <summary>
    /// 開発者画面：TFType、デバッグ出力、RM2611メニュー、基準値(refshort/refmux)の読み込み
    /// </summary>
    public class Form_developer : Form
    {
        private Form_main f_main;
        /// <summary>
        /// Minimum stays at the default 0, so a saved TFType outside 0 to 99 makes the Value
        /// assignment in the constructor throw.
        /// </summary>
        private NumericUpDown TFType_Num = new NumericUpDown { Location = new Point(160, 12), Maximum = 99 };
        private CheckBox Debug_Chk = new CheckBox { Text = "Debug CSV", Location = new Point(12, 44), AutoSize = true };
        private CheckBox Check2611_Chk = new CheckBox { Text = "RM2611 check menu", Location = new Point(12, 72), AutoSize = true };

        public Form_developer(Form_main form)
        {
            f_main = form;
            Text = "Developer";
            ClientSize = new Size(320, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            TFType_Num.Value = Settings.Default.TFType;
            Debug_Chk.Checked = f_main.subset.Debug;
            Check2611_Chk.Checked = f_main.subset.Check_2611;
            Button short_btn = new Button { Text = "Load refshort...", Location = new Point(12, 104), Size = new Size(140, 28) };
            Button mux_btn = new Button { Text = "Load refmux...", Location = new Point(164, 104), Size = new Size(140, 28) };
            Button ok_btn = new Button { Text = "OK", Location = new Point(214, 150), Size = new Size(90, 28), DialogResult = DialogResult.OK };
            // The lambdas read f_main.xmlf.back at click time, so they use the arrays of whatever
            // BackData Read_back last loaded.
            short_btn.Click += (s, e) => LoadReference(f_main.xmlf.back.refshort);
            mux_btn.Click += (s, e) => LoadReference(f_main.xmlf.back.refmux);
            ok_btn.Click += OK_Click;
            Controls.AddRange(new Control[] { new Label { Text = "TFType", Location = new Point(12, 14), AutoSize = true },
                TFType_Num, Debug_Chk, Check2611_Chk, short_btn, mux_btn, ok_btn });
            AcceptButton = ok_btn;
        }

        // 基準値CSV(10行x25列)を読み込み、xmlに保存
        private void LoadReference(double[] reference)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "CSV|*.csv" })
            {
                // && skips the reader when the dialog is cancelled, and back.xml is rewritten only
                // when the reader returns true.
                if (dlg.ShowDialog() == DialogResult.OK && f_main.text.ForRefValReadCsv(ref reference, dlg.FileName))
                {
                    f_main.xmlf.Write_back();
                }
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            Settings.Default.TFType = (int)TFType_Num.Value;
            // Saved before Form_main_Init runs; when shown modally, the dialog then closes through
            // the button's DialogResult.
            Settings.Default.Save();
            f_main.subset.Debug = Debug_Chk.Checked;
            f_main.subset.Check_2611 = Check2611_Chk.Checked;
            f_main.Form_main_Init();
        }
    }
}
