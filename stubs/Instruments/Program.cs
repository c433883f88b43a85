/* Starts the two device stand-ins on loopback: Instruments.exe <fswx-port> <hypervault-port> <capture-folder> */
using System;
using System.Threading;

namespace Instruments
{
    static class Program
    {
        static void Main(String[] args)
        {
            new FSWX_Stand_In().Start(int.Parse(args[0]));
            new Hypervault_Stand_In(args[2]).Start(int.Parse(args[1]));
            Console.WriteLine("FSWX stand-in on 127.0.0.1:{0}, Hypervault stand-in on 127.0.0.1:{1}, captures in {2}", args[0], args[1], args[2]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
