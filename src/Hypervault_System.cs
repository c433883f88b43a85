/*
 * Keeps one TCP connection to a SCPI device for subclasses to share. Commands go out as ASCII, and
 * replies come back through a buffer that holds any bytes past the first newline for the next
 * read. The plain send counts queries whose replies it leaves unread. The reading send drains that
 * many lines first, so each query returns its own reply rather than an older one.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HypervaultSystem
{
    /*
     * SCPI text over TCP: one command a line, ending in "\n", and only queries get a reply line.
     * Before Connect succeeds a send does nothing and a query answers "".
     */
    public class Hypervault_System
    {
        String IP_Address;
        int Port;
        TcpClient Client;
        NetworkStream Stream;
        StringBuilder Received = new StringBuilder();
        /* replies owed to queries sent without reading, skipped by the next query */
        int Unread_Replies = 0;

        public Hypervault_System(String ip, int port)
        {
            this.IP_Address = ip;
            this.Port = port;
        }

        public bool Connect()
        {
            try
            {
                // This constructor connects at once and throws on a refused or unresolvable
                // address; any exception leaves Client null, so sends stay no-ops.
                this.Client = new TcpClient(this.IP_Address, this.Port);
                this.Stream = this.Client.GetStream();
                return true;
            }
            catch (Exception)
            {
                this.Client = null;
                return false;
            }
        }

        public void Disconnect()
        {
            if (this.Client != null)
            {
                this.Client.Close();
                this.Client = null;
            }
        }

        public void SendSCPIcommand(String command)
        {
            if (this.Client == null)
            {
                return;
            }
            byte[] bytes = Encoding.ASCII.GetBytes(command);
            this.Stream.Write(bytes, 0, bytes.Length);
            // The header, the text before the first space, decides: ":SENS1:FREQ:CENT?" counts as
            // a query, ":SENS1:FREQ:CENT 1e9" does not.
            if (command.Trim().Split(' ')[0].EndsWith("?"))
            {
                this.Unread_Replies++;
            }
        }

        /* Sends a query and waits up to Timeout_Seconds for its reply line, looking every Poll_Milliseconds; "" when none comes */
        public void SendSCPIcommand(String command, out String response, int Timeout_Seconds, int Poll_Milliseconds)
        {
            response = "";
            if (this.Client == null)
            {
                return;
            }
            // Each owed line is read and dropped, waiting up to the full timeout even when none
            // arrives, and the count falls either way.
            for (; this.Unread_Replies > 0; this.Unread_Replies--)
            {
                this.Read_Line(Timeout_Seconds, Poll_Milliseconds);
            }
            byte[] bytes = Encoding.ASCII.GetBytes(command);
            this.Stream.Write(bytes, 0, bytes.Length);
            response = this.Read_Line(Timeout_Seconds, Poll_Milliseconds);
        }

        String Read_Line(int Timeout_Seconds, int Poll_Milliseconds)
        {
            DateTime deadline = DateTime.Now.AddSeconds(Timeout_Seconds);
            byte[] buffer = new byte[4096];
            while (true)
            {
                String text = this.Received.ToString();
                // Buffered text is searched first, so a second line that arrived with the first is
                // returned without touching the socket.
                int end = text.IndexOf('\n');
                if (end >= 0)
                {
                    this.Received.Remove(0, end + 1);
                    return text.Substring(0, end).TrimEnd('\r');
                }
                // The deadline is only checked when nothing is waiting, so data that keeps
                // arriving without a newline is read past it.
                if (this.Stream.DataAvailable)
                {
                    int count = this.Stream.Read(buffer, 0, buffer.Length);
                    this.Received.Append(Encoding.ASCII.GetString(buffer, 0, count));
                }
                else if (DateTime.Now >= deadline)
                {
                    // Any partial line stays buffered for the next read.
                    return "";
                }
                else
                {
                    Thread.Sleep(Poll_Milliseconds);
                }
            }
        }
    }
}
