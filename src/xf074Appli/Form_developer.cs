using System.Windows.Forms;

namespace xf074Appli
{
    public partial class Form_developer : Form
    {
        public Form_developer(Form_main form)
        {
        }
    }
}
