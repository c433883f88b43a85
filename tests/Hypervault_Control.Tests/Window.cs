using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Instruments;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hypervault_Control.Tests
{
    /* The real window, shown and driven as a user does, with the device stand-ins on free loopback ports */
    public class Window : IDisposable
    {
        public Hypervault_Control Form = new Hypervault_Control();
        public FSWX_Stand_In FSWX = new FSWX_Stand_In();
        public Hypervault_Stand_In Hypervault = new Hypervault_Stand_In(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        /* the text of each message box shown, which is closed at once */
        public List<String> Messages = new List<String>();

        public Window()
        {
            this.FSWX.Start(0);
            this.Hypervault.Start(0);
            this.Form.Show();
            Application.DoEvents();
        }

        public Control Find(String name)
        {
            return this.Form.Controls.Find(name, true)[0];
        }

        public void Type(String name, String text)
        {
            this.Find(name).Text = text;
        }

        public void Press(String name)
        {
            // PerformClick runs the handler synchronously; a modal box it opens pumps messages, so
            // this timer still ticks every 100 ms and closes the box, letting the handler go on.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form != this.Form).ToList())
                {
                    Read_Message(box);
                    box.Close();
                }
            };
            timer.Start();
            ((Button)this.Find(name)).PerformClick();
            timer.Stop();
        }

        void Read_Message(Form box)
        {
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            // A form with a private msgbox_text field gives that field's text; any other form
            // gives its caption.
            this.Messages.Add(text != null ? (String)text.GetValue(box) : box.Text);
        }

        public void Connect(int hypervault_port = 0)
        {
            this.Type("FSWX_IP", "127.0.0.1");
            this.Type("FSWX_Port", this.FSWX.Port.ToString());
            this.Type("HYPERVAULT_IP", "127.0.0.1");
            this.Type("HYPERVAULT_Port", (hypervault_port != 0 ? hypervault_port : this.Hypervault.Port).ToString());
            this.Press("Connect_Button");
        }

        /* a loopback port that nothing listens on */
        public static int Free_Port()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Stopping the listener frees the port the system picked, so a connect there is
            // refused unless something else takes it meanwhile.
            listener.Stop();
            return port;
        }

        /* waits for the stand-ins' threads to see what the window sent */
        public static void Wait_For(Func<bool> condition)
        {
            // Gives up after 50 tries, about 5 seconds, without failing; callers assert
            // afterwards.
            for (int tries = 0; tries < 50 && !condition(); tries++)
            {
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            this.Form.Close();
            this.Form.Dispose();
            Directory.Delete(this.Hypervault.Folder, true);
        }
    }
}
