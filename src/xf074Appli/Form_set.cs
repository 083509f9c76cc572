using System.Windows.Forms;

namespace xf074Appli
{
    public partial class Form_set : Form
    {
        public bool close_cancelflg = false;

        public Form_set(Form_main form)
        {
        }

        public void MainSetControl()
        {
        }
    }
}
