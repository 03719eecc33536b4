// Device stand-in (a pretend ventilation unit for trying and testing the HRV PC Tool without hardware): command line.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DeviceStandIn
{
    /// <summary>
    /// Parses the options into a seed file, bind address, ports and a quiet flag, exiting with 2
    /// and the usage text on a bad one, then runs a StandInUnit until Ctrl+C, whose cancelled event
    /// lets the using block stop it before returning 0; I/O, format or socket errors give 1.
    /// </summary>
    static class Program
    {
        const string Usage =
@"DeviceStandIn - plays a ventilation unit (CCM) on this machine for the HRV PC Tool.
Usage: mono DeviceStandIn.exe [options]
  --seed <file>      parameter seed file (default: seed.txt beside the exe)
  --address <ip>     address to bind UDP and TCP to (default 127.0.0.1; 0.0.0.0 also hears LAN broadcasts)
  --udp-port <n>     UDP discovery port (default 30045)
  --tcp-port <n>     TCP parameter port (default 30046)
  --quiet            do not log each request
Stops on Ctrl+C.";

        static int Main(string[] args)
        {
            string seed = null;
            IPAddress address = IPAddress.Loopback;
            int udpPort = StandInUnit.DefaultUdpPort, tcpPort = StandInUnit.DefaultTcpPort;
            bool quiet = false;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--seed": seed = Next(args, ref i); break;
                        case "--address": address = IPAddress.Parse(Next(args, ref i)); break;
                        case "--udp-port": udpPort = ushort.Parse(Next(args, ref i)); break;
                        case "--tcp-port": tcpPort = ushort.Parse(Next(args, ref i)); break;
                        case "--quiet": quiet = true; break;
                        case "--help": case "-h": Console.WriteLine(Usage); return 0;
                        default: throw new FormatException("unknown option " + args[i]);
                    }
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine(Usage);
                return 2;
            }

            try
            {
                using (var unit = new StandInUnit(seed, address, udpPort, tcpPort))
                {
                    if (quiet) unit.Log = null;
                    unit.Start();
                    Console.WriteLine("Device stand-in: {0} parameters from {1}; UDP discovery on {2}:{3}, TCP on {2}:{4}. Ctrl+C stops.",
                        unit.Store.Count, unit.SeedFile, address, unit.UdpPort, unit.TcpPort);
                    var stop = new ManualResetEvent(false);
                    Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                    stop.WaitOne();
                    Console.WriteLine("Device stand-in: stopping.");
                }
                return 0;
            }
            catch (Exception e) when (e is IOException || e is FormatException || e is SocketException || e is UnauthorizedAccessException)
            {
                Console.Error.WriteLine("Device stand-in: " + e.Message);
                return 1;
            }
        }

        static string Next(string[] args, ref int i)
        {
            if (++i >= args.Length) throw new FormatException(args[i - 1] + " needs a value");
            return args[i];
        }
    }
}
