using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.GenericInterfaces;
using Agilent.RapidControl.KeyValueInterfaces;
using Agilent.RapidControl.ProcessInterfaces;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.Types;
using Welravex.DeviceSimulator;
using Welravex.RCNet.DecadeElite;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.Properties;
using Welravex.RCNet.Helper;
using Xunit;

namespace Welravex.Tests
{
  /// <summary>The driver's classes as the data system joins them, against the device stand-in on loopback.</summary>
  public class DriverTests : IDisposable
  {
    /// <summary>
    /// Set by Connect, or directly by a test that skips initialisation, so Dispose treats both as
    /// possibly null.
    /// </summary>
    SimulatedDevice device;
    ControlIF driver;
    /// <summary>
    /// Holds the local-language text of each LogError, which is the second of its three arguments.
    /// </summary>
    readonly List<string> logs = new List<string>();
    /// <summary>
    /// Each DeviceNotification is stored as type, colon and XML, so tests match the type with
    /// StartsWith and the payload with Contains.
    /// </summary>
    readonly List<string> notifications = new List<string>();
    readonly List<EDeviceConnectionStates> connectionStates = new List<EDeviceConnectionStates>();

    string Config()
    {
      var config = new ConfigurationObject { NumberOfCells = 1 };
      config.ConnectionInfo.Type = DEliteConnectionInfo.ConnTypeTCP;
      config.ConnectionInfo.Address = "127.0.0.1";
      config.ConnectionInfo.Port = device.Port;
      SerializableHelper.GetXml(config, out string xml);
      return xml;
    }

    /// <summary>
    /// A SimulatedDevice subclass can be passed in to change single answers. The handlers are
    /// attached before SetConfigSettings and InitializeDevice so that anything those calls raise is
    /// captured.
    /// </summary>
    void Connect(SimulatedDevice simulated = null)
    {
      device = simulated ?? new SimulatedDevice();
      device.Start(0);
      driver = new ControlIF();
      driver.LogError += (code, local, english) => logs.Add(local);
      driver.DeviceNotification += (type, xml) => notifications.Add(type + ":" + xml);
      driver.SetDeviceConnectionState += state => connectionStates.Add(state);
      driver.SetConfigSettings(Config());
      driver.InitializeDevice();
    }

    public void Dispose()
    {
      // Null-conditional because a test can fail before these are assigned; the monitor-trace test
      // leaves the driver uninitialised.
      driver?.TerminateDevice();
      device?.Stop();
    }

    StatusDataObject Status()
    {
      driver.GetDeviceStatus(out string xml);
      Assert.True(SerializableHelper.SetXml(out StatusDataObject status, xml));
      return status;
    }

    /// <summary>
    /// Polls read every 100 ms until done holds, for at most 100 sleeps (t runs 0, 100, … 9900),
    /// which is about ten seconds. The final assert fails the test on timeout, and the last value
    /// read is returned. For example, a condition first true on the third read returns after two
    /// sleeps.
    /// </summary>
    static T WaitFor<T>(Func<T> read, Func<T, bool> done)
    {
      T value = read();
      for (int t = 0; t < 10000 && !done(value); t += 100)
      {
        Thread.Sleep(100);
        value = read();
      }
      Assert.True(done(value));
      return value;
    }

    /// <summary>
    /// Starts from a default MethodDataObject, so only the fields the lambda sets differ from the
    /// defaults.
    /// </summary>
    static string MethodXml(Action<MethodDataObject> change)
    {
      var method = new MethodDataObject();
      change(method);
      SerializableHelper.GetXml(method, out string xml);
      return xml;
    }

    // Host-side objects the data system hands in.
    class KeyValueBool : IRCKeyValueBool
    {
      public string ID { get; set; }
      public bool Value { get; set; }
    }

    class InitFlags : IRCInitializeDeviceFlags
    {
      public bool BaselineCheck { get { return false; } }
      public bool Preview { get { return false; } }
      public bool Shutdown { get { return false; } }
    }

    [Fact]
    public void Connect_IdentifiesTheDevice_StaysOfflineWithoutLicence_AndTerminates()
    {
      Connect();
      // The list keeps every state change, so this checks that full control was reached at some
      // point, not that it is current.
      Assert.Contains(EDeviceConnectionStates.FullControl, connectionStates);
      Assert.Contains(notifications, n => n.StartsWith("ConfigurationChanged") && n.Contains("C0001") && n.Contains("D0001"));
      // Local texts come with the device name in front.
      Assert.Contains("ECD - " + Resources.Warning_NoLicense, logs);
      Assert.Contains(logs, l => l.StartsWith("ECD - Device initialized (FW 2.0"));
      Assert.Equal(EDeviceReadyStates.Offline, driver.GetBasicStates().ReadyState);
      Assert.True(device.Remote);

      driver.DoDirectControl(CommandSerializer<int>.Serialize(ControlIF.DirectControlCellOnOff, -1));
      Assert.Equal("+0", device.Get(1, "15"));
      driver.DoDirectControl(CommandSerializer<int>.Serialize(ControlIF.DirectControlValve, 1));
      Assert.Contains("ECD - " + string.Format(Resources.Info_ValveSent, "Inject"), logs);
      // Round-trips the test configuration, renames it and sends it as a control command, which
      // the driver answers with a ConfigurationChanged notification carrying the new name.
      SerializableHelper.SetXml(out ConfigurationObject control, Config());
      control.DeviceName = "ECD 9";
      driver.DoDirectControl(CommandSerializer<ConfigurationObject>.Serialize(ControlIF.DirectControlControl, control));
      Assert.Contains(notifications, n => n.StartsWith("ConfigurationChanged") && n.Contains("ECD 9"));

      driver.TerminateDevice();
      Assert.False(device.Remote);
      Assert.Equal(EDeviceConnectionStates.Offline, connectionStates.Last());
    }

    [Fact]
    public void StatusFrame_IsParsedIntoTheDeviceStatus()
    {
      Connect();
      StatusDataObject status = WaitFor(Status, s => s.cellStatus != null && s.cellStatus[0] == Resources.IC_Status_OK);
      Assert.Equal(35.0, status.ovenTemperature);
      Assert.True(status.valveIsLoading);
      Assert.Equal("DC", status.cellMode[0]);
      Assert.Equal("10 nA", status.rangeCellCurrent[0]);
      Assert.InRange(status.cellCurrentUncomp[0], 10, 10.1);

      driver.DoDirectControl(CommandSerializer<int>.Serialize(ControlIF.DirectControlCellOnOff, -1));
      status = WaitFor(Status, s => s.cellStatus[0] == Resources.IC_Status_CellOff);
      Assert.Equal(0, status.cellCurrentUncomp[0]);
    }

    /// <summary>Refuses a SET of the DC range.</summary>
    class RangeRefusingDevice : SimulatedDevice
    {
      /// <summary>
      /// Requests starting with 1001 get a single control character instead of a regular answer.
      /// Every other request is answered as usual, so connecting still works.
      /// </summary>
      public override string Answer(string request)
      {
        return request.StartsWith("1001") ? "\u0015" : base.Answer(request);
      }
    }

    [Fact]
    public void SetRefusedByTheDevice_FailsTheDownload()
    {
      Connect(new RangeRefusingDevice());
      string method = MethodXml(m => { m.CellObjects[0].Mode = "DC"; m.CellObjects[0].Range = "100 µA"; });

      // The refusal surfaces three ways: DownloadSettings throws, the error state becomes Error,
      // and the error info names the refused command.
      Assert.Throws<RCFatalException>(() => driver.DownloadSettings(method, null));
      Assert.Equal(EDeviceErrorStates.Error, driver.GetBasicStates().ErrorState);
      Assert.Contains(driver.GetBasicStateInfos().ErrorInfo, info => info.Contains("Unknown command 1001"));
    }

    [Fact]
    public void DataPoints_ReachTheMonitorTraceWithTheirCounter()
    {
      Connect();
      var values = new List<double>();
      var times = new List<double>();
      // Each poll's points are appended until at least ten have been collected; a null array
      // counts as empty.
      WaitFor(() =>
      {
        driver.GetMonitorTraceData(1, out IRCMonitorTraceDataInfo info, out double[] time, out double[] data);
        values.AddRange(data ?? new double[0]);
        times.AddRange(time ?? new double[0]);
        return values.Count;
      }, count => count >= 10);
      Assert.All(values, value => Assert.InRange(value, 10, 10.1));
      // The driver times the points by their counter at the data rate (10 Hz).
      Assert.All(times.Zip(times.Skip(1), (a, b) => b - a), step => Assert.Equal(0.1, step, 3));
      Assert.Equal(EDeviceErrorStates.NoError, driver.GetBasicStates().ErrorState);
    }

    [Fact]
    public void MonitorTrace_BeforeTheDeviceConnects_IsEmpty()
    {
      device = new SimulatedDevice();
      device.Start(0);
      driver = new ControlIF();
      driver.SetConfigSettings(Config());
      driver.GetMonitorTraceData(1, out IRCMonitorTraceDataInfo info, out double[] time, out double[] data);
      // Assert.Empty also fails on null, so both arrays must be present and empty.
      Assert.Empty(data);
      Assert.Empty(time);
    }

    [Fact]
    public void Download_ReachesTheDevice_AndUploadReadsItBack()
    {
      Connect();
      driver.DownloadSettings(MethodXml(m => { m.OvenTemperature = 40; m.CellObjects[0].Mode = "DC"; }), null);
      // Keeps the first space-separated token and drops a leading plus, so "+40 …" becomes "40".
      Assert.Equal("40", device.Get(1, "11").Split(' ')[0].TrimStart('+'));

      driver.UploadSettings(out string uploaded);
      Assert.True(SerializableHelper.SetXml(out MethodDataObject method, uploaded));
      Assert.Equal(40, method.OvenTemperature);
    }

    [Fact]
    public void Run_StopsAtTheReadyCheck_WithoutLicence()
    {
      Connect();
      driver.DownloadSettings(MethodXml(m => m.UseTemperatureControl = false), null);
      // Run initialisation and the system-ready signal both succeed. Only the injection-ready
      // check reports Busy, with the missing licence as its not-ready text.
      driver.InitializeDeviceForRun(new InitFlags());
      Assert.True(driver.IsDeviceInitializedForRun());
      driver.SystemIsReadyForRun();
      Assert.Equal(EDeviceReadyForInjection.Busy, driver.IsDeviceReadyForInjection());
      Assert.Equal(Resources.Warning_NoLicense, Status().notReadyInfo);
      Assert.Equal(EDeviceReadyStates.Offline, driver.GetBasicStates().ReadyState);
    }

    [Fact]
    public void RequestsAndResources_AnswerAndChangeTheMethod()
    {
      Connect();
      driver.DoRequestResponse(CommandBase.Serialize(ControlIF.RequestRuntime), out string runtime);
      Assert.Contains("<Parameter>60</Parameter>", runtime);

      // A method holding three cells is downloaded and comes back whole.
      driver.DownloadSettings(MethodXml(m =>
      {
        m.NumberOfAvailableCells = 3;
        m.CellObjects = new[] { new MethodDataObject.CellDataObject(), new MethodDataObject.CellDataObject(), new MethodDataObject.CellDataObject() };
      }), null);
      // Counts the cellObjects elements in the driver's answer to the method request, so all three
      // cells must survive download and serialization.
      driver.DoRequestResponse(CommandBase.Serialize(ControlIF.RequestMethod), out string methodXml);
      Assert.Equal(3, XDocument.Parse(methodXml).Descendants("cellObjects").Count());

      driver.GetResourceInterface("config", out IRCResources config);
      config.GetResourceProperty("DetectorSerialNumber", out IRCKeyValue serial);
      Assert.Equal("D0001", ((IRCKeyValueString)serial).Value);

      driver.GetResourceInterface("method", out IRCResources method);
      // A method resource set through this interface changes the driver's method, is announced as
      // MethodChanged and reads back through the same interface.
      Assert.Equal(EResourceResult.eOK, method.SetResourceProperty(new KeyValueBool { ID = "UsePostTime", Value = true }).ResourceResult);
      Assert.Contains(notifications, n => n.StartsWith("MethodChanged"));
      method.GetResourceProperty("UsePostTime", out IRCKeyValue read);
      Assert.True(((IRCKeyValueBool)read).Value);
      Assert.Equal(EResourceResult.eUnknownID, method.GetResourceProperty("NoSuchKey", out read).ResourceResult);
    }

    [Fact]
    public void GenericInitialize_IsRelayedToTheDriver()
    {
      Connect();
      var generic = new GenericIF();
      // GenericIF only emits XML through its DirectControl event, and the test relays that XML to
      // the driver.
      generic.DirectControl += xml => driver.DoDirectControl(xml);
      generic.SetConfigSettings(Config());
      generic.GetAllItems(out IRCGenericItemBase[] items);
      // Item 0 is fed the driver's current status on each poll until it reports itself enabled;
      // only then is it executed.
      WaitFor(() =>
      {
        driver.GetDeviceStatus(out string status);
        ((IRCGenericItemStatus)items[0]).SetDeviceStatus(status);
        return items[0].Enabled;
      }, enabled => enabled);

      ((IRCGenericItemAction)items[0]).Execute();
      Assert.Contains("ECD - " + Resources.Info_Init_Executed, logs);
      Assert.Equal(EDeviceErrorStates.NoError, driver.GetBasicStates().ErrorState);
    }
  }
}
