/*
 * Turns command strings into framed bytes and takes received text apart again. CommandsHandler
 * checks 4-character command strings (cell, type, two-character id), maps ids to row numbers
 * through the Commands tables and builds STX…ETX frames. On receipt, IsEOL decides when a frame is
 * complete, TruncateFrame cuts the buffer to its last frame, and ParseData strips the header
 * through ExtractData and splits the payload. For commands 73, 7C, 5E and 6E, four checksum
 * characters may follow ETX; CheckSum computes them in the same code page 1252 used for frames.
 * COMUtils also lists serial ports and finds XPort devices by UDP broadcast.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Decade.Log;

namespace Welravex.DEliteProtocol
{
  internal static class CommandsHandler
  {
    /// <summary>
    /// Maps a two-character id to a row number. Numeric ids keep their value, so "05" gives 5.
    /// Lettered ids go through the parallel cmdTxt/cmdId arrays, so "0A" gives 100 and "5E" gives
    /// 129. Any action gives -2 whatever its id. cmdTxt lists "8F" twice, so IndexOf returns the
    /// first, which maps to 168.
    /// </summary>
    internal static int GetCmdIdx(string cmd, int cmdType)
    {
      int result = -1;
      bool parseSuccess = int.TryParse(cmd, out result);
      if (cmdType == Commands.Types.ACT)
      {
        result = -2;
      }
      else if (!parseSuccess)
      {
        int idx = Array.IndexOf(Commands.cmdTxt, cmd);
        if (idx >= 0)
        {
          result = Commands.cmdId[idx];
        }
      }
      return result;
    }

    /// <summary>
    /// When rowId is in globalPrmt and the command is not an action, the cell is forced to 1 and
    /// Msg is rebuilt. For example, rowId 42 with GET and "42" gives Ch0 1 and Msg "1142".
    /// Otherwise both refs are left as passed.
    /// </summary>
    internal static void SetCmdMsg(ref string Msg, ref int Ch0, string cmd, int cmdType, int rowId)
    {
      if (Array.IndexOf(Commands.globalPrmt, rowId) > -1 && cmdType != Commands.Types.ACT) //cmdType != 2 => not an action
      {
        Ch0 = 1;
        Msg = (Ch0).ToString() + (cmdType).ToString() + cmd;
      }
    }

    /// <summary>
    /// Layout is STX, msg, a value right-aligned in 10 characters, a unit left-aligned in 4, then
    /// ETX. For example, msg "1003", "500" and "mV" give 20 bytes. Command 8B and frames with
    /// neither value nor unit skip the padding.
    /// </summary>
    internal static byte[] GetBytesFrame(string cmd, string msg, string val, string unit)
    {
      if (val.Length > 0 || unit.Length > 0)
      {
        if (cmd != "8B") // 8B command length fixed to 34btyes (full line)
        {
          val = val.PadLeft(10, ' ');
          // µ and ° are swapped for æ and ø before encoding, and ExtractData swaps them back.
          unit = unit.PadRight(4, ' ').Replace('µ', 'æ').Replace('°', 'ø');
        }
      }
      string frame = UnicodeCtrls.STX + msg + val + unit + UnicodeCtrls.ETX;
      return COMUtils.Encoder.GetBytes(frame);
    }

    internal static bool In<T>(this T obj, params T[] args)
    {
      return args.Contains(obj);
    }

    /// <summary>
    /// Only these four commands carry a checksum after ETX, and only when checksums are enabled.
    /// IsEOL and ExtractChecksum use the same list.
    /// </summary>
    internal static bool ContainsCkSum(bool ckSum, string cmd)
    {
      return ckSum && cmd.In("73", "7C", "5E", "6E");
    }

    internal static bool IsXACK(string data, bool fromBegining = true)
    {
      // With fromBegining false, the last character is checked, through the last occurrence,
      // so an earlier ACK in the data (a checksum byte) does not hide it.
      int idx = fromBegining ? 0 : data.Length - 1;
      Func<char, int> indexOf = fromBegining ? (Func<char, int>)data.IndexOf : data.LastIndexOf;
      return indexOf(UnicodeCtrls.ACK) == idx ||
             indexOf(UnicodeCtrls.NACK) == idx ||
             indexOf(UnicodeCtrls.NACK0) == idx;
    }

    /// <summary>
    /// Decides whether the buffer holds a whole reply. With a checksum, ETX must sit exactly five
    /// from the end, followed by the four checksum characters: a 10-character buffer with ETX at
    /// index 5 ends. Commands 7A and 1C also need at least 255 characters.
    /// </summary>
    internal static bool IsEOL(string data, string cmd, bool withCksum)
    {
      try
      {
        bool retVal = false;

        switch (cmd)
        {
          case "73":
          case "7C":
          case "5E":
          case "6E":

            if (withCksum && data.Length > 5)
            {
              if ((data.Substring(data.Length - 5, 1) == UnicodeCtrls.ETX.ToString()))
              {
                retVal = true;
                break;
              }
            }
            
            // Reached only when the checksum test did not break, so with checksums on, an ETX
            // elsewhere does not end the frame.
            if (!withCksum && data.IndexOf(UnicodeCtrls.ETX) > 0)
            {
              retVal = true;
            }
            break;

          case "7A":
          case "1C":
            if (data.IndexOf(UnicodeCtrls.ETX) > 0 && data.Length >= 255)
            {
              retVal = true;
            }
            break;

          default:
            if (data.IndexOf(UnicodeCtrls.ETX) > 0)
            {
              retVal = true;
            }
            break;
        }
        return retVal;
      }
      catch (Exception e)
      {
        // Out-of-range indexing counts as an unfinished frame; any other exception is rethrown.
        if (e is ArgumentOutOfRangeException)
        {
          return false;
        }
        throw e;
      }
    }

    /// <summary>
    /// Gives the last 4 characters for checksum commands and null for the rest. Data shorter than
    /// four characters gives the CKSUM_ERR status text.
    /// </summary>
    internal static string ExtractChecksum(string data, string cmd)
    {
      try
      {
        return cmd.In("73", "7C", "5E", "6E") ? data.Substring(data.Length - 4) : null;
      }
      catch
      {
        return Commands.Status.CKSUM_ERR;
      }
    }

    internal static string TruncateFrame(string data, bool ckSum)
    {
      string result = data;

      int idxSTX = data.LastIndexOf(UnicodeCtrls.STX);
      // A checksum byte can equal STX. So when the last STX falls in the final five characters,
      // the search is repeated without the four checksum characters.
      if (data.Length > 5 & ckSum && idxSTX >= (data.Length - 5))
      {
        idxSTX = data.Substring(0, data.Length - 4).LastIndexOf(UnicodeCtrls.STX);
      }
      result = idxSTX <= 0 ? data : data.Substring(idxSTX);

      data = result;
      // A trailing acknowledge code replaces the whole result. The exception is when checksums are
      // on and ETX sits just before the checksum; there the last character is a checksum byte that
      // only matches an acknowledge code.
      int idxXACK = IsXACK(data, false) ? data.Length - 1 : -1;
      if (idxXACK != -1)
      {
        int idxETX = data.IndexOf(UnicodeCtrls.ETX);
        if (!ckSum || (ckSum && idxETX < (data.Length - 5)))
        {
          result = data[idxXACK].ToString();
        }
      }

      return result;
    }

    /// <summary>
    /// Returns acknowledge replies unchanged, otherwise the text after STX up to ETX or to the end.
    /// For example, STX "1003ABC" ETX gives "1003ABC". Any exception yields null.
    /// </summary>
    internal static string TrimCtrls(string data)
    {
      try
      {
        return IsXACK(data, true) ? data : data.Substring(data.IndexOf(UnicodeCtrls.STX) + 1,
          (data.IndexOf(UnicodeCtrls.ETX) > 0 ? data.IndexOf(UnicodeCtrls.ETX) : data.Length) - 1);
      }
      catch (Exception e)
      {
        return null;
      }
    }

    /// <summary>
    /// Skips STX plus the 4-character header and drops ETX. For example, STX "1177" "V1.2" ETX has
    /// ETX at 9, so Substring(5, 4) gives "V1.2". Without STX the header is taken to start at index
    /// 0. Padding is trimmed. Acknowledge replies and INIT pass through; failures give null.
    /// </summary>
    internal static string ExtractData(string data)
    {
      if (data == string.Empty)
      {
        return string.Empty;
      }
      try
      {
        string result = IsXACK(data, true) || data.Equals(Commands.Status.INIT) ? data :
          data.Substring(data.IndexOf(UnicodeCtrls.STX) >= 0 ? data.IndexOf(UnicodeCtrls.STX) + 5 : 4, 
          (data.IndexOf(UnicodeCtrls.ETX) >= 0 ? data.IndexOf(UnicodeCtrls.ETX) - 5 : data.Length - 4)).
          Trim().Replace("æ", "µ").Replace("ø", "°");
        return result;
      }
      catch (Exception e)
      {
        return null;
      }
    }

    /// <summary>
    /// Multi-parameter replies split on '!', 73 and 7C split on spaces with empty entries dropped,
    /// and everything else stays one item. Null gives null, empty gives an empty array, and an
    /// exception gives null.
    /// </summary>
    internal static string[] ParseData(string data, string cmdId)
    {
      if (data == null)
      {
        return null;
      }
      if (data == string.Empty)
      {
        return new string[] { };
      }
      try
      {
        data = ExtractData(data);
        switch (cmdId)
        {
          case "5E":
          case "6E":
          case "5F":
          case "8A":
          case "8B":
            return data.Split('!');

          case "73":
          case "7C":
            return data.Split(' ').Where(x => !string.IsNullOrEmpty(x)).ToArray();

          default:
            return new string[] { data };

        }
      }
      catch (Exception e)
      {
        return null;
      }
    }

    /// <summary>
    /// Reads a reply header with no range checks: "1103" gives cell 1, type 1, id "03". A non-digit
    /// cell or type gives null, and input under four characters throws.
    /// </summary>
    internal static DEliteCommand ParseReceivedCommand(string StringCommand)
    {
      int ch0;
      if (!int.TryParse(StringCommand.Substring(0, 1), out ch0)) return null;

      int cmdType;
      if (!int.TryParse(StringCommand.Substring(1, 1), out cmdType)) return null;

      string cmdId = StringCommand.Substring(2, 2);

      return new DEliteCommand(ch0, cmdType, cmdId);
    }

    /// <summary>
    /// Accepts cell 1 to 4, type SET, GET or ACT, and an id that is a non-negative number or listed
    /// in cmdTxt. "2105" passes and "0105" fails on the cell. SET on 7A or 1C throws
    /// UnauthorizedAccessException, which is rethrown as is. Every other failure, including a
    /// string too short for Substring, becomes a ProtocolException naming the string.
    /// </summary>
    internal static DEliteCommand ParseStringCommand(string StringCommand)
    {
      try
      {
        bool retVal;
        int ch0;
        retVal = int.TryParse(StringCommand.Substring(0, 1), out ch0);
        if (!retVal || ch0 == 0 || ch0 > 4)
        {
          throw new Exception("Invalid or unsupported cell");
        }

        int cmdType;
        retVal = int.TryParse(StringCommand.Substring(1, 1), out cmdType);
        if (!retVal || !cmdType.In(0, 1, 2))
        {
          throw new Exception("Invalid command type");
        }

        string cmdId = StringCommand.Substring(2, 2);
        int cmdVal;
        retVal = int.TryParse(cmdId, out cmdVal);
        if ((retVal && cmdVal < 0) || (!retVal && Array.IndexOf(Commands.cmdTxt, cmdId) < 0))
        {
          throw new Exception("Invalid command id");
        }

        if (cmdType == Commands.Types.SET && cmdId.In("7A", "1C"))
        {
          throw new UnauthorizedAccessException("Cannot overwrite serial numbers");
        }

        return new DEliteCommand(ch0, cmdType, cmdId);
      }
      catch (Exception e)
      {
        if (e is UnauthorizedAccessException)
        {
          throw e;
        }

        throw new ProtocolException("Misformed command string [" + StringCommand + "]: " + e.Message);
      }
    }

  }

  public static class COMUtils
  {
    /// <summary>
    /// Code page 1252 is single-byte, so character positions such as the checksum offset match the
    /// encoded bytes.
    /// </summary>
    public static Encoding Encoder
    {
      get
      {
        return Encoding.GetEncoding(1252);
      }
    }

    public static string[] GetIPv4Address(string strHostName)
    {
      var ipHostInfo = System.Net.Dns.GetHostEntry(strHostName);
      string strIPAddress = string.Empty;
      List<string> lstAddresses = new List<string>();

      foreach (var address in ipHostInfo.AddressList)
      {
        if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
        {
          strIPAddress = address.ToString();
          lstAddresses.Add(strIPAddress);
        }
      }
      return lstAddresses.ToArray();
    }

    public static string[] DiscoverXPort()
    {
      return DiscoverXPort(
        GetIPv4Address(System.Net.Dns.GetHostName()));
    }

    public static string[] DiscoverXPort(string strHostName)
    {
      return DiscoverXPort(
        GetIPv4Address(strHostName));
    }

    /// <summary>
    /// For each address, sends a 4-byte query to UDP port 30718 on that address with its last octet
    /// set to 255. Replies are then read for 500 ms, each Receive waiting at most 300 ms. A reply
    /// whose byte 8 is 0x58 is listed as "address / MAC". The MAC is the last 6 bytes in
    /// BitConverter's hyphenated hex, 17 characters.
    /// </summary>
    public static string[] DiscoverXPort(string[] IPv4Addresses)
    {
      var client = new System.Net.Sockets.UdpClient();
      client.Client.ReceiveTimeout = 300;
      var requestData = new byte[] { 0x00, 0x00, 0x00, 0xF6 };

      System.Net.IPEndPoint endPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
      List<string> lstXPorts = new List<string>();
      try
      {
        foreach (var ipStrAddress in IPv4Addresses)
        {
          var brdCastIp = ipStrAddress.Substring(0, ipStrAddress.LastIndexOf('.')) + ".255";
          client.Send(requestData, requestData.Length, brdCastIp, 30718);

          var timer = System.Diagnostics.Stopwatch.StartNew();
          while (timer.ElapsedMilliseconds < 500)
          {
            try
            {
              var receiveBytes = client.Receive(ref endPoint);
              var receiveString = BitConverter.ToString(receiveBytes);
              var macAddress = receiveString.Substring(receiveString.Length - (6 * 3 - 1), 6 * 3 - 1);
              if (receiveBytes[8] == 0x58)    // Found XPort
              {
                lstXPorts.Add(endPoint.Address.ToString() + " / " + macAddress);
              }
            }
            catch (System.Net.Sockets.SocketException se)
            {
              // Receive timeouts only end one wait. Other socket errors, and any failure, end the
              // whole discovery with a DEliteException; the client is closed in every case.
              if (!se.SocketErrorCode.Equals(System.Net.Sockets.SocketError.TimedOut))
              {
                throw new DEliteException("Unexpected Socket error", se);
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        throw new DEliteException("Failed to discover XPorts: " + e.Message, e);
      }
      finally
      {
        client.Close();
      }

      return lstXPorts.ToArray();
    }

    public static string[] DiscoverCOMPort()
    {
      List<string> comPorts = new List<string>();

      var ports = System.IO.Ports.SerialPort.GetPortNames();
      foreach (var port in ports)
      {
        comPorts.Add(port);
      }

      return comPorts.ToArray();
    }

    /// <summary>
    /// Computes a CRC-32 (reflected polynomial 0xEDB88320, all-ones start and final XOR) over the
    /// 1252 bytes of the input. "123456789" gives CB F4 39 26.
    /// </summary>
    public static string CheckSum(string inComing)
    {
      var chars = COMUtils.Encoder.GetBytes(inComing);
      var encoder = COMUtils.Encoder;

      byte[] checkSumBytes = new byte[4];
      uint crc32 = uint.MaxValue;
      try
      {
        for (int i = 0; i < inComing.Length; i++)
        {
          crc32 = crc32 ^ chars[i];
          for (int j = 1; j <= 8; j++)
          {
            if ((crc32 & 1) > 0)
              crc32 = (crc32 >> 1) ^ 0xEDB88320;
            else crc32 = crc32 >> 1;
          }

        }
        crc32 = crc32 ^ uint.MaxValue;
        string checkSumUnpaddedHex = crc32.ToString("X");
        // Pads to 8 hex digits: 0x1A2B becomes "00001A2B".
        string checkSumPaddedHex = "0000000" + checkSumUnpaddedHex;
        checkSumPaddedHex = checkSumPaddedHex.Substring(checkSumPaddedHex.Length - 8);

        // The 8 hex digits become 4 bytes, most significant first, and 1252 turns them into the
        // 4-character form that ExtractChecksum takes from a reply.
        for (int i = 0; i < 4; i++)
          checkSumBytes[i] = Convert.ToByte(checkSumPaddedHex.Substring(i * 2, 2), 16); //2 digits -> 8 bits, i.e. 1 byte.

        return encoder.GetString(checkSumBytes);
      }
      catch (Exception e)
      {
        throw new DEliteException("Failed to check the data integrity (checksum): " + e.Message, e);
      }
    }
  }
}
