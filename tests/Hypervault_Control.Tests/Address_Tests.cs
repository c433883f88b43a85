/*
 * Checks that a new window fills its address boxes from the saved settings and that, by the time
 * it closes, only addresses and ports that pass its checks have been saved.
 */
using App_Settings;
using Xunit;

namespace Hypervault_Control.Tests
{
    public class Address_Tests
    {
        [Fact]
        public void Start_Shows_The_Saved_Addresses()
        {
            SettingsManager.Save(new AppSettings { FSWXIpAddress = "127.0.0.2", FSWXPort = "5025", HypervaultIpAddress = "127.0.0.3", HypervaultPort = "5026" });
            using (Window window = new Window())
            {
                Assert.Equal("127.0.0.2", window.Find("FSWX_IP").Text);
                Assert.Equal("5025", window.Find("FSWX_Port").Text);
                Assert.Equal("127.0.0.3", window.Find("HYPERVAULT_IP").Text);
                Assert.Equal("5026", window.Find("HYPERVAULT_Port").Text);
            }
        }

        [Fact]
        public void Only_A_Valid_Address_Or_Port_Is_Remembered()
        {
            // Saving defaults first makes the empty expectations below independent of earlier
            // tests.
            SettingsManager.Save(new AppSettings());
            using (Window window = new Window())
            {
                window.Type("FSWX_IP", "127.0.0.4");
                window.Type("HYPERVAULT_Port", "6000");
                window.Type("HYPERVAULT_IP", "127.0.0");
                window.Type("FSWX_Port", "50x");
                window.Type("FSWX_IP", "127.0.0");
            }
            AppSettings saved = SettingsManager.Load();
            Assert.Equal("127.0.0.4", saved.FSWXIpAddress);
            Assert.Equal("6000", saved.HypervaultPort);
            // 127.0.0 and 50x were never valid, so those fields keep their empty defaults.
            Assert.Equal("", saved.HypervaultIpAddress);
            Assert.Equal("", saved.FSWXPort);
        }
    }
}
