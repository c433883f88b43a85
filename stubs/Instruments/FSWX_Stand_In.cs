/* Stand-in for the FSWX spectrum analyzer, not the device: it keeps the settings its SCPI commands make and reads them back */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Instruments
{
    public class FSWX_Stand_In : SCPI_Server
    {
        /* each indexed by channel or output, 1 and 2; a switch is 1 for ON, 0 for OFF */
        public bool[] Cable_Plugged = { false, true, true };
        public double[] Output_On = new double[3];
        public double[] RF_On = new double[3];
        public double[] Center_Frequency = new double[3];
        public double[] Ref_Level = new double[3];
        public double[] IQ_Bandwidth = new double[3];
        public String Instrument = "";
        public bool Continuous = true;
        public int Acquisitions;

        public FSWX_Stand_In()
        {
            this.Preset();
        }

        void Preset()
        {
            for (int n = 1; n <= 2; n++)
            {
                this.Center_Frequency[n] = 1000000000;
                this.Ref_Level[n] = 0;
                this.IQ_Bandwidth[n] = 2000000000;
            }
        }

        protected override String Answer(String command)
        {
            String reply;
            Match match;
            if (command == "*IDN?")
            {
                return "Stand-in,FSWX,0,0";
            }
            if ((match = Regex.Match(command, @"^OUTP(?:UT)?([12]):IQHS:CQSFP?\?$", RegexOptions.IgnoreCase)).Success)
            {
                return this.Cable_Plugged[int.Parse(match.Groups[1].Value)] ? "1" : "0";
            }
            if (Setting(command, @"OUTP(?:UT)?([12]):IQHS:STAT(?:E)?", this.Output_On, out reply)
                || Setting(command, @"INP(?:UT)?([12]):RF:STAT(?:E)?", this.RF_On, out reply)
                || Setting(command, @"SENS(?:E)?([12]):FREQ(?:UENCY)?:CENT(?:ER)?", this.Center_Frequency, out reply)
                || Setting(command, @"DISP(?:LAY)?:WIND(?:OW)?([12]):TRAC(?:E)?:Y:SCAL(?:E)?:RLEV(?:EL)?", this.Ref_Level, out reply)
                || Setting(command, @"TRAC(?:E)?([12]):IQ:BWID(?:TH)?", this.IQ_Bandwidth, out reply))
            {
                return reply;
            }
            if ((match = Regex.Match(command, @"^INST(?:RUMENT)?:CRE(?:ATE)?:NEW (.+)$", RegexOptions.IgnoreCase)).Success)
            {
                this.Instrument = match.Groups[1].Value;
            }
            else if (Regex.IsMatch(command, @"^SYST(?:EM)?:PRES(?:ET)?:CHAN(?:NEL)?:EXEC$", RegexOptions.IgnoreCase))
            {
                this.Preset();
            }
            else if ((match = Regex.Match(command, @"^INIT(?:IATE)?:CONT(?:INUOUS)? (ON|OFF)$", RegexOptions.IgnoreCase)).Success)
            {
                this.Continuous = match.Groups[1].Value.ToUpper() == "ON";
            }
            else if (Regex.IsMatch(command, @"^INIT(?:IATE)?:IMM(?:EDIATE)?$", RegexOptions.IgnoreCase))
            {
                this.Acquisitions++;
            }
            // An unrecognised command is simply ignored here; a SCPI instrument would also log an
            // error to its queue, read with SYST:ERR?, which this stub never answers.
            return null;
        }

        /* "<header> <value>" sets the value of the header's channel, "<header>?" reads it back */
        static bool Setting(String command, String header, double[] values, out String reply)
        {
            reply = null;
            Match match = Regex.Match(command, "^" + header + @"(\?| (\S+))$", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                return false;
            }
            int channel = int.Parse(match.Groups[1].Value);
            String value = match.Groups[3].Value.ToUpper();
            if (match.Groups[2].Value == "?")
            {
                reply = values[channel].ToString("R", CultureInfo.InvariantCulture);
            }
            else
            {
                // Only ON, OFF or a bare number is parsed; SCPI devices also take unit suffixes
                // such as 2.4GHZ, which make this stub's Parse throw.
                values[channel] = value == "ON" ? 1 : value == "OFF" ? 0 : double.Parse(value, CultureInfo.InvariantCulture);
            }
            return true;
        }
    }
}
