/*
 * Runs the main window's message loop on a single-threaded apartment thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace Hypervault_Control
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Hypervault_Control());
        }
    }
}
