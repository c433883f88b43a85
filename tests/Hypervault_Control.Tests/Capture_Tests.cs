using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Hypervault_Control.Tests
{
    public class Capture_Tests
    {
        /* connected and armed, with the named capture files typed in */
        static Window Armed(Window window, String file1, String file2)
        {
            window.Connect();
            window.Press("StartStop_Button");
            window.Type("Channel1_Filename", file1);
            window.Type("Channel2_Filename", file2);
            window.Messages.Clear();
            return window;
        }

        [Fact]
        public void Arm_Warns_Of_An_Unplugged_Cable_And_Turns_The_Outputs_On()
        {
            using (Window window = new Window())
            {
                // Index 2 is output 2; index 0 is never used.
                window.FSWX.Cable_Plugged[2] = false;
                window.Connect();
                window.Messages.Clear();
                window.Press("StartStop_Button");

                Assert.Equal(new[] { "FSWX Digital IO 2 Cable Not Conneced!" }, window.Messages);
                // Output 2 is still switched on, so the warning doesn't stop the arm.
                Assert.Equal(new double[] { 0, 1, 1 }, window.FSWX.Output_On);
                Assert.Equal("Start", window.Find("StartStop_Button").Text);
            }
        }

        [Fact]
        public void Start_Makes_A_Capture_File_Per_Channel()
        {
            using (Window window = Armed(new Window(), "one.iqw", "two.iqw"))
            {
                int acquisitions = window.FSWX.Acquisitions;
                window.Press("StartStop_Button");
                Window.Wait_For(() => window.FSWX.Acquisitions > acquisitions);

                Assert.Empty(window.Messages);
                Assert.True(File.Exists(Path.Combine(window.Hypervault.Folder, "one.iqw")));
                Assert.True(File.Exists(Path.Combine(window.Hypervault.Folder, "two.iqw")));
                Assert.True(window.Hypervault.Capture_Enabled);
                // One Start gives exactly one INIT:IMM.
                Assert.Equal(acquisitions + 1, window.FSWX.Acquisitions);
                Assert.Equal("Stop", window.Find("StartStop_Button").Text);
            }
        }

        [Fact]
        public void Start_Refuses_A_Bad_Or_Existing_File_Name()
        {
            using (Window window = Armed(new Window(), "", "two.iqw"))
            {
                // Presses in turn: an empty name and a name with a path are refused; then an
                // existing one.iqw is refused for channel 1; then, with three.iqw, channel 1
                // passes and the existing two.iqw is refused for channel 2.
                window.Press("StartStop_Button");
                window.Type("Channel1_Filename", "a/b.iqw");
                window.Press("StartStop_Button");
                File.WriteAllText(Path.Combine(window.Hypervault.Folder, "one.iqw"), "");
                window.Type("Channel1_Filename", "one.iqw");
                window.Press("StartStop_Button");
                File.WriteAllText(Path.Combine(window.Hypervault.Folder, "two.iqw"), "");
                window.Type("Channel1_Filename", "three.iqw");
                window.Press("StartStop_Button");

                Assert.Equal(new[] { "Channel 1 filename is invalid", "Channel 1 filename is invalid", "Channel 1 File Already Exists", "Channel 2 File Already Exists" }, window.Messages);
                // three.iqw holding a header shows that channel 1's capture was stopped again when
                // channel 2 was refused.
                Assert.Contains("{STREAMORDER:1,0}", File.ReadAllText(Path.Combine(window.Hypervault.Folder, "three.iqw")));
                Assert.False(window.Hypervault.Capture_Enabled);
                Assert.Equal("Start", window.Find("StartStop_Button").Text);
            }
        }

        [Fact]
        public void Stop_Writes_The_IQW_Header_Of_Each_Channel()
        {
            using (Window window = new Window())
            {
                window.FSWX.RF_On[1] = 1;
                window.FSWX.Center_Frequency[1] = 2400000000;
                window.FSWX.Ref_Level[1] = -10;
                Armed(window, "one.iqw", "two.iqw");
                ((ComboBox)window.Find("Channel2_BW")).SelectedIndex = 0;
                window.Press("StartStop_Button");
                window.Press("StartStop_Button");

                Assert.Empty(window.Messages);
                String header = "{COPYRIGHT:2020 Rohde&Schwarz IQW}{FWVERSION:2021}{DATE:2025-04-11;14:45:04}{TYPE:RAW16BE}{COMPONENTS:IQ}";
                Assert.Equal(header + "{CLOCK:5000000000}{RESOLUTION:16}{FREQUENCY:2400000000}{REFLEVEL:-10}{STREAMCOUNT:2}{STREAMORDER:1,0}",
                             File.ReadAllText(Path.Combine(window.Hypervault.Folder, "one.iqw")));
                Assert.Equal(header + "{CLOCK:2500000000}{RESOLUTION:16}{FREQUENCY:8000000000}{REFLEVEL:0}{STREAMCOUNT:1}{STREAMORDER:3}",
                             File.ReadAllText(Path.Combine(window.Hypervault.Folder, "two.iqw")));
                Assert.False(window.Hypervault.Capture_Enabled);
                Assert.Equal("Start", window.Find("StartStop_Button").Text);
            }
        }
    }
}
