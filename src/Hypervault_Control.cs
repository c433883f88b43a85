/*
 * Drives a Hypervault recorder and an FSWX analyzer from one form. Connect checks the addresses,
 * opens the Hypervault session, then sets up the FSWX in a new IQSA mode and copies its center
 * frequency, reference level and bandwidth back into the boxes. Update pushes the boxes back to
 * the FSWX and returns the system to Disarmed. The Start/Stop button steps through Disarmed, Armed
 * and Collecting. Arming switches on the FSWX IQHS outputs, starting sends per-channel
 * CAPTURE:START commands and enables capture, and stopping sends the CAPTURE:STOP commands built
 * while the state was Armed. Valid addresses and ports are saved to the settings as they are
 * typed.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App_Settings;
using HypervaultSystem;
using FSWXSA;

namespace Hypervault_Control
{
    public partial class Hypervault_Control : Form
    {
        /// <summary>
        /// Each flag is set only after its Connect step succeeds. FormClosing reads them to decide
        /// which devices to shut down, and Connect reads the Hypervault flag to disconnect the
        /// earlier session before making a new one.
        /// </summary>
        bool Hypervault_Connected = false;
        bool FSWX_Connected = false;

        /// <summary>
        /// Both objects are created in Connect_Button_Click. When a Connect press ends, StartStop
        /// is enabled only if both devices connected, and Update only if the FSWX connected, so the
        /// click handlers can use these objects.
        /// </summary>
        private Hypervault_System Hypervault;
        private FSWX_SA FSWXSA;

        /// <summary>
        /// Loaded once when the form is first shown, then changed and saved by the four TextChanged
        /// handlers.
        /// </summary>
        AppSettings settings;

        /// <summary>
        /// Set true when state becomes Collecting and false when it goes back to Armed, so it
        /// matches state == Collecting.
        /// </summary>
        bool COLLECTING = false;
        /// <summary>
        /// Arm moves Disarmed to Armed, Start moves Armed to Collecting, and Stop moves Collecting
        /// back to Armed. Update sends the state back to Disarmed from either state that is not
        /// Collecting.
        /// </summary>
        enum SystemState { Disarmed, Armed, Collecting };
        SystemState state = SystemState.Disarmed;

        /// <summary>
        /// Built on the press made in the Armed state and kept, so the Stop press and the channel 2
        /// rollback send a STOP with the same port and filename as the START that came before it.
        /// </summary>
        String START_CAP1, START_CAP2;
        String STOP_CAP1, STOP_CAP2;

        /// <summary>
        /// Stream order text placed in the STOP header: "1" or "1,0" for channel 1, "3" or "3,2"
        /// for channel 2.
        /// </summary>
        String STREAM1, STREAM2;

        /// <summary>
        /// Hypervault capture port for each channel, chosen from the bandwidth box on the Start
        /// press.
        /// </summary>
        int PORT1, PORT2;

        /// <summary>
        /// RefLevel is filled by Connect and Update. StreamCount is 1 or 2 and goes into the STOP
        /// header.
        /// </summary>
        int RefLevel1, RefLevel2;
        int StreamCount1, StreamCount2;

        /// <summary>
        /// CLOCK is Int64 because 5000000000 exceeds Int32. It holds the header clock after a Start
        /// press, but Connect uses it for the IQ bandwidth. CF is in Hz, except during Connect's
        /// display step, where it is briefly in MHz.
        /// </summary>
        Int64 CLOCK1, CLOCK2;
        float CF1, CF2;

        public Hypervault_Control()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The action buttons stay disabled until a Connect press enables them.
        /// </summary>
        private void Hypervault_Control_Shown(object sender, EventArgs e)
        {
            /* Disable the buttons until there is a connection */
            Update_Button.Enabled = false;
            StartStop_Button.Enabled = false;
            /* Load the settings */
            this.settings = App_Settings.SettingsManager.Load();
            this.FSWX_IP.Text = this.settings.FSWXIpAddress;
            this.FSWX_Port.Text = this.settings.FSWXPort;
            this.HYPERVAULT_IP.Text = this.settings.HypervaultIpAddress;
            this.HYPERVAULT_Port.Text = this.settings.HypervaultPort;
        }

        /// <summary>
        /// Only a device whose flag is set is touched. On the FSWX, both IQHS output states are
        /// switched off before the disconnect.
        /// </summary>
        private void Hypervault_Control_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(this.Hypervault_Connected)
            {
                Hypervault.Disconnect();
            }
            if(this.FSWX_Connected)
            {
                this.FSWXSA.SendSCPIcommand(String.Format("OUTP1:IQHS:STATe OFF\n"));
                this.FSWXSA.SendSCPIcommand(String.Format("OUTP2:IQHS:STATe OFF\n"));
                this.FSWXSA.Disconnect();
            }
        }

        /// <summary>
        /// Rejects any name that holds a character from Path.GetInvalidFileNameChars. For example,
        /// "run_01" passes and "a/b" fails. An empty name passes here, so callers test for ""
        /// separately.
        /// </summary>
        public static bool ValidateFileName(String fileName)
        {
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();

            foreach (char c in invalidFileNameChars)
            {
                if (fileName.Contains(c))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Uses only the success result. Callers that need the number parse the text again.
        /// </summary>
        bool ValidateInt(String StringVal)
        {
            int Val;
            return Int32.TryParse(StringVal, out Val);
        }

        /// <summary>
        /// float.TryParse uses the current culture, so which decimal separator "8.0" needs depends
        /// on the machine's culture settings.
        /// </summary>
        bool ValidateFloat(String StringVal)
        {
            float Val;
            return float.TryParse(StringVal, out Val);
        }

        bool CheckIPValid(String strIP)
        {

            char delimiter = '.';
            String[] substrings = strIP.Split(delimiter);

            if (substrings.Length != 4)
                return false;

            int max = 255;

            foreach (String s in substrings)
            {
                // A part longer than three characters is rejected before parsing, so "0001" fails
                // even though it parses to 1.
                if (s.Length > 3)
                    return false;

                int octet;
                if (!int.TryParse(s, out octet) || octet < 0 || octet > max)
                    return false;
            }

            return true;
        }

        /* 
         * Three states:
         *  When State is DISARMED, then press will "Arm" System:
         *      - will check the digital IO cables and enable Capture_Files generation on FSWX for the enabled channels
         *      - will set State to ARMED and change "Arm" to "Start"
         *  When State is ARMED, then press will "Start" capture:
         *      - will send start capture commands to hypervault and enable capture
         *      - will change State to "COLLECTING" and change "Start" to "STOP"
         *  
         *  When State is COLLECTING, then pressing STOP:
         *      - Will send STOP commands to Hypervault and disable collection
         *      - will change STATE to ARMED and change "STOP" to "Start"
         */
        private void StartStop_Button_Click(object sender, EventArgs e)
        {
            // Holds the numeric reply code from Hypervault on a CAPTURE:START.
            int Message;
            String Response = "";

            // Arming. The cable queries only warn, and arming goes on whatever they return.
            if (this.state == SystemState.Disarmed)
            {
                this.StartStop_Button.Text = "Arming";
                // Repaints so the "Arming" text shows before the blocking instrument calls and the
                // sleep.
                this.Refresh();

                /* check digital io cable connection */
                /* capture port 1 */
                this.FSWXSA.SendSCPIcommand("OUTPut1:IQHS:CQSFp?\n", out Response, 5, 20);
                Console.WriteLine(String.Format("OUTPut1:IQHS:CQSFp? returned: {0}\n", Response));
                // A reply counts as connected only if its first character is '1'. An empty reply
                // counts as not connected.
                if ((Response.Length <= 0) || (Response[0] != '1'))
                {
                    MessageBox.Show("FSWX Digital IO 1 Cable Not Conneced!", "WARNING!", MessageBoxButtons.OK);
                }

                /* capture port 2 */
                this.FSWXSA.SendSCPIcommand("OUTPut2:IQHS:CQSFp?\n", out Response, 5, 20);
                Console.WriteLine(String.Format("OUTPut2:IQHS:CQSFp? returned: {0}\n", Response));
                if ((Response.Length <= 0) || (Response[0] != '1'))
                {
                    MessageBox.Show("FSWX Digital IO 2 Cable Not Conneced!", "WARNING!", MessageBoxButtons.OK);
                }

                /* generate capure_files */
                /* enable respective channels */
                if (this.Channel1_Enable.Checked)
                {
                    // Only checked channels are switched on. Connect and Update switch both
                    // outputs off, so an unchecked channel stays off.
                    this.FSWXSA.SendSCPIcommand(String.Format("OUTP1:IQHS:STATe ON\n"));
                }
                if (this.Channel2_Enable.Checked)
                {
                    this.FSWXSA.SendSCPIcommand(String.Format("OUTP2:IQHS:STATe ON\n"));
                }

                // Blocks the UI thread for 10 seconds before the state becomes Armed and the
                // button reads "Start".
                Thread.Sleep(10000);
                this.state = SystemState.Armed;
                this.StartStop_Button.Text = "Start";
            }
            else if (this.state == SystemState.Armed)
            {
                /* confirm ports to collect on, check filename validity */
                if (this.Channel1_Enable.Checked)
                {
                    // The first bad field stops the press with a message. Nothing has been sent to
                    // Hypervault yet, so the state stays Armed and a corrected press can retry.
                    if ((this.Channel1_Filename.Text == "") || (!ValidateFileName(this.Channel1_Filename.Text)))
                    {
                        MessageBox.Show("Channel 1 filename is invalid", "Error!", MessageBoxButtons.OK);
                        return;
                    }

                    if (!ValidateFloat(this.Channel1_CF.Text))
                    {
                        MessageBox.Show("Channel 1 Center Frequency is invalid", "Error!", MessageBoxButtons.OK);
                        return;
                    }

                    if (!ValidateInt(this.Channel1_RefLevel.Text))
                    {
                        MessageBox.Show("Channel 1 Ref Level is invlalid", "Error!", MessageBoxButtons.OK);
                        return;
                    }

                    // "<=2GHz" gives port 2, a 2500000000 clock and one stream. Any other text,
                    // including "4GHz" or typed text, gives port 3, a 5000000000 clock and two
                    // streams.
                    if (this.Channel1_BW.Text == "<=2GHz")
                    {
                        this.PORT1 = 2;
                        this.CLOCK1 = 2500000000;
                        this.STREAM1 = "1";
                        this.StreamCount1 = 1;
                    }
                    else
                    {
                        this.PORT1 = 3;
                        this.CLOCK1 = 5000000000;
                        this.STREAM1 = "1,0";
                        this.StreamCount1 = 2;
                    }

                    // The text was validated above. GHz multiplies by 1e9 and anything else by
                    // 1e6, so "8.0" GHz becomes 8e9 and "500" MHz becomes 5e8.
                    float.TryParse(Channel1_CF.Text, out CF1);
                    if (Channel1_CF_Multiplier.Text == "GHz")
                    {
                        this.CF1 = this.CF1 * 1000000000;
                    }
                    else
                    {
                        this.CF1 = this.CF1 * 1000000;
                    }

                    // Doubled braces print as literal braces. For port 3 and file "run1", this
                    // gives CAPTURE:START {"portinfo": {"port": 3}, "fileinfo": {"filename":
                    // "run1"}}.
                    START_CAP1 = String.Format("CAPTURE:START {{\"portinfo\": {{\"port\": {0}}}, \"fileinfo\": {{\"filename\": \"{1}\"}}}}\n",
                                        PORT1,
                                        this.Channel1_Filename.Text);
                    // The "0" custom format prints the clock and frequency as whole numbers with
                    // no exponent, for example CLOCK:5000000000 and FREQUENCY:8000000000. REFLEVEL
                    // takes the box text unchanged. The string is only stored now and sent on
                    // Stop.
                    STOP_CAP1 = String.Format("CAPTURE:STOP {{\"portinfo\": {{\"port\": {0}}}, \"fileinfo\": {{\"filename\": \"{1}\"}}, \"headerinfo\": {{\"header\": \"{{COPYRIGHT:2020 Rohde&Schwarz IQW}}{{FWVERSION:2021}}{{DATE:2025-04-11;14:45:04}}{{TYPE:RAW16BE}}{{COMPONENTS:IQ}}{{CLOCK:{2:0}}}{{RESOLUTION:16}}{{FREQUENCY:{3:0}}}{{REFLEVEL:{4}}}{{STREAMCOUNT:{5}}}{{STREAMORDER:{6}}}\"}}}}\n",
                                    PORT1,
                                    this.Channel1_Filename.Text,
                                    CLOCK1,
                                    CF1,
                                    this.Channel1_RefLevel.Text,
                                    StreamCount1,
                                    STREAM1);
                    Console.WriteLine(START_CAP1);
                    Console.WriteLine(STOP_CAP1);
                }

                if (this.Channel2_Enable.Checked)
                {
                    if ((this.Channel2_Filename.Text == "") || (!ValidateFileName(this.Channel2_Filename.Text)))
                    {
                        MessageBox.Show("Channel 2 filename is invalid", "Error!", MessageBoxButtons.OK);
                        return;
                    }

                    if (!ValidateFloat(this.Channel2_CF.Text))
                    {
                        MessageBox.Show("Channel 2 Center Frequency is invalid", "Error!", MessageBoxButtons.OK);
                        return;
                    }

                    if (!ValidateInt(this.Channel2_RefLevel.Text))
                    {
                        MessageBox.Show("Channel 2 Ref Level is invlalid", "Error!", MessageBoxButtons.OK);
                        return;
                    }

                    // Same mapping as channel 1, but with ports 8 or 12 and stream order "3" or
                    // "3,2".
                    if (this.Channel2_BW.Text == "<=2GHz")
                    {
                        this.PORT2 = 8;
                        this.CLOCK2 = 2500000000;
                        this.STREAM2 = "3";
                        this.StreamCount2 = 1;
                    }
                    else
                    {
                        this.PORT2 = 12;
                        this.CLOCK2 = 5000000000;
                        this.STREAM2 = "3,2";
                        this.StreamCount2 = 2;
                    }
                    float.TryParse(Channel2_CF.Text, out CF2);
                    if (Channel2_CF_Multiplier.Text == "GHz")
                    {
                        this.CF2 = this.CF2 * 1000000000;
                    }
                    else
                    {
                        this.CF2 = this.CF2 * 1000000;
                    }

                    START_CAP2 = String.Format("CAPTURE:START {{\"portinfo\": {{\"port\": {0}}}, \"fileinfo\": {{\"filename\": \"{1}\"}}}}\n",
                                        PORT2,
                                        this.Channel2_Filename.Text);
                    STOP_CAP2 = String.Format("CAPTURE:STOP {{\"portinfo\": {{\"port\": {0}}}, \"fileinfo\": {{\"filename\": \"{1}\"}}, \"headerinfo\": {{\"header\": \"{{COPYRIGHT:2020 Rohde&Schwarz IQW}}{{FWVERSION:2021}}{{DATE:2025-04-11;14:45:04}}{{TYPE:RAW16BE}}{{COMPONENTS:IQ}}{{CLOCK:{2:0}}}{{RESOLUTION:16}}{{FREQUENCY:{3:0}}}{{REFLEVEL:{4}}}{{STREAMCOUNT:{5}}}{{STREAMORDER:{6}}}\"}}}}\n",
                                    this.PORT2,
                                    this.Channel2_Filename.Text,
                                    CLOCK2,
                                    CF2,
                                    this.Channel2_RefLevel.Text,
                                    StreamCount2,
                                    STREAM2);
                    Console.WriteLine(START_CAP2);
                    Console.WriteLine(STOP_CAP2);
                }

                // If neither box is checked, nothing is sent and the state stays Armed.
                if (this.Channel1_Enable.Checked || this.Channel2_Enable.Checked)
                {
                    if (this.Channel1_Enable.Checked)
                    {
                        /* Start capture on Hypervault */
                        this.Hypervault.SendSCPIcommand(START_CAP1, out Response, 5, 20);
                        Console.WriteLine(Response);
                        // Only an integer reply is checked. 0 means success, 17 shows the
                        // file-exists message, and any other integer shows a parameter error. A
                        // reply that is not an integer lets the press continue.
                        if (Int32.TryParse(Response, out Message))
                        {
                            if (Message != 0)
                            {
                                if (Message == 17)
                                {
                                    MessageBox.Show("Channel 1 File Already Exists", "Error!", MessageBoxButtons.OK);
                                    // Returning here leaves the state Armed. If channel 1 had
                                    // already started and channel 2 fails, channel 1's capture
                                    // is stopped again below.
                                    return;
                                }
                                else
                                {
                                    MessageBox.Show("Channel 1 Parameter Error", "Error!", MessageBoxButtons.OK);
                                    return;
                                }
                            }
                        }
                    }

                    if (this.Channel2_Enable.Checked)
                    {
                        /* Start capture on Hypervault */
                        this.Hypervault.SendSCPIcommand(START_CAP2, out Response, 5, 20);
                        Console.WriteLine(Response);
                        if (Int32.TryParse(Response, out Message))
                        {
                            if (Message != 0)
                            {
                                // Channel 1's START was already accepted at this point, so its
                                // STOP is sent before returning. The reply to that STOP is not
                                // checked.
                                if (this.Channel1_Enable.Checked)
                                {
                                    /* Stop the capture channel 1 started */
                                    this.Hypervault.SendSCPIcommand(STOP_CAP1, out Response, 5, 20);
                                }
                                if (Message == 17)
                                {
                                    MessageBox.Show("Channel 2 File Already Exists", "Error!", MessageBoxButtons.OK);
                                    return;
                                }
                                else
                                {
                                    MessageBox.Show("Channel 2 Parameter Error", "Error!", MessageBoxButtons.OK);
                                    return;
                                }
                            }
                        }
                    }

                    /* Enable Catpure_Enable = ON */
                    this.Hypervault.SendSCPIcommand("CAPTURE:ENABLE ON\n");
                    // The query reply must equal "ON" exactly. Otherwise a message is shown and
                    // the state stays Armed.
                    this.Hypervault.SendSCPIcommand("CAPTURE:ENABLE?\n", out Response, 5, 20);
                    if (Response == "ON")
                    {
                        /* start acq */
                        this.FSWXSA.SendSCPIcommand(String.Format(":INIT:IMM\n"));
                        // The state changes only after the FSWX acquisition start is sent. The
                        // checkboxes are locked so that the Stop press tests the same channels
                        // that were started.
                        this.StartStop_Button.Text = "Stop";
                        this.state = SystemState.Collecting;
                        this.COLLECTING = true;
                        this.Channel1_Enable.Enabled = false;
                        this.Channel2_Enable.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show("CAPTURE:ENABLE ON FAILED!", "Error!", MessageBoxButtons.OK);
                        return;
                    }
                }

            }
            else if (this.state == SystemState.Collecting)
            {
                /* Stop acquisition */
                if (this.Channel1_Enable.Checked)
                {
                    // The STOP string comes from the press made in the Armed state. Its reply is
                    // printed but not checked.
                    this.Hypervault.SendSCPIcommand(STOP_CAP1, out Response, 5, 20);
                    Console.WriteLine(Response);
                }
                if (this.Channel2_Enable.Checked)
                {
                    this.Hypervault.SendSCPIcommand(STOP_CAP2, out Response, 5, 20);
                    Console.WriteLine(Response);
                }

                /* Disable Catpure_Enable = OFF */
                this.Hypervault.SendSCPIcommand("CAPTURE:ENABLE OFF\n");
                this.Hypervault.SendSCPIcommand("CAPTURE:ENABLE?\n", out Response, 5, 20);
                // If the reply is not "OFF", the state stays Collecting and the checkboxes stay
                // locked, so another press sends the STOP commands again.
                if (Response != "OFF")
                {
                    MessageBox.Show("CAPTURE:ENABLE OFF FAILED!", "Error!", MessageBoxButtons.OK);
                    return;
                }
                this.StartStop_Button.Text = "Start";
                // Returns to Armed, not Disarmed, so the next press rebuilds START and STOP from
                // the current boxes without arming the FSWX outputs again.
                this.state = SystemState.Armed;
                this.StartStop_Button.Text = "Start";
                this.COLLECTING = false;
                this.Channel1_Enable.Enabled = true;
                this.Channel2_Enable.Enabled = true;
            }
        }

        /* 
         * - When pressed will pull down values from the boxes and update FSWX
         * - Disarms the system and takes a new acquisition
         */
        private void Update_Button_Click(object sender, EventArgs e)
        {
            /* only when not collecting; disarm the system first */
            if (this.state != SystemState.Collecting)
            {
                // Both outputs are switched off and the state set to Disarmed before any
                // validation. Even a press that fails validation leaves the system needing Arm
                // again.
                this.FSWXSA.SendSCPIcommand(String.Format("OUTP1:IQHS:STATe OFF\n"));
                this.FSWXSA.SendSCPIcommand(String.Format("OUTP2:IQHS:STATe OFF\n"));
                this.state = SystemState.Disarmed;
                this.StartStop_Button.Text = "Arm";
                this.Update_Button.Text = "Updating";
                this.Update_Button.Enabled = false;

                // An early return gives the Update button back, and any settings already sent stay
                // applied. The checks are made one by one, so a later bad box doesn't stop earlier
                // values from being sent.
                if (!ValidateFloat(this.Channel1_CF.Text))
                {
                    this.Update_Button.Text = "Update FSWX";
                    this.Update_Button.Enabled = true;
                    MessageBox.Show("Channel 1 Center Frequency is invalid", "Error!", MessageBoxButtons.OK);
                    return;
                }
                // Same conversion as on Start: "8.0" with GHz gives setCF 8e9 Hz.
                float.TryParse(Channel1_CF.Text, out CF1);
                if(Channel1_CF_Multiplier.Text == "GHz")
                {
                    this.CF1 = this.CF1 * 1000000000;
                }
                else
                {
                    this.CF1 = this.CF1 * 1000000;
                }
                this.FSWXSA.setCF(1, this.CF1);

                if (!ValidateFloat(this.Channel2_CF.Text))
                {
                    this.Update_Button.Text = "Update FSWX";
                    this.Update_Button.Enabled = true;
                    MessageBox.Show("Channel 2 Center Frequency is invalid", "Error!", MessageBoxButtons.OK);
                    return;
                }
                float.TryParse(Channel2_CF.Text, out CF2);
                if (Channel2_CF_Multiplier.Text == "GHz")
                {
                    this.CF2 = this.CF2 * 1000000000;
                }
                else
                {
                    this.CF2 = this.CF2 * 1000000;
                }
                this.FSWXSA.setCF(2, this.CF2);

                if (!ValidateInt(this.Channel1_RefLevel.Text))
                {
                    this.Update_Button.Text = "Update FSWX";
                    this.Update_Button.Enabled = true;
                    MessageBox.Show("Channel 1 Ref Level is invlalid", "Error!", MessageBoxButtons.OK);
                    return;
                }
                // Parsed again to store the value, which is also what Connect and later reads use.
                Int32.TryParse(this.Channel1_RefLevel.Text, out this.RefLevel1);
                this.FSWXSA.setRefLevel(1, this.RefLevel1);

                if (!ValidateInt(this.Channel2_RefLevel.Text))
                {
                    this.Update_Button.Text = "Update FSWX";
                    this.Update_Button.Enabled = true;
                    MessageBox.Show("Channel 2 Ref Level is invlalid", "Error!", MessageBoxButtons.OK);
                    return;
                }
                Int32.TryParse(this.Channel2_RefLevel.Text, out this.RefLevel2);
                this.FSWXSA.setRefLevel(2, this.RefLevel2);

                // The IQ bandwidth sent is 2e9 or 4e9 Hz. Any text other than "<=2GHz" gives 4e9.
                // These values differ from the 2.5e9 and 5e9 capture clocks written in the STOP
                // header.
                if (this.Channel1_BW.Text == "<=2GHz")
                {
                    this.FSWXSA.setIQBW(1, 2000000000.0);
                }
                else
                {
                    this.FSWXSA.setIQBW(1, 4000000000.0);
                }

                if (this.Channel2_BW.Text == "<=2GHz")
                {
                    this.FSWXSA.setIQBW(2, 2000000000.0);
                }
                else
                {
                    this.FSWXSA.setIQBW(2, 4000000000.0);
                }

                // Adjusts the processing time and takes a new acquisition, as the end of Connect
                // does.
                this.FSWXSA.SendSCPIcommand("SENSe:ADJust:PTIMe\n");
                this.FSWXSA.SendSCPIcommand("INIT:IMM\n");

                this.Update_Button.Text = "Update FSWX";
                this.Update_Button.Enabled = true;
            }
        }

        /// <summary>
        /// Checks both addresses first, then connects the Hypervault, then the FSWX. If the FSWX
        /// fails, the Hypervault stays connected and Start is disabled.
        /// </summary>
        private void Connect_Button_Click(object sender, EventArgs e)
        {

            int FSWX_PORT;
            int HYPERVAULT_PORT;
            String RESPONSE = "";
            int response;

            // All four fields are checked before any connection is tried. The port check here
            // accepts any Int32, while the TextChanged handlers save only values that fit a
            // ushort.
            if (!CheckIPValid(this.FSWX_IP.Text))
            {
                MessageBox.Show("Invalid FSWX IP Address!", "Error!", MessageBoxButtons.OK);
                return;
            }

            if (!ValidateInt(this.FSWX_Port.Text))
            {
                MessageBox.Show("Invalid FSWX Port!", "Error!", MessageBoxButtons.OK);
                return;
            }
            Int32.TryParse(this.FSWX_Port.Text, out FSWX_PORT);

            if (!CheckIPValid(this.HYPERVAULT_IP.Text))
            {
                MessageBox.Show("Invalid Hypervault IP Address!", "Error!", MessageBoxButtons.OK);
                return;
            }

            if (!ValidateInt(this.HYPERVAULT_Port.Text))
            {
                MessageBox.Show("Invalid Hypervault Port!", "Error!", MessageBoxButtons.OK);
                return;
            }
            Int32.TryParse(this.HYPERVAULT_Port.Text, out HYPERVAULT_PORT);

            /* Connect Code */
            this.Connect_Button.Text = "Connecting";
            // Repaints so "Connecting" shows while the calls block.
            this.Refresh();

            /* Hypervault Connection */
            if (this.Hypervault_Connected)
            {
                this.Hypervault.Disconnect();
            }
            this.Hypervault = new Hypervault_System(HYPERVAULT_IP.Text, HYPERVAULT_PORT);
            // A new connection object is made on every press, after the previous one is
            // disconnected.
            if (Hypervault.Connect())
            {
                // StartStop is enabled now, but it is disabled again below if the FSWX fails. The
                // *IDN? reply is not read.
                this.Hypervault_Connected = true;
                this.StartStop_Button.Enabled = true;
                /* Check IDN */
                Hypervault.SendSCPIcommand("*IDN?\n");
            }
            else
            {
                // On a Hypervault failure the FSWX is not tried at all.
                this.StartStop_Button.Enabled = false;
                this.Connect_Button.Text = "Connect";
                MessageBox.Show("Failed to connect to Hypervault!", "Error!", MessageBoxButtons.OK);
                return;
            }

            /* FSWX Connection */
            this.FSWXSA = new FSWX_SA(FSWX_IP.Text, FSWX_PORT);
            if (this.FSWXSA.Connect())
            {
                /* Confirm IDN */
                this.FSWXSA.SendSCPIcommand("*IDN?\n", out RESPONSE, 5, 20);
                // The identity reply is only printed. Nothing depends on it.
                Console.WriteLine(String.Format("*IDN? returned: {0}\n", RESPONSE));

                /* check digital io cable connection */
                /* capture port 1 */
                this.FSWXSA.SendSCPIcommand("OUTPut1:IQHS:CQSFp?\n", out RESPONSE, 5, 20);
                Console.WriteLine(String.Format("OUTPut1:IQHS:CQSFp? returned: {0}\n", RESPONSE));
                // As when arming, a missing cable only warns, and the connection goes on.
                if ((RESPONSE.Length <= 0) || (RESPONSE[0] != '1'))
                {
                    MessageBox.Show("FSWX Digital IO 1 Cable Not Conneced!", "WARNING!", MessageBoxButtons.OK);
                }

                /* capture port 2 */
                this.FSWXSA.SendSCPIcommand("OUTPut2:IQHS:CQSFp?\n", out RESPONSE, 5, 20);
                Console.WriteLine(String.Format("OUTPut2:IQHS:CQSFp? returned: {0}\n", RESPONSE));
                if ((RESPONSE.Length <= 0) || (RESPONSE[0] != '1'))
                {
                    MessageBox.Show("FSWX Digital IO 2 Cable Not Conneced!", "WARNING!", MessageBoxButtons.OK);
                }

                /* Keep the current FSWX settings if the RF input is already on, otherwise use defaults */
                this.FSWXSA.SendSCPIcommand(":INP1:RF:STAT?\n", out RESPONSE, 5, 20);
                // An RF input state of 1 keeps the CF and ref level read from the instrument. Any
                // other reply, or one that is not an integer, uses 8e9 Hz and 0. CLOCK1 is 4e9 in
                // every branch.
                if (Int32.TryParse(RESPONSE, out response))
                {
                    if (response == 1)
                    {
                        this.CF1 = (float)FSWXSA.getCF(1);
                        this.RefLevel1 = FSWXSA.getRefLevel(1);
                        this.CLOCK1 = 4000000000;
                    }
                    else
                    {
                        this.CF1 = 8000000000;
                        this.RefLevel1 = 0;
                        this.CLOCK1 = 4000000000;
                    }
                }
                else
                {
                    this.CF1 = 8000000000;
                    this.RefLevel1 = 0;
                    this.CLOCK1 = 4000000000;
                }

                this.FSWXSA.SendSCPIcommand(":INP2:RF:STAT?\n", out RESPONSE, 5, 20);
                if (Int32.TryParse(RESPONSE, out response))
                {
                    if (response == 1)
                    {
                        this.CF2 = (float)FSWXSA.getCF(2);
                        this.RefLevel2 = FSWXSA.getRefLevel(2);
                        this.CLOCK2 = 4000000000;
                    }
                    else
                    {
                        this.CF2 = 8000000000;
                        this.RefLevel2 = 0;
                        this.CLOCK2 = 4000000000;
                    }
                }
                else
                {
                    this.CF2 = 8000000000;
                    this.RefLevel2 = 0;
                    this.CLOCK2 = 4000000000;
                }


                /* New mode with name "IQSA" */
                this.FSWXSA.SendSCPIcommand(":INST:CRE:NEW IQSA, 'I/Q Spectrum Analyzer'\n");
                // After the new IQSA mode is created, the channel preset resets it and continuous
                // sweep is turned off. The values read above are then applied again to both RF
                // inputs.
                this.FSWXSA.SendSCPIcommand(":SYST:PRES:CHAN:EXEC\n");
                this.FSWXSA.SendSCPIcommand(":INIT:CONT OFF\n");

                this.FSWXSA.SendSCPIcommand(":INP1:RF:STAT ON\n");
                this.FSWXSA.SendSCPIcommand(":INP2:RF:STAT ON\n");
                
                /* set the parameters for the instrument */
                this.FSWXSA.setCF(1, this.CF1);
                this.FSWXSA.setCF(2, this.CF2);

                // CLOCK is used here as the IQ bandwidth. 4e9 later selects "4GHz" in the box.
                this.FSWXSA.setIQBW(1, this.CLOCK1);
                this.FSWXSA.setIQBW(2, this.CLOCK2);

                this.FSWXSA.setRefLevel(1, this.RefLevel1);
                this.FSWXSA.setRefLevel(2, this.RefLevel2);

                /* Automatically adjust to best processing time */
                this.FSWXSA.SendSCPIcommand("SENSe:ADJust:PTIMe\n");

                /* Take an acquisition */
                this.FSWXSA.SendSCPIcommand(":INIT:IMM\n");
                // The outputs are switched off so the system starts Disarmed, and the 3 second
                // wait comes before the values are read back.
                this.FSWXSA.SendSCPIcommand(String.Format("OUTP1:IQHS:STATe OFF\n"));
                this.FSWXSA.SendSCPIcommand(String.Format("OUTP2:IQHS:STATe OFF\n"));
                Thread.Sleep(3000);

                /* initialize the values in the controller to those from the FSWX */
                CF1 = (float)FSWXSA.getCF(1);
                // The boxes are filled from the instrument's read-back values, not from the values
                // sent, so they show what the FSWX accepted.
                CF2 = (float)FSWXSA.getCF(2);

                // Converts to MHz. Values above 1000 MHz are shown in GHz, others in MHz. For
                // example, 8.5e9 becomes 8500, shown as "8.5" GHz, and 9e8 is shown as "900" MHz.
                CF1 = CF1 / 1000000;
                if (CF1 > 1000) /* 1 GHz or greater */
                {
                    this.Channel1_CF.Text = String.Format("{0}", CF1/1000);
                    this.Channel1_CF_Multiplier.SelectedIndex = 0;
                }
                else
                {
                    this.Channel1_CF.Text = String.Format("{0}", CF1);
                    this.Channel1_CF_Multiplier.SelectedIndex = 1;
                }

                CF2 = CF2 / 1000000;
                if (CF2 > 1000) /* 1 GHz or greater */
                {
                    this.Channel2_CF.Text = String.Format("{0}", CF2/1000);
                    this.Channel2_CF_Multiplier.SelectedIndex = 0;
                }
                else
                {
                    this.Channel2_CF.Text = String.Format("{0}", CF2);
                    this.Channel2_CF_Multiplier.SelectedIndex = 1;
                }

                this.RefLevel1 = FSWXSA.getRefLevel(1);
                this.RefLevel2 = FSWXSA.getRefLevel(2);
                // Reference levels are read back as integers and shown as they are.
                this.Channel1_RefLevel.Text = String.Format("{0}", RefLevel1);
                this.Channel2_RefLevel.Text = String.Format("{0}", RefLevel2);

                this.CLOCK1 = (Int64)FSWXSA.getIQBW(1);
                this.CLOCK2 = (Int64)FSWXSA.getIQBW(2);
                // A bandwidth above 2e9 selects index 1, "4GHz". Exactly 2e9 or less selects index
                // 0, "<=2GHz". For example, the 4e9 set above shows "4GHz".
                if (this.CLOCK1 > 2000000000)
                {
                    this.Channel1_BW.SelectedIndex = 1;
                }
                else
                {
                    this.Channel1_BW.SelectedIndex = 0;
                }

                if (this.CLOCK2 > 2000000000)
                {
                    this.Channel2_BW.SelectedIndex = 1;
                }
                else
                {
                    this.Channel2_BW.SelectedIndex = 0;
                }

                /* enable the buttons */
                this.FSWX_Connected = true;
                // Update is enabled only here. Connect is disabled after success, so the sessions
                // can't be rebuilt from this form.
                this.Update_Button.Enabled = true;
                this.Connect_Button.Text = "Connected";
                this.Connect_Button.Enabled = false;
            }
            else
            {
                /* disable the buttons */
                this.Update_Button.Enabled = false;
                // The Hypervault session made above stays open. Connect stays enabled, so another
                // press disconnects it and builds a new one.
                this.StartStop_Button.Enabled = false;
                this.Connect_Button.Text = "Connect";
                MessageBox.Show("Failed to connect to FSWX!", "Error!", MessageBoxButtons.OK);
                return;
            }

            /* disable the address boxes when both are connected */
            if (this.Hypervault_Connected && this.FSWX_Connected)
            {
                // The address boxes are locked together with the Connect button, so the saved
                // addresses match the open sessions.
                this.FSWX_IP.Enabled = false;
                this.FSWX_Port.Enabled = false;
                this.HYPERVAULT_IP.Enabled = false;
                this.HYPERVAULT_Port.Enabled = false;
            }
        }

        private void FSWX_IP_TextChanged(object sender, EventArgs e)
        {
            if (CheckIPValid(this.FSWX_IP.Text))
            {
                this.settings.FSWXIpAddress = this.FSWX_IP.Text;
                SettingsManager.Save(this.settings);
            }
        }

        private void FSWX_Port_TextChanged(object sender, EventArgs e)
        {
            ushort port;
            // Saves only values that fit a ushort, 0 to 65535. "70000" is not saved, though
            // Connect's Int32 check accepts it.
            if(ushort.TryParse(this.FSWX_Port.Text, out port))
            {
                this.settings.FSWXPort = this.FSWX_Port.Text;
                SettingsManager.Save(this.settings);
            }
        }

        private void HYPERVAULT_IP_TextChanged(object sender, EventArgs e)
        {
            // Same rule as the FSWX address: every valid intermediate text is saved.
            if (CheckIPValid(this.HYPERVAULT_IP.Text))
            {
                this.settings.HypervaultIpAddress = this.HYPERVAULT_IP.Text;
                SettingsManager.Save(this.settings);
            }
        }

        private void HYPERVAULT_Port_TextChanged(object sender, EventArgs e)
        {
            ushort port;
            // Same ushort rule as the FSWX port.
            if (ushort.TryParse(this.HYPERVAULT_Port.Text, out port))
            {
                this.settings.HypervaultPort = this.HYPERVAULT_Port.Text;
                SettingsManager.Save(this.settings);
            }
        }
    }
}
