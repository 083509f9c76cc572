using Xunit;

namespace xf074Appli.Tests
{
    /// <summary>The instrument jobs (J6, J7 mode 1, J8, J16-J19, J30, J39-J41) against its stand-in.</summary>
    public class InstrumentTests
    {
        public InstrumentTests()
        {
            TestEnv.Reset();
        }

        [Fact]
        public void AtLoadThePortScanFindsTheInstrumentAndShowsItsSerialNumber()
        {
            using (var instrument = new InstrumentStandIn())
            {
                UiRunner.Run(async ui =>
                {
                    var form = await TestEnv.ShowMain(ui);
                    Assert.Equal("Connected S/N:000001", form.CommPort_Lbl.Text);
                    Assert.Equal(instrument.Ports + "/COM7", Properties.Settings.Default.SetCommUsbPort);
                    Assert.DoesNotContain(Properties.Resources.MsgConnErr, ui.Messages);
                });
            }
        }
    }
}
