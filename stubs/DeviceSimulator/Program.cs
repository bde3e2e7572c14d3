// Stand-in for the electrochemical detector: a console program that answers the device protocol on
// 127.0.0.1 (default port 10001) and the network discovery query on loopback. It never reports a licence.
using System;

namespace Welravex.DeviceSimulator
{
  public static class Program
  {
    public static int Main(string[] args)
    {
      int port = args.Length > 0 ? int.Parse(args[0]) : 10001;
      var device = new SimulatedDevice { Log = Console.WriteLine };
      device.Start(port);
      Console.WriteLine("Device stand-in listening on 127.0.0.1:" + device.Port + " (Ctrl+C stops it)");
      System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
      return 0;
    }
  }
}
