/*
 * Shows one of two fixed-size help layouts chosen by the constructor flag: true shows two pictures
 * and the air label, false shows one picture and the film label. The culture is set on the thread
 * before the designer code applies localized resources, then the label and button fonts are
 * replaced, and the branch sizes the form and moves the OK button to fit the chosen layout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Globalization;
using CommonTools;
using xf074Appli.Properties;


namespace xf074Appli
{
    public partial class Form_mainte : Form
    {
        public Form_mainte(bool air)
        {
            // デザイナでのフォント指定の影響を排除するため、コンストラクタの先頭でCultureInfoを強制指定する
            CultureInfo language = CultureInfo.GetCultureInfo(Settings.Default.Language);
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = language;

            InitializeComponent();
            SetFont_mainte();

            // This runs after InitializeComponent, so these sizes, images and positions override
            // the values the resources set.
            if (air)
            {
                Size = new Size(774, 380);
                blower_pict.Image = Resources.air_blower;
                duster_pict.Image = Resources.air_duster;
                duster_pict.Visible = true;
                Film_Lbl.Visible = false;
                Air_Lbl.Visible = true;
                OK_button.Location = new Point(646, 7);
            }
            else
            {
                Size = new Size(519, 380);
                blower_pict.Image = Resources.film_mainte;
                duster_pict.Visible = false;
                Air_Lbl.Visible = false;
                Film_Lbl.Visible = true;
                OK_button.Location = new Point(387, 282);
            }
        }

        void SetFont_mainte()
        {
            Air_Lbl.Font = Film_Lbl.Font = OK_button.Font = CommonTools.Tools.IsFontLanguage(10);
        }

        private void OK_button_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
