// Stand-in for the electrochemical detector (see Program.cs): keeps the device state and answers
// each framed request as the protocol library frames and parses it.
using System;
using System.Collections.Generic;
using System.Globalization;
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

    // Settings of the dump (5F): the device-wide ones, then those of each board with their values at power-up,
    // held as the device reports them: sign, value, space, unit.
    static readonly string[] GlobalSettings = { "11", "30" };
    static readonly (string Code, string Value)[] CellSettings = { ("00", "+1"), ("01", "+10 nA"), ("03", "+800 mV"),
      ("04", "+0.1 Hz"), ("05", "+0 %"), ("07", "+0"), ("10", "+1"), ("15", "+1"), ("22", "+1000 ms"), ("23", "+150 mV"),
      ("24", "+400 ms"), ("25", "+100 ms"), ("26", "+600 mV"), ("27", "+300 ms"), ("28", "-800 mV"), ("29", "+300 ms"),
      ("47", "+0"), ("74", "+10 Hz"), ("87", "+1 µA"), ("88", "+0.5 Hz"), ("89", "+0 %"), ("8C", "+0"), ("90", "+0"),
      ("91", "+10 nA"), ("92", "+0 %"), ("A0", "+0 mV"), ("A1", "+0 ms"), ("A2", "+0 mV"), ("A3", "+0 ms") };
    // Codes a SET may change; a GET answers every code that holds a value.
    static readonly string[] Settable = GlobalSettings.Concat(CellSettings.Select(setting => setting.Code))
      .Concat(new[] { "5B", "72", "75", "7D", "8A", "8B" }).ToArray();
    // Codes whose replies carry the CRC-32 while CRC mode is on.
    static readonly string[] CrcCodes = { "73", "7C", "5E", "6E" };
    // Cell codes of the combined status (5E/6E), slots 1 to 19 of each board's 24; the 12 device-wide slots come first.
    static readonly string[] StatusCellCodes = { "81", "15", "09", "08", "44", "03", "00", "01", "05", "10", "74", "04",
      "23", "87", "88", "89", "91", "92", "52" };

    /// <summary>State of one board: its acquisition (ACT 28 starts it, 29 stops it; points counted from 1), the zero of
    /// its last autozero, a marker not yet shown, its pulse type 2 rows.</summary>
    class Board
    {
      public DateTime? Started;
      public int Delivered;
      public double Zero;
      public bool Marker;
      public string LastBlock;
      public string[] Pulse2Rows = new string[0];
    }

    readonly object sync = new object();
    readonly Dictionary<string, string> values = new Dictionary<string, string>();
    readonly Dictionary<int, Board> boardStates = new Dictionary<int, Board>();
    // Injection seen (valve switched from Load to Inject) and not yet read with GET DA.
    bool injected;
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
      Global("11", "+35 °C");
      Global("30", "+0");
      // No licence bit, ever: the licence check of the driver stays in force.
      Global("FA", "00000000");
      Global("7A", "CB:C0001,DT:D0001,DECADE Elite,Welravex,175.0035");
      for (int cell = 1; cell <= boards; cell++)
      {
        values[cell + "1C"] = "SB:S000" + cell;
        foreach (var setting in CellSettings)
          values[cell + setting.Code] = setting.Value;
        values[cell + "8A"] = values[cell + "8B"] = "0!0!0";
        boardStates[cell] = new Board();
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

    /// <summary>Answers one request: header (cell, type, code), then value right-aligned in 10 and unit in 4 (8B: a raw line).</summary>
    public virtual string Answer(string request)
    {
      if (request.Length < 4) return NACK.ToString();
      string header = request.Substring(0, 4);
      int cell = request[0] - '0';
      char type = request[1];
      string code = request.Substring(2, 2);
      string rest = request.Substring(4);
      string value = code == "8B" || rest.Length <= 10 ? rest.Trim() : rest.Substring(0, 10).Trim();
      string unit = code == "8B" || rest.Length <= 10 ? "" : rest.Substring(10).Trim().Replace('æ', 'µ').Replace('ø', '°');
      string reply;
      lock (sync)
      {
        if (type == '0')
          reply = Set(cell, code, value, unit);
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

    string Set(int cell, string code, string value, string unit)
    {
      if (!Settable.Contains(code) || cell < 1 || cell > Boards || value.Length == 0) return NACK.ToString();
      if (code == "8A" || code == "8B") return SetPulse2(cell, code, value);
      if (code == "30" && Number(1, "30") == 0 && Number(value) == 1) injected = true;
      // Held as reported: a number gets its sign, a unit follows after a space ("+35 °C", "-5 %", "Raw Hz").
      double number;
      if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && value[0] != '-' && value[0] != '+')
        value = "+" + value;
      values[cell + code] = unit.Length == 0 ? value : value + " " + unit;
      return ACK.ToString();
    }

    /// <summary>Pulse type 2 table: 8A "rows!begin!end" declares it, each 8B line "row!time!potential" fills a row;
    /// GET 8B reports "rows!begin!end!time0!potential0!...".</summary>
    string SetPulse2(int cell, string code, string value)
    {
      string[] parts = value.Split('!');
      int number;
      if (parts.Length != 3 || !parts.All(part => int.TryParse(part, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)))
        return NACK.ToString();
      int[] numbers = parts.Select(part => int.Parse(part, CultureInfo.InvariantCulture)).ToArray();
      Board board = boardStates[cell];
      // Every number but an 8B line's potential is a count, a row or a time.
      if (numbers.Take(code == "8A" ? 3 : 2).Any(n => n < 0)) return NACK.ToString();
      if (code == "8A")
      {
        values[cell + "8A"] = value;
        board.Pulse2Rows = Enumerable.Repeat("0", 2 * numbers[0]).ToArray();
      }
      else
      {
        if (2 * numbers[0] >= board.Pulse2Rows.Length) return NACK.ToString();
        board.Pulse2Rows[2 * numbers[0]] = parts[1];
        board.Pulse2Rows[2 * numbers[0] + 1] = parts[2];
      }
      values[cell + "8B"] = string.Join("!", new[] { values[cell + "8A"] }.Concat(board.Pulse2Rows));
      return ACK.ToString();
    }

    string Act(int cell, string code)
    {
      Board board;
      if (!boardStates.TryGetValue(cell, out board)) return NACK.ToString();
      switch (code)
      {
        case "15": Remote = true; return ACK.ToString();
        case "16": Remote = false; return ACK.ToString();
        case "08": board.Zero = Signal(board); return ACK.ToString();
        case "13": board.Marker = true; return ACK.ToString();
        case "28": board.Started = DateTime.UtcNow; board.Delivered = 0; return ACK.ToString();
        case "29": board.Started = null; return ACK.ToString();
        default: return NACK.ToString();
      }
    }

    string Query(string header, int cell, string code)
    {
      string value;
      Board board;
      switch (code)
      {
        case "5E":
        case "6E":
          return Frame(header, code, Status());
        case "5F":
          return Frame(header, code, Dump());
        case "73":
        case "7C":
          // No point ready, or none sent yet to send again: CAN (a NACK would leave the library waiting).
          value = !boardStates.TryGetValue(cell, out board) ? null : code == "73" ? DataPoints(cell, board) : board.LastBlock;
          return value == null ? CAN.ToString() : Frame(header, code, value);
        case "DA":
          value = injected ? "+1" : "+0";
          injected = false;
          return Frame(header, code, value);
      }
      if (!values.TryGetValue(cell + code, out value)) return NACK.ToString();
      return Frame(header, code, value);
    }

    /// <summary>'!'-separated "code#value": 12 device-wide slots, then 24 per board (Commands.CombinedStatus).</summary>
    string Status()
    {
      var entries = new List<string> { "84#+1", "3F#" + Number(1, "11").ToString("0.0", CultureInfo.InvariantCulture) + "°C",
        "79#0", "51#" + values["151"], "30#" + values["130"], "32#+0", "DE#+0", "DA#" + (injected ? "+1" : "+0"), "", "", "", "" };
      for (int cell = 1; cell <= Boards; cell++)
      {
        foreach (string code in StatusCellCodes)
          entries.Add(code + "#" + (code == "09" ? CellCurrent(cell) : values.TryGetValue(cell + code, out string value) ? value : "+0"));
        entries.AddRange(Enumerable.Repeat("", 24 - StatusCellCodes.Length));
      }
      return string.Join("!", entries);
    }

    /// <summary>Cell current in nA. A cell that is off reports 32762: before firmware 2.1 followed by the two unit
    /// characters, from 2.1 on (the driver's SpecialValues_Update_FW) by one.</summary>
    string CellCurrent(int cell)
    {
      if (Number(cell, "15") != 1) return int.Parse(values["18F"].Replace(".", "")) < 21 ? "32762nA" : "32762A";
      Board board = boardStates[cell];
      return (Signal(board) - board.Zero).ToString("0.000", CultureInfo.InvariantCulture) + "nA";
    }

    /// <summary>'!'-separated "code#value": the device-wide settings, then a block per board that starts with its mode (00).</summary>
    string Dump()
    {
      var entries = GlobalSettings.Select(code => code + "#" + values["1" + code]).ToList();
      for (int cell = 1; cell <= Boards; cell++)
        entries.AddRange(CellSettings.Select(setting => setting.Code + "#" + values[cell + setting.Code]));
      return string.Join("!", entries);
    }

    /// <summary>The points due since the acquisition started at the board's rate (74 Hz, or in Pulse mode one per
    /// total pulse time 22), at most 100, as " value_ccc000 ...": nA, counter from 001. Null when none is due.</summary>
    string DataPoints(int cell, Board board)
    {
      if (board.Started == null) return null;
      double rate = Math.Min(100, Number(cell, "00") == 2 ? 1000 / Number(cell, "22") : Number(cell, "74"));
      int due = Math.Min(100, (int)((DateTime.UtcNow - board.Started.Value).TotalSeconds * rate) - board.Delivered);
      if (due <= 0) return null;
      var points = new StringBuilder();
      for (int i = 0; i < due; i++)
      {
        board.Delivered++;
        double current = Number(cell, "15") == 1 ? Signal(board) - board.Zero : 0;
        // A marker shows as a 100 nA spike on the next point.
        if (board.Marker) current += 100;
        board.Marker = false;
        points.Append(" " + current.ToString("0.0000", CultureInfo.InvariantCulture) + "_" + (board.Delivered % 1000).ToString("000") + "000");
      }
      return board.LastBlock = points.ToString();
    }

    /// <summary>Raw cell current before autozero, in nA.</summary>
    static double Signal(Board board)
    {
      return 10 + 0.01 * (board.Delivered % 10);
    }

    double Number(int cell, string code)
    {
      string value;
      return values.TryGetValue(cell + code, out value) ? Number(value) : 0;
    }

    static double Number(string value)
    {
      double number;
      return double.TryParse(value.Split(' ')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : 0;
    }

    string Frame(string header, string code, string value)
    {
      string frame = header + value;
      // Memory reads (1C, 7A) are fixed-size: the library waits for 255 characters.
      if (code == "1C" || code == "7A") frame = frame.PadRight(253);
      frame = STX + frame.Replace('µ', 'æ').Replace('°', 'ø') + ETX;
      if (CrcCodes.Contains(code) && Number(1, "7D") == 1) frame += Crc(frame);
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
