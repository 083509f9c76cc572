using System.Windows.Forms;

namespace xf074Appli
{
    public partial class Form_diff : Form
    {
        public int RetRowNum()
        {
            return 0;
        }

        public bool ReadCondition(Form_main form, int row, bool apply)
        {
            return true;
        }

        public void dataGridView_Reset()
        {
        }
    }
}
