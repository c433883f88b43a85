/* Stand-in for the Hypervault recorder, not the device: CAPTURE:START makes the named capture file in its folder, CAPTURE:STOP writes the header it is sent into it */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Instruments
{
    public class Hypervault_Stand_In : SCPI_Server
    {
        public String Folder;
        public bool Capture_Enabled;

        public Hypervault_Stand_In(String folder)
        {
            this.Folder = folder;
            Directory.CreateDirectory(folder);
        }

        protected override String Answer(String command)
        {
            Match match;
            if (command == "*IDN?")
            {
                return "Stand-in,Hypervault,0,0";
            }
            if (command.ToUpper() == "CAPTURE:ENABLE?")
            {
                return this.Capture_Enabled ? "ON" : "OFF";
            }
            if ((match = Regex.Match(command, "^CAPTURE:ENABLE (ON|OFF)$", RegexOptions.IgnoreCase)).Success)
            {
                this.Capture_Enabled = match.Groups[1].Value.ToUpper() == "ON";
                return null;
            }
            if (!(match = Regex.Match(command, "^CAPTURE:(START|STOP) (.*)$", RegexOptions.IgnoreCase)).Success)
            {
                return null;
            }
            JObject request;
            try
            {
                request = JObject.Parse(match.Groups[2].Value);
            }
            catch (JsonReaderException)
            {
                return "22";
            }
            bool start = match.Groups[1].Value.ToUpper() == "START";
            String filename = (String)request.SelectToken("fileinfo.filename");
            String header = (String)request.SelectToken("headerinfo.header");
            if (request.SelectToken("portinfo.port") == null || String.IsNullOrEmpty(filename) || (!start && header == null))
            {
                return "22";
            }
            String path = Path.Combine(this.Folder, Path.GetFileName(filename));
            if (start && File.Exists(path))
            {
                return "17";
            }
            if (!start && !File.Exists(path))
            {
                return "2";
            }
            File.WriteAllText(path, start ? "" : header);
            return "0";
        }
    }
}
