using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.RapidControl.ProcessInterfaces;
using Agilent.RapidControl.Types;
using Welravex.DeviceSimulator;
using Welravex.RCNet.DecadeElite;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.Timetable;
using Welravex.RCNet.Helper;
using Xunit;

namespace Welravex.Tests
{
  public class MethodAndConfigTests
  {
    /// <summary>
    /// Passing true lets Activator use a non-public constructor. The instance gets a default
    /// configuration before any method call is made on it.
    /// </summary>
    static object CreateProcessIF()
    {
      // ProcessIF is internal: the data system creates it by reflection.
      object process = Activator.CreateInstance(typeof(ControlIF).Assembly.GetType("Welravex.RCNet.DecadeElite.ProcessIF"), true);
      SerializableHelper.GetXml(new ConfigurationObject(), out string config);
      ((IRCProcessIFMethod)process).SetConfigSettings(config);
      return process;
    }

    [Fact]
    public void MethodServices_ValidateReportAndAuditTheMethod()
    {
      object process = CreateProcessIF();
      var methods = (IRCProcessIFMethod)process;
      // The default method is loaded and must validate, and it must also be consistent with
      // itself.
      methods.GetDefaultMethodSettings(out string defaults);
      methods.SetMethodSettings(defaults);
      Assert.True(methods.ValidateEntireMethod());
      Assert.Equal(EConsistentMethod.Consistent, ((IRCProcessIFMethodResolution)process).IsConsistentMethod(defaults, out string inconsistencies));

      // The report names each parameter.
      XDocument report = XDocument.Parse(((IRCProcessIFFormatMethodSettingsXML)process).FormatMethodSettingsXML());
      // Every Parameter element must carry a non-empty Name; the default oven temperature is
      // reported as 35.
      var parameters = report.Descendants("Parameter").ToList();
      Assert.Contains(parameters, p => (string)p.Attribute("Name") == "Oven temperature" && (string)p.Attribute("Value") == "35");
      Assert.All(parameters, p => Assert.False(string.IsNullOrEmpty((string)p.Attribute("Name"))));

      // The audit trail names the changed parameter with both values.
      SerializableHelper.SetXml(out MethodDataObject changed, defaults);
      changed.OvenTemperature = 40;
      SerializableHelper.GetXml(changed, out string changedXml);
      // Compares the defaults with a copy whose oven temperature is 40, so the audit text must
      // name the parameter together with 35 and 40.
      string audit = ((IRCProcessIFMethodSettingsAuditTrailXML)process).GetMethodSettingsAuditTrailXML(defaults, changedXml);
      Assert.Contains(XDocument.Parse(audit).Descendants("AuditTrailText"), t => t.Value.Contains("Oven temperature") && t.Value.Contains("35") && t.Value.Contains("40"));

      // XML that is not a method is rejected with RCFatalException.
      Assert.Throws<RCFatalException>(() => methods.SetMethodSettings("<not a method/>"));
    }

    [Fact]
    public void TimeTableEditor_EditsTheECellAsTextAndAChoiceAsACombo()
    {
      // DecadeActions is internal; MethodUI hands its DC actions to the editor.
      var actions = (ActionProperties[])typeof(ControlIF).Assembly.GetType("Welravex.RCNet.DecadeElite.Timetable.DecadeActions")
        .GetMethod("GetDecadeDCActions").Invoke(null, new object[] { true, true, false });
      // Action IDs are looked up by display name, so the test does not depend on how the IDs are
      // formed.
      string eCell = actions.Single(a => a.DisplayName == "Sensor E Cell").ActionID;
      string range = actions.Single(a => a.DisplayName == "Sensor range").ActionID;
      using (var form = new Form())
      {
        var editor = new TimeTableEditor { Dock = DockStyle.Fill };
        form.Controls.Add(editor);
        form.Show();
        editor.SetTimeTable(actions, new[] { new TimeTableEntry(60, eCell, "0.5"), new TimeTableEntry(120, range, "100 nA") });
        // Controls.Find with true searches nested controls, so the grid is found inside the
        // editor.
        var grid = (DataGridView)editor.Controls.Find("gridTimeTable", true)[0];
        int value = 2; // time, action, value
        // The same value column gets a text box for the E cell row and a combo box for the range
        // row, so the editing control is chosen per action.
        Assert.Equal(typeof(DataGridViewTextBoxEditingControl), grid.Rows[0].Cells[value].EditType);
        Assert.Equal(typeof(DataGridViewComboBoxEditingControl), grid.Rows[1].Cells[value].EditType);
      }
    }

    [Fact]
    public void ConfigUI_RetrievesTheDeviceAndSavesTheConfiguration()
    {
      var device = new SimulatedDevice();
      device.Start(0);
      try
      {
        var seed = new ConfigurationObject();
        seed.ConnectionInfo.Type = DEliteConnectionInfo.ConnTypeTCP;
        seed.ConnectionInfo.Address = "127.0.0.1";
        seed.ConnectionInfo.Port = device.Port;
        SerializableHelper.GetXml(seed, out string xml);

        using (var ui = new ConfigUI())
        {
          ui.SetConfigSettings(xml);
          Assert.True(ui.ValidateConfigSettings());
          ui.GetConfigSettings(out string saved);
          Assert.True(SerializableHelper.SetXml(out ConfigurationObject config, saved));
          Assert.Equal("C0001", config.ControlBoardSerialNumber);
          Assert.Equal("2.0", config.FirmwareRev);
          Assert.Equal(device.Port, config.ConnectionInfo.Port);
        }
        Assert.False(device.Remote);
      }
      finally
      {
        device.Stop();
      }
    }

    [Fact]
    public void ConfigUI_NameEditsMarkTheConfigurationDirtyAndTypeAndUnitsAreKept()
    {
      var seed = new ConfigurationObject { DeviceName = "ECD 1", DeviceType = "DECADE Elite", DeviceFullType = "DECADE Elite ECD" };
      seed.ConnectionInfo.Type = DEliteConnectionInfo.ConnTypeTCP;
      // No device answers there, so the configuration stays as loaded.
      var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
      closed.Start();
      seed.ConnectionInfo.Address = "127.0.0.1";
      seed.ConnectionInfo.Port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
      closed.Stop();
      seed.ICUnits[0] = "µA";
      SerializableHelper.GetXml(seed, out string xml);

      using (var ui = new ConfigUI())
      {
        ui.SetConfigSettings(xml);
        // Dirty compares against the loaded values: renaming sets it, and restoring the original
        // name clears it again.
        Assert.False(ui.IsDirty());
        var name = ui.Controls.Find("textDeviceName", true)[0];
        name.Text = "ECD 2";
        Assert.True(ui.IsDirty());
        name.Text = "ECD 1";
        Assert.False(ui.IsDirty());

        // Fields the UI does not edit, such as the full type and the first ICUnits entry, are
        // saved as they were loaded.
        ui.GetConfigSettings(out string saved);
        SerializableHelper.SetXml(out ConfigurationObject config, saved);
        Assert.Equal("DECADE Elite ECD", config.DeviceFullType);
        Assert.Equal("µA", config.ICUnits[0]);
      }
    }
  }
}
