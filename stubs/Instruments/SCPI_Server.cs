/* Stand-in for a device's SCPI port, not a device: a TCP server on loopback, one thread a connection, one command a line */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Instruments
{
    public abstract class SCPI_Server
    {
        TcpListener Listener;
        public int Port;
        /* connections open now, so a disconnect can be seen */
        public int Connections;

        /* port 0 takes a free one */
        public void Start(int port)
        {
            this.Listener = new TcpListener(IPAddress.Loopback, port);
            this.Listener.Start();
            this.Port = ((IPEndPoint)this.Listener.LocalEndpoint).Port;
            new Thread(this.Accept) { IsBackground = true }.Start();
        }

        void Accept()
        {
            while (true)
            {
                TcpClient client = this.Listener.AcceptTcpClient();
                new Thread(() => this.Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            Interlocked.Increment(ref this.Connections);
            using (client)
            using (StreamReader reader = new StreamReader(client.GetStream()))
            using (StreamWriter writer = new StreamWriter(client.GetStream()) { NewLine = "\n", AutoFlush = true })
            {
                try
                {
                    String line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        String reply;
                        lock (this)
                        {
                            reply = this.Answer(line.Trim().TrimStart(':'));
                        }
                        if (reply != null)
                        {
                            writer.WriteLine(reply);
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
            Interlocked.Decrement(ref this.Connections);
        }

        /* the reply line to a query, null for a command */
        protected abstract String Answer(String command);
    }
}
