using System.Windows.Forms;

namespace xf074Appli
{
    public partial class Form_progress : Form
    {
        public string Label { set { } }
        public int Value { set { } }
        public bool Cancel { get { return false; } }
    }
}
