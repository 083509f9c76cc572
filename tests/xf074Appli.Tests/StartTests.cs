using System.Windows.Forms;
using Xunit;

namespace xf074Appli.Tests
{
    public class StartTests
    {
        [Fact]
        public void WithoutKeyTheRefusalShowsAndTheWindowClosesAtLoad()
        {
            UiRunner.Run(async ui =>
            {
                var form = new Form_main();
                Assert.Equal(2, form.usbkey_id);
                Assert.Contains(Properties.Resources.MsgHaspInfoErr, ui.Messages);
                bool closed = false;
                form.FormClosed += (s, e) => closed = true;
                form.Show();
                await UiRunner.Until(() => closed);
            });
        }
    }
}
