// Stand-in for the chromatography data system: a short program that loads the driver the way the
// data system does, hands it the host-side objects it expects and runs one of its jobs per command.
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.GenericInterfaces;
using Agilent.RapidControl.KeyValueIdentificationInterfaces;
using Agilent.RapidControl.KeyValueInterfaces;
using Agilent.RapidControl.ProcessInterfaces;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.PlugInProviderInterfaces;
using Welravex.RCNet.DecadeElite;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.PlugInProvider;
using Welravex.RCNet.Helper;

namespace Welravex.Host
{
    public static class Program
    {
        const string Usage = @"Host COMMAND ARGS  (files are the XML the driver writes)
  config FILE [ADDRESS PORT] [--ok]  configure the instrument in a window, save on OK
  method CONFIG FILE [--ok]          edit a method in a window, save on OK
  connect CONFIG [SECONDS]           connect, watch events, status and monitor traces
  direct CONFIG COMMAND [VALUE]      direct control: Init, StandBy, AutoZero, Marker, CellOnOff, Valve, SetMethod, Control, Activate
  download CONFIG METHOD [OUT]       download a method, upload the device's settings as a method
  run CONFIG METHOD                  run sequence up to the ready check
  process CONFIG [METHOD]            method services and reports (saves the default method if METHOD is new)
  requests CONFIG                    data requests and resource key/values
  generic CONFIG                     the host menu item Initialize
  dashboard CONFIG                   the dashboard status plug-in";

        [STAThread]
        public static int Main(string[] args)
        {
            // The driver's log goes to standard error, the job's results to standard output.
            System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.TextWriterTraceListener(Console.Error));
            System.Diagnostics.Trace.AutoFlush = true;
            if (args.Length < 2)
            {
                Console.WriteLine(Usage);
                return 1;
            }
            bool ok = Array.IndexOf(args, "--ok") >= 0;
            args = Array.FindAll(args, a => a != "--ok");
            switch (args[0])
            {
                case "config": Configure(args[1], args.Length > 3 ? args[2] : null, args.Length > 3 ? int.Parse(args[3]) : 0, ok); break;
                case "method": EditMethod(File.ReadAllText(args[1]), args[2], ok); break;
                case "connect": Connect(File.ReadAllText(args[1]), args.Length > 2 ? int.Parse(args[2]) : 5); break;
                case "direct": Direct(File.ReadAllText(args[1]), args[2], args.Length > 3 ? args[3] : null); break;
                case "download": Download(File.ReadAllText(args[1]), File.ReadAllText(args[2]), args.Length > 3 ? args[3] : null); break;
                case "run": Run(File.ReadAllText(args[1]), File.ReadAllText(args[2])); break;
                case "process": Process(File.ReadAllText(args[1]), args.Length > 2 ? args[2] : null); break;
                case "requests": Requests(File.ReadAllText(args[1])); break;
                case "generic": Generic(File.ReadAllText(args[1])); break;
                case "dashboard": Dashboard(File.ReadAllText(args[1])); break;
                default: Console.WriteLine(Usage); return 1;
            }
            return 0;
        }

        #region Windows (WinForms)

        static void Configure(string file, string address, int port, bool ok)
        {
            var ui = new ConfigUI();
            if (File.Exists(file))
            {
                ui.SetConfigSettings(File.ReadAllText(file));
            }
            else if (address != null)
            {
                var seed = new ConfigurationObject();
                seed.ConnectionInfo.Type = DEliteConnectionInfo.ConnTypeTCP;
                seed.ConnectionInfo.Address = address;
                seed.ConnectionInfo.Port = port;
                SerializableHelper.GetXml(seed, out string xml);
                ui.SetConfigSettings(xml);
            }
            ShowDialog("Configure the instrument", ui, ok, () =>
            {
                if (!ui.ValidateConfigSettings()) return false;
                ui.GetConfigSettings(out string xml);
                File.WriteAllText(file, xml);
                Console.WriteLine("Configuration saved to " + file);
                return true;
            });
        }

        static void EditMethod(string config, string file, bool ok)
        {
            MethodUI ui;
            try
            {
                ui = new MethodUI();
            }
            catch (Exception ex) when (Type.GetType("Mono.Runtime") != null)
            {
                // Mono's DataGridView and its unimplemented charting (System.Windows.Forms.DataVisualization).
                Console.WriteLine("The method editor does not run under Mono: " + ex.GetType().Name + ": " + ex.Message);
                return;
            }
            ui.SetConfigSettings(config);
            string method;
            if (File.Exists(file))
                method = File.ReadAllText(file);
            else
                ((IRCProcessIFMethod)CreateProcessIF(config)).GetDefaultMethodSettings(out method);
            ui.SetMethodSettings(method);
            ShowDialog("Edit a method", ui, ok, () =>
            {
                if (!ui.ValidateMethodSettings()) return false;
                ui.GetMethodSettings(out string xml);
                File.WriteAllText(file, xml);
                Console.WriteLine("Method saved to " + file);
                return true;
            });
        }

        static void ShowDialog(string title, Control ui, bool pressOk, Func<bool> onOk)
        {
            var form = new Form { Text = title, Width = 900, Height = 850 };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var okButton = new Button { Text = "OK" };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            okButton.Click += (s, e) => { if (onOk()) form.Close(); };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            ui.Dock = DockStyle.Fill;
            form.Controls.Add(ui);
            form.Controls.Add(buttons);
            form.CancelButton = cancelButton;
            if (pressOk)
                form.Shown += (s, e) => form.BeginInvoke(new Action(okButton.PerformClick));
            Application.Run(form);
        }

        #endregion

        #region Control

        static ControlIF Open(string config)
        {
            var c = new ControlIF();
            c.LogError += (code, local, english) => Console.WriteLine("LogError: " + english + " | " + local);
            c.DeviceNotification += (type, data) => Console.WriteLine("DeviceNotification: " + type);
            c.SetDeviceConnectionState += s => Console.WriteLine("ConnectionState: " + s);
            c.SetDeviceErrorState += s => Console.WriteLine("ErrorState: " + s);
            c.SetDeviceReadyState += s => Console.WriteLine("ReadyState: " + s);
            c.SetDeviceRunState += s => Console.WriteLine("RunState: " + s);
            c.StateInfoChanged += i => Console.WriteLine("StateInfo: not ready [" + string.Join("; ", i.NotReadyInfo) + "] error [" + string.Join("; ", i.ErrorInfo) + "]");
            c.SetConfigSettings(config);
            c.InitializeDevice();
            return c;
        }

        static void PrintStatus(ControlIF c)
        {
            c.GetDeviceStatus(out string status);
            Console.WriteLine("Status: " + status);
            IRCBasicStates s = c.GetBasicStates();
            Console.WriteLine("States: " + s.ConnectionState + " / " + s.ReadyState + " / " + s.RunState + " / " + s.ErrorState);
        }

        static void Connect(string config, int seconds)
        {
            var c = Open(config);
            for (int i = 0; i < seconds; i++)
            {
                Thread.Sleep(1000);
                PrintStatus(c);
                for (int trace = 1; trace <= 3; trace++)
                {
                    c.GetMonitorTraceData(trace, out IRCMonitorTraceDataInfo info, out double[] time, out double[] data);
                    Console.WriteLine("Monitor trace " + trace + ": " + data.Length + " points" + (data.Length > 0 ? ", last " + data[data.Length - 1] : ""));
                }
            }
            c.TerminateDevice();
        }

        static void Direct(string config, string command, string value)
        {
            var c = Open(config);
            Thread.Sleep(1500);
            switch (command)
            {
                case "Init":
                case "StandBy":
                    c.DoDirectControl(CommandBase.Serialize(command));
                    break;
                case "SetMethod":
                    SerializableHelper.SetXml(out MethodDataObject method, File.ReadAllText(value));
                    c.DoDirectControl(CommandSerializer<MethodDataObject>.Serialize(command, method));
                    break;
                case "Control":
                    SerializableHelper.SetXml(out ConfigurationObject configuration, config);
                    c.DoDirectControl(CommandSerializer<ConfigurationObject>.Serialize(command, configuration));
                    break;
                case "Activate":
                    c.SetDeviceActivityState(ERCDeviceActivityState.Activate);
                    break;
                default:
                    c.DoDirectControl(CommandSerializer<int>.Serialize(command, int.Parse(value)));
                    break;
            }
            Thread.Sleep(1500);
            PrintStatus(c);
            c.TerminateDevice();
        }

        static void Download(string config, string method, string output)
        {
            var c = Open(config);
            c.DownloadSettings(method, new DownloadInfo());
            Console.WriteLine("Downloaded");
            c.UploadSettings(out string uploaded);
            if (output != null) File.WriteAllText(output, uploaded);
            Console.WriteLine("Uploaded: " + uploaded);
            c.TerminateDevice();
        }

        static void Run(string config, string method)
        {
            object p = CreateProcessIF(config);
            ((IRCProcessIFMethod)p).SetMethodSettings(method);
            ((IRCProcessDeviceGroupRuntime)p).GetDeviceRuntime(out double runtime, out string group);
            ((IRCProcessDeviceGroupRuntime)p).SetDeviceRuntime(runtime);
            SerializableHelper.SetXml(out ConfigurationObject configuration, config);
            for (int trace = 1; trace <= configuration.NumChromTraces; trace++)
            {
                ((IRCProcessIFChromTrace)p).GetChromTraceRunInfo(trace, out IRCChromTraceRunInfo chrom);
                Console.WriteLine("Chrom trace " + trace + ": acquire " + chrom.Acquire);
            }
            for (int trace = 1; trace <= configuration.NumAuxTraces; trace++)
            {
                ((IRCProcessIFAuxTrace)p).GetAuxTraceRunInfo(trace, out IRCAuxTraceRunInfo aux);
                Console.WriteLine("Aux trace " + trace + ": adjust run time " + aux.AdjustRunTime);
            }
            var c = Open(config);
            c.DownloadSettings(method, new DownloadInfo());
            c.InitializeDeviceForRun(new InitFlags());
            Console.WriteLine("Initialized for run: " + c.IsDeviceInitializedForRun());
            c.SetDeviceRuntime(runtime);
            c.SystemIsReadyForRun();
            EDeviceReadyForInjection ready = c.IsDeviceReadyForInjection();
            c.GetDeviceStatus(out string xmlStatus);
            SerializableHelper.SetXml(out StatusDataObject status, xmlStatus);
            Console.WriteLine("Ready for injection: " + ready + ", not ready: " + status.notReadyInfo);
            PrintStatus(c);
            if (ready == EDeviceReadyForInjection.Busy)
                Console.WriteLine("The device is not ready (see the not-ready info): the run stops here.");
            c.TerminateDevice();
        }

        #endregion

        #region Process, requests, generic, dashboard

        static object CreateProcessIF(string config)
        {
            // ProcessIF is internal: the data system creates it by reflection.
            Type type = typeof(ControlIF).Assembly.GetType("Welravex.RCNet.DecadeElite.ProcessIF");
            object p = Activator.CreateInstance(type, true);
            ((IRCProcessIFMethod)p).SetConfigSettings(config);
            return p;
        }

        static void Process(string config, string file)
        {
            string method = File.Exists(file) ? File.ReadAllText(file) : null;
            object p = CreateProcessIF(config);
            var methods = (IRCProcessIFMethod)p;
            methods.GetDefaultMethodSettings(out string defaults);
            if (method == null && file != null)
            {
                File.WriteAllText(file, defaults);
                Console.WriteLine("Default method saved to " + file);
            }
            methods.SetMethodSettings(method ?? defaults);
            Console.WriteLine("Valid: " + methods.ValidateEntireMethod());
            Console.WriteLine("Consistent: " + ((IRCProcessIFMethodResolution)p).IsConsistentMethod(method ?? defaults, out string inconsistencies) + " " + inconsistencies);
            Console.WriteLine("Report: " + ((IRCProcessIFFormatMethodSettingsXML)p).FormatMethodSettingsXML());
            Console.WriteLine("Audit trail: " + ((IRCProcessIFMethodSettingsAuditTrailXML)p).GetMethodSettingsAuditTrailXML(defaults, method ?? defaults));
        }

        static void Requests(string config)
        {
            var c = Open(config);
            foreach (string request in new[] { ControlIF.RequestConfig, ControlIF.RequestMethod, ControlIF.RequestRuntime })
            {
                c.DoRequestResponse(CommandBase.Serialize(request), out string response);
                Console.WriteLine(request + ": " + response);
            }
            foreach (string id in new[] { "config", "method" })
            {
                c.GetResourceInterface(id, out IRCResources resources);
                foreach (IRCKeyIdentification key in ((IRCResourceDescriptions)resources).GetResourceDescriptions(""))
                {
                    try
                    {
                        resources.GetResourceProperty(key.ID, out IRCKeyValue value);
                        Console.WriteLine(id + "." + key.ID + " (" + key.Name + ") = " + Describe(value));
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(id + "." + key.ID + " (" + key.Name + "): " + ex.GetType().Name + " " + ex.Message);
                    }
                }
            }
            c.GetResourceInterface("method", out IRCResources method);
            Console.WriteLine("Set UsePostTime: " + method.SetResourceProperty(new KeyValueBool("UsePostTime", true)).ResourceResult);
            method.GetResourceProperty("UsePostTime", out IRCKeyValue read);
            Console.WriteLine("UsePostTime = " + Describe(read));
            c.TerminateDevice();
        }

        static string Describe(IRCKeyValue value)
        {
            if (value is IRCKeyValueBool) return ((IRCKeyValueBool)value).Value.ToString();
            if (value is IRCKeyValueInt) return ((IRCKeyValueInt)value).Value.ToString();
            if (value is IRCKeyValueDouble) return ((IRCKeyValueDouble)value).Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (value is IRCKeyValueString) return ((IRCKeyValueString)value).Value;
            return "(none)";
        }

        static void Generic(string config)
        {
            var c = Open(config);
            var g = new GenericIF();
            g.DirectControl += xml => { Console.WriteLine("Generic DirectControl: " + xml); c.DoDirectControl(xml); };
            g.SetConfigSettings(config);
            g.GetAllItems(out IRCGenericItemBase[] items);
            Thread.Sleep(1500);
            c.GetDeviceStatus(out string status);
            foreach (IRCGenericItemBase item in items)
            {
                Console.WriteLine("Item " + item.ID + ": " + item.Name + ", enabled " + item.Enabled);
                ((IRCGenericItemStatus)item).SetDeviceStatus(status);
                Console.WriteLine("  after status: enabled " + item.Enabled);
                if (item is IRCGenericItemAction action) action.Execute();
            }
            Thread.Sleep(1500);
            PrintStatus(c);
            c.TerminateDevice();
        }

        static void Dashboard(string config)
        {
            var c = Open(config);
            var provider = new DecadeElitePlugInProvider();
            provider.UnifiedDirectControl += (dev, xml) => c.DoDirectControl(xml);
            provider.UnifiedRequestResponse += (dev, xml) =>
            {
                c.DoRequestResponse(xml, out string response);
                ThreadPool.QueueUserWorkItem(o => provider.ReturnedRequestResponse(dev, response));
            };
            provider.DriverRequest += (string[] ids, ref IRCDriverRequest[] results) =>
            {
                results = Array.ConvertAll(ids, id => (IRCDriverRequest)new DriverRequestBoolean { Identifier = id, RequestValue = true });
            };
            provider.BasicStatesChangedEvent += (s, e) => Console.WriteLine("Dashboard states: " + provider.BasicStates.BasicStates.ReadyState);
            provider.RuntimeChangedEvent += (s, e) => Console.WriteLine("Dashboard runtime changed");
            try
            {
                RunDashboard(c, provider, config);
            }
            catch (TypeLoadException ex)
            {
                Console.WriteLine("The dashboard plug-in needs WPF, which this runtime lacks: " + ex.Message);
            }
            c.TerminateDevice();
        }

        static void RunDashboard(ControlIF c, DecadeElitePlugInProvider provider, string config)
        {
            provider.BeginConfiguration();
            provider.SetConfigSettings(1, config);
            provider.EndConfiguration();
            Thread.Sleep(1500);
            c.GetDeviceStatus(out string status);
            provider.SetDeviceStatus(1, status);
            foreach (var plugIn in provider.GetPlugIns())
                Console.WriteLine("Plug-in " + plugIn.DeviceNumber + ": " + plugIn.StatusBarInformation.DeviceStates.ReadyState + " [" + string.Join("; ", plugIn.StatusBarInformation.DeviceStateInfos.NotReadyInfo) + "]");
        }

        #endregion

        #region Host-side objects

        class DownloadInfo : IRCDownloadInfo
        {
            public bool DownloadOnly { get { return false; } }
            public string InjectionLocation { get { return "Front"; } }
        }

        class InitFlags : IRCInitializeDeviceFlags
        {
            public bool BaselineCheck { get { return false; } }
            public bool Preview { get { return false; } }
            public bool Shutdown { get { return false; } }
        }

        class KeyValueBool : IRCKeyValueBool
        {
            public KeyValueBool(string id, bool value) { ID = id; Value = value; }
            public string ID { get; private set; }
            public bool Value { get; private set; }
        }

        class DriverRequestBoolean : IRCDriverRequestBoolean
        {
            public string Identifier { get; set; }
            public EDriverRequestReturnValue ReturnValue { get; set; }
            public bool RequestValue { get; set; }
        }

        #endregion
    }
}
