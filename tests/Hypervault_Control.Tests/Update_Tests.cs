/*
 * Checks that Update FSWX sends both channels' frequency, reference level and bandwidth, switches
 * the outputs off and starts one acquisition. It also checks that a refused box leaves the button
 * ready for another try.
 */
using System.Windows.Forms;
using Xunit;

namespace Hypervault_Control.Tests
{
    public class Update_Tests
    {
        [Fact]
        public void Update_Sends_The_Boxes_To_The_FSWX()
        {
            using (Window window = new Window())
            {
                window.Connect();
                int acquisitions = window.FSWX.Acquisitions;
                // Output 1 is switched on first, so the all-zero expectation shows the update
                // turned it off.
                window.FSWX.Output_On[1] = 1;
                window.Type("Channel1_CF", "2.5");
                window.Type("Channel2_CF", "900");
                ((ComboBox)window.Find("Channel2_CF_Multiplier")).SelectedIndex = 1;
                window.Type("Channel1_RefLevel", "-20");
                window.Type("Channel2_RefLevel", "5");
                ((ComboBox)window.Find("Channel1_BW")).SelectedIndex = 0;
                window.Press("Update_Button");
                Window.Wait_For(() => window.FSWX.Acquisitions > acquisitions);

                Assert.Empty(window.Messages);
                // 2.5 with the default unit gives 2500000000; 900 with multiplier index 1 gives
                // 900000000, so index 1 is MHz.
                Assert.Equal(new double[] { 0, 2500000000, 900000000 }, window.FSWX.Center_Frequency);
                Assert.Equal(new double[] { 0, -20, 5 }, window.FSWX.Ref_Level);
                // Index 0 of a bandwidth box is 2 GHz; channel 2 keeps the 4 GHz the window shows
                // after connecting.
                Assert.Equal(new double[] { 0, 2000000000, 4000000000 }, window.FSWX.IQ_Bandwidth);
                Assert.Equal(new double[] { 0, 0, 0 }, window.FSWX.Output_On);
                Assert.Equal("Arm", window.Find("StartStop_Button").Text);
                Assert.Equal("Update FSWX", window.Find("Update_Button").Text);
            }
        }

        [Fact]
        public void Update_Works_Again_After_An_Invalid_Box()
        {
            using (Window window = new Window())
            {
                window.Connect();
                window.Type("Channel1_CF", "");
                window.Press("Update_Button");

                Assert.Equal(new[] { "Channel 1 Center Frequency is invalid" }, window.Messages);
                Assert.True(window.Find("Update_Button").Enabled);
                Assert.Equal("Update FSWX", window.Find("Update_Button").Text);

                window.Type("Channel1_CF", "3");
                window.Press("Update_Button");
                // 3 with the unit left unchanged gives 3000000000. Wait_For returns after about 5
                // seconds even if the value never arrives, and the next assert then fails.
                Window.Wait_For(() => window.FSWX.Center_Frequency[1] == 3000000000);
                Assert.Equal(3000000000, window.FSWX.Center_Frequency[1]);
            }
        }
    }
}
