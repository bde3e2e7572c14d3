using System;
using Welravex.DEliteProtocol;
using Welravex.DeviceSimulator;
using Xunit;

// The tests share the discovery port of the device stand-in.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Welravex.Tests
{
  public class ProtocolTests : IDisposable
  {
    readonly SimulatedDevice device;

    public ProtocolTests()
    {
      device = new SimulatedDevice();
      device.Start(0);
    }


    public void Dispose() { device.Stop(); }

    DEliteDevice Identify()
    {
      var dev = new DEliteDevice();
      dev.DoConnect("127.0.0.1", device.Port);
      dev.InitDevice(4);
      return dev;
    }

    [Fact]
    public void InitDevice_IdentifiesTheDeviceWithoutLicence()
    {
      var dev = Identify();
      Assert.True(device.Remote);
      Assert.Equal("DECADE Elite", dev.DeviceType);
      Assert.Equal(1, dev.NumberOfBoards);
      Assert.Equal("2.0", dev.FirmwareRevision);
      // The sensor serial number has more than one field, and only the part after the colon is
      // compared.
      Assert.Equal("S0001", dev.SensorSN.Split(':')[1]);
      Assert.Equal("C0001", dev.ControlSN);
      Assert.Equal("D0001", dev.DetectorSN);
      Assert.False(dev.IsLicensed);
      dev.DoClose();
      Assert.False(device.Remote);
      Assert.False(dev.IsConnected);
    }

    [Fact]
    public void ErrorPaths_RefusedCommandAndNoLink()
    {
      var dev = Identify();
      Assert.Throws<ProtocolException>(() => dev.DoQuery("1199"));
      dev.DoClose();
      // A DEliteDevice that never connected and one that has been closed both throw
      // NotConnectedException.
      Assert.Throws<NotConnectedException>(() => new DEliteDevice().InitDevice(4));
      Assert.Throws<NotConnectedException>(() => dev.DoQuery("1177"));
    }

    [Fact]
    public void DiscoverXPort_FindsTheDeviceOnLoopback()
    {
      Assert.Contains("127.0.0.1 / 00-20-4A-00-00-01", COMUtils.DiscoverXPort(new[] { "127.0.0.1" }));
    }
  }

  public class ChecksumTests
  {
    // Answers like the stand-in, but sends a data point whose CRC does not match.
    class BadChecksumDevice : SimulatedDevice
    {
      /// <summary>
      /// Only requests starting with 1173 are changed, so connecting and identification still pass.
      /// </summary>
      public override string Answer(string request)
      {
        return request.StartsWith("1173") ? "\u00021173 1.500_001000\u0003XXXX" : base.Answer(request);
      }
    }

    [Fact]
    public void WrongChecksum_RaisesCheckSumException()
    {
      var device = new BadChecksumDevice();
      device.Start(0);
      try
      {
        var dev = new DEliteDevice();
        dev.DoConnect("127.0.0.1", device.Port);
        dev.InitDevice(4);
        Assert.Throws<CheckSumException>(() => dev.DoQuery("1173"));
        dev.DoClose();
      }
      finally
      {
        device.Stop();
      }
    }
  }

  public class LinkTests : IDisposable
  {
    // Answers like the stand-in, but sends 1173 a stale checksummed frame followed by an ACK, and drops the link on 1198.
    class OddDevice : SimulatedDevice
    {
      public override string Answer(string request)
      {
        if (request == "1198") throw new System.IO.IOException("link dropped");
        if (!request.StartsWith("1173")) return base.Answer(request);
        // A stale frame whose checksum holds an ACK byte.
        for (int i = 0; ; i++)
        {
          // i is right-aligned in ten characters between the frame markers.
          string frame = "\u00021173" + i.ToString().PadLeft(10) + "\u0003";
          if (Crc(frame).Contains("\u0006")) return frame + Crc(frame) + "\u0006";
        }
      }
    }

    readonly OddDevice device = new OddDevice();
    readonly DEliteDevice dev = new DEliteDevice();

    /// <summary>
    /// Each test starts out connected and identified, and Dispose closes both ends.
    /// </summary>
    public LinkTests()
    {
      device.Start(0);
      dev.DoConnect("127.0.0.1", device.Port);
      dev.InitDevice(4);
    }

    public void Dispose() { dev.DoClose(); device.Stop(); }

    [Fact]
    public void TrailingAckAfterAChecksummedFrame_IsTheAnswer()
    {
      // The query yields a single empty field, so the checksummed frame is passed over and the
      // trailing character is taken as the answer.
      Assert.Equal(new[] { "" }, dev.DoQuery("1173", timeout: 2000));
    }

    [Fact]
    public void LinkDroppedByTheDevice_FailsTheWaitingQuery()
    {
      // The closure reaches the waiting query at once, and the link is down.
      Assert.Throws<ArgumentNullException>(() => dev.DoQuery("1198", timeout: 2000));
      // After the failed query, the client reports the link as down.
      Assert.False(dev.IsConnected);
    }
  }
}
