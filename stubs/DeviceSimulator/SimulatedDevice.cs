// Stand-in for the electrochemical detector (see Program.cs): keeps the device state and answers
// each framed request as the protocol library frames and parses it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Welravex.DeviceSimulator
{
  public class SimulatedDevice
  {
    const char STX = '\u0002', ETX = '\u0003', ACK = '\u0006', NACK = '\u0015', CAN = '\u0018';
    public const int DiscoveryPort = 30718;
    static readonly Encoding Cp1252 = Encoding.GetEncoding(1252);

    // Codes a SET may change; a GET answers every code that holds a value.
    static readonly string[] Settable = { "00", "01", "03", "04", "05", "07", "10", "11", "15", "22", "23", "24", "25",
      "26", "27", "28", "29", "30", "47", "5B", "72", "74", "75", "7D", "87", "88", "89", "8B", "8C", "90", "91", "92",
      "A0", "A1", "A2", "A3" };
    // Codes whose replies carry the CRC-32 while CRC mode is on.
    static readonly string[] CrcCodes = { "73", "7C", "5E", "6E" };

    readonly object sync = new object();
    readonly Dictionary<string, string> values = new Dictionary<string, string>();
    TcpListener listener;
    UdpClient discovery;

    public Action<string> Log = s => { };
    public int Port { get; private set; }
    public int Boards { get; private set; }
    public bool Remote { get; private set; }

    public SimulatedDevice(int boards = 1, string firmware = "2.0")
    {
      Boards = boards;
      Global("84", "5");
      Global("2E", boards.ToString());
      Global("77", "+" + firmware);
      Global("8F", firmware);
      Global("85", "1.0");
      Global("86", "12345");
      Global("3E", "1");
      Global("51", "1");
      Global("80", "1");
      Global("7D", "1");
      Global("11", "35");
      Global("30", "0");
      // No licence bit, ever: the licence check of the driver stays in force.
      Global("FA", "00000000");
      Global("7A", "CB:C0001,DT:D0001,DECADE Elite,Welravex,175.0035");
      for (int cell = 1; cell <= boards; cell++)
      {
        values[cell + "1C"] = "SB:S000" + cell;
        values[cell + "00"] = "+1";
        values[cell + "15"] = "1";
      }
    }

    void Global(string code, string value) { values["1" + code] = value; }

    public string Get(int cell, string code)
    {
      lock (sync)
      {
        string value;
        return values.TryGetValue(cell + code, out value) ? value : null;
      }
    }

    public void Start(int port)
    {
      listener = new TcpListener(IPAddress.Loopback, port);
      listener.Start();
      Port = ((IPEndPoint)listener.LocalEndpoint).Port;
      new Thread(AcceptLoop) { IsBackground = true }.Start();
      try
      {
        // Discovery listens on the loopback subnet's broadcast address only.
        discovery = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.255"), DiscoveryPort));
        new Thread(DiscoveryLoop) { IsBackground = true }.Start();
      }
      catch (SocketException ex)
      {
        Log("Discovery not answered: " + ex.Message);
      }
    }

    public void Stop()
    {
      listener.Stop();
      if (discovery != null) discovery.Close();
    }

    void AcceptLoop()
    {
      try
      {
        while (true)
        {
          TcpClient client = listener.AcceptTcpClient();
          new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
      }
      catch (SocketException) { }
      catch (ObjectDisposedException) { }
    }

    void Serve(TcpClient client)
    {
      Log("Connection from " + client.Client.RemoteEndPoint);
      var pending = new StringBuilder();
      var buffer = new byte[512];
      using (client)
      using (NetworkStream stream = client.GetStream())
      {
        try
        {
          int read;
          while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
          {
            pending.Append(Cp1252.GetString(buffer, 0, read));
            string text = pending.ToString();
            int start, end;
            while ((start = text.IndexOf(STX)) >= 0 && (end = text.IndexOf(ETX, start)) > start)
            {
              byte[] reply = Cp1252.GetBytes(Answer(text.Substring(start + 1, end - start - 1)));
              stream.Write(reply, 0, reply.Length);
              text = text.Substring(end + 1);
            }
            pending.Clear().Append(text);
          }
        }
        catch (Exception ex)
        {
          Log("Connection closed: " + ex.Message);
        }
      }
    }

    /// <summary>Answers one request: header (cell, type, code), then value right-aligned in 10 and unit in 4.</summary>
    public virtual string Answer(string request)
    {
      if (request.Length < 4) return NACK.ToString();
      string header = request.Substring(0, 4);
      int cell = request[0] - '0';
      char type = request[1];
      string code = request.Substring(2, 2);
      string rest = request.Substring(4);
      string value = code == "8B" || rest.Length <= 10 ? rest.Trim() : rest.Substring(0, 10).Trim();
      string reply;
      lock (sync)
      {
        if (type == '0')
          reply = Set(cell, code, value);
        else if (type == '1')
          reply = Query(header, cell, code);
        else if (type == '2')
          reply = Act(cell, code);
        else
          reply = NACK.ToString();
      }
      Log(request.Replace(STX, '^').Replace(ETX, ';') + " -> " + Printable(reply));
      return reply;
    }

    string Set(int cell, string code, string value)
    {
      if (!Settable.Contains(code) || cell < 1 || cell > Boards || value.Length == 0) return NACK.ToString();
      values[cell + code] = value;
      return ACK.ToString();
    }

    string Act(int cell, string code)
    {
      switch (code)
      {
        case "15": Remote = true; return ACK.ToString();
        case "16": Remote = false; return ACK.ToString();
        default: return NACK.ToString();
      }
    }

    string Query(string header, int cell, string code)
    {
      string value;
      if (!values.TryGetValue(cell + code, out value)) return NACK.ToString();
      return Frame(header, code, value);
    }

    string Frame(string header, string code, string value)
    {
      string frame = header + value;
      // Memory reads (1C, 7A) are fixed-size: the library waits for 255 characters.
      if (code == "1C" || code == "7A") frame = frame.PadRight(253);
      frame = STX + frame.Replace('µ', 'æ').Replace('°', 'ø') + ETX;
      if (CrcCodes.Contains(code) && values["17D"] == "1") frame += Crc(frame);
      return frame;
    }

    /// <summary>CRC-32 (reflected, polynomial EDB88320) of the code-page 1252 bytes, as four bytes, most significant first.</summary>
    public static string Crc(string frame)
    {
      uint crc = uint.MaxValue;
      foreach (byte b in Cp1252.GetBytes(frame))
      {
        crc ^= b;
        for (int i = 0; i < 8; i++)
          crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
      }
      crc ^= uint.MaxValue;
      return Cp1252.GetString(new[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc });
    }

    void DiscoveryLoop()
    {
      var reply = new byte[30];
      reply[3] = 0xF7;
      reply[8] = 0x58;
      var mac = new byte[] { 0x00, 0x20, 0x4A, 0x00, 0x00, 0x01 };
      Array.Copy(mac, 0, reply, reply.Length - mac.Length, mac.Length);
      try
      {
        using (var sender = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
          while (true)
          {
            var from = new IPEndPoint(IPAddress.Any, 0);
            byte[] query = discovery.Receive(ref from);
            if (query.Length == 4 && query[3] == 0xF6 && IPAddress.IsLoopback(from.Address))
              sender.Send(reply, reply.Length, from);
          }
        }
      }
      catch (SocketException) { }
      catch (ObjectDisposedException) { }
    }

    static string Printable(string reply)
    {
      return reply.Replace(STX, '^').Replace(ETX, ';').Replace(ACK, '*').Replace(NACK, '/').Replace(CAN, '?');
    }
  }
}
