/*
 * Turns channel settings into SCPI text on the inherited connection: setters write a command and
 * return without waiting for a reply, while getters go through Query_Number, which sends the query
 * through the reading overload and parses the reply line as a number.
 */
using System;
using System.Globalization;
using HypervaultSystem;

namespace FSWXSA
{
    /* The FSWX speaks the same SCPI connection; channel n is the numeric suffix of each command */
    public class FSWX_SA : Hypervault_System
    {
        public FSWX_SA(String ip, int port) : base(ip, port)
        {
        }

        public void setCF(int channel, double frequency)
        {
            // Invariant culture keeps a point as the decimal separator, so 2.5e9 goes out as
            // 2500000000 and 1.5 as 1.5 even under a comma locale.
            this.SendSCPIcommand(String.Format(CultureInfo.InvariantCulture, ":SENS{0}:FREQ:CENT {1}\n", channel, frequency));
        }

        public double getCF(int channel)
        {
            return this.Query_Number(String.Format(":SENS{0}:FREQ:CENT?\n", channel));
        }

        public void setRefLevel(int channel, int level)
        {
            this.SendSCPIcommand(String.Format(CultureInfo.InvariantCulture, ":DISP:WIND{0}:TRAC:Y:SCAL:RLEV {1}\n", channel, level));
        }

        public int getRefLevel(int channel)
        {
            // The cast truncates toward zero, so a reply of -10.5 becomes -10.
            return (int)this.Query_Number(String.Format(":DISP:WIND{0}:TRAC:Y:SCAL:RLEV?\n", channel));
        }

        public void setIQBW(int channel, double bandwidth)
        {
            this.SendSCPIcommand(String.Format(CultureInfo.InvariantCulture, ":TRAC{0}:IQ:BWID {1}\n", channel, bandwidth));
        }

        public double getIQBW(int channel)
        {
            return this.Query_Number(String.Format(":TRAC{0}:IQ:BWID?\n", channel));
        }

        /* 0 when the FSWX gives no number */
        double Query_Number(String command)
        {
            String response;
            double value;
            this.SendSCPIcommand(command, out response, 5, 20);
            // NumberStyles.Float accepts a sign and exponent forms such as 2.4E+09, but no
            // thousands separators.
            double.TryParse(response, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }
    }
}
