using System.Windows.Forms;

namespace xf074Appli
{
    public partial class Form_version : Form
    {
    }
}
