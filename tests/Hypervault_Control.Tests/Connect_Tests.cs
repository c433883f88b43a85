using Xunit;

namespace Hypervault_Control.Tests
{
    public class Connect_Tests
    {
        [Fact]
        public void Connect_Sets_Up_The_FSWX_And_Shows_Its_Values()
        {
            using (Window window = new Window())
            {
                window.FSWX.RF_On[1] = 1;
                window.FSWX.Center_Frequency[1] = 2400000000;
                window.FSWX.Ref_Level[1] = -10;
                window.FSWX.RF_On[2] = 1;
                window.FSWX.Center_Frequency[2] = 900000000;
                window.Connect();

                Assert.Empty(window.Messages);
                Assert.Equal(1, window.Hypervault.Connections);
                Assert.Equal(1, window.FSWX.Connections);
                Assert.False(window.FSWX.Continuous);
                Assert.Equal(new double[] { 0, 1, 1 }, window.FSWX.RF_On);
                Assert.Equal(new double[] { 0, 2400000000, 900000000 }, window.FSWX.Center_Frequency);
                // 2400000000 shows as 2.4, and 900000000 as 900 with MHz as its unit.
                Assert.Equal("2.4", window.Find("Channel1_CF").Text);
                Assert.Equal("900", window.Find("Channel2_CF").Text);
                Assert.Equal("MHz", window.Find("Channel2_CF_Multiplier").Text);
                Assert.Equal("-10", window.Find("Channel1_RefLevel").Text);
                Assert.Equal("0", window.Find("Channel2_RefLevel").Text);
                Assert.Equal("4GHz", window.Find("Channel1_BW").Text);
                Assert.True(window.Find("StartStop_Button").Enabled);
                Assert.True(window.Find("Update_Button").Enabled);
                Assert.Equal("Connected", window.Find("Connect_Button").Text);
                Assert.False(window.Find("Connect_Button").Enabled);
                Assert.False(window.Find("FSWX_IP").Enabled);
                Assert.False(window.Find("HYPERVAULT_Port").Enabled);
            }
        }

        [Fact]
        public void Connect_Refuses_A_Bad_Address_And_A_Silent_Hypervault()
        {
            using (Window window = new Window())
            {
                window.Type("FSWX_IP", "127.0.0");
                window.Press("Connect_Button");
                Assert.Equal(new[] { "Invalid FSWX IP Address!" }, window.Messages);
                Assert.Equal(0, window.Hypervault.Connections);

                window.Connect(Window.Free_Port());
                Assert.Equal(new[] { "Invalid FSWX IP Address!", "Failed to connect to Hypervault!" }, window.Messages);
                Assert.Equal(0, window.FSWX.Connections);
                Assert.False(window.Find("StartStop_Button").Enabled);
                Assert.Equal("Connect", window.Find("Connect_Button").Text);
            }
        }
    }
}
