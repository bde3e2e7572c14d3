/*
 * Connects one dashboard plug-in to the host. Configuration must come as BeginConfiguration, a
 * single SetConfigSettings that builds the plug-in, then EndConfiguration, after which status XML
 * is passed on to it. Status and runtime events from the plug-in are turned into aggregated basic
 * states and RuntimeChangedEventArgs for the host. DoRequestResponse sends a serialized request
 * and blocks until ReturnedRequestResponse hands back a response of the same name, sharing
 * lastRequest and lastResponse under a Monitor. DoDirectControl only sends a command and does not
 * wait.
 */
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.DashboardPlugInInterfaces;
using Agilent.RapidControl.UI.PlugInProviderInterfaces;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.PlugIn;
using System;
using System.Threading;

namespace Welravex.RCNet.DecadeElite.PlugInProvider
{
  using System.Diagnostics;

  using Decade.Log;

  using global::Welravex.RCNet.DecadeElite.Helper;

  public class DecadeElitePlugInProvider : IRCStatusDashboardPlugInProviderBase, IInternalPlugInProvider
  {
    public IRCStatusDashboardPlugInProviderBasicStates BasicStates
    {
      get
      {
        return this.aggregatedStatusInformation.BasicStates;
      }
    }

    public IRCStatusDashboardPlugIn[] GetPlugIns()
    {
      if (this.plugin != null)
      {
        return new IRCStatusDashboardPlugIn[] { this.plugin };
      }

      // With no plug-in configured yet, an empty array is returned rather than null.
      return new IRCStatusDashboardPlugIn[0];
    }

    public void BeginConfiguration()
    {
      this.isConfigurationFinalized = false;
      this.isConfigurationStarted = true;
    }

    public void EndConfiguration()
    {
      this.isConfigurationFinalized = true;
      this.isConfigurationStarted = false;
    }

    /// <summary>
    /// The call is valid only between BeginConfiguration and EndConfiguration. Any failure inside
    /// the try, including the second-call check, is rethrown as an RCControlException carrying a
    /// fixed message.
    /// </summary>
    public void SetConfigSettings(int deviceId, string xmlConfigSettings)
    {
      if (this.isConfigurationFinalized)
      {
        throw new RCFatalException(new InvalidOperationException("SetConfigSettingsCall is not allowed after the EndConfiguration call"));
      }

      if (!this.isConfigurationStarted)
      {
        throw new RCFatalException(new InvalidOperationException("SetConfigSettingsCall is not allowed before the BeginConfiguration call"));
      }

      try
      {
        if (this.plugin != null)
        {
          throw new RCFatalException(new InvalidOperationException(string.Format("2nd call with exisiting plugin is not allowed. To update an existing configuration call UpdateConfigSettings")));
        }

        // Both flags are queried from the driver before the plug-in is built, because they are
        // constructor arguments.
        var directControlAllowedOutsideRun = this.RequestDriver(DriverRequestIdentifier.DirectControlAllowedOutsideRun);
        var directControlAllowedAnyTime = this.RequestDriver(DriverRequestIdentifier.DirectControlAllowedAnyTime);

        this.plugin = new DecadeElitePlugIn(deviceId, xmlConfigSettings, this, directControlAllowedOutsideRun, directControlAllowedAnyTime);
        ((DecadeElitePlugIn)this.plugin).RuntimeChangedEvent += this.DecadeElitePlugInRuntimeChangedEvent;
        this.plugin.StatusBarInformationChangedEvent += this.DecadeElitePlugInStatusChangedEvent;
      }
      catch (Exception e)
      {
        string msg = string.Format("Failed to load plugin {0}", "W3465");
        throw new RCControlException(RCControlException.RCActions.ReportApplicationError, msg, e);
      }
    }

    private bool RequestDriver(DriverRequestIdentifier identifier)
    {
      var result = false;

      try
      {
        // The driver receives the enum's integer value as a string.
        var identifierStr = new string[] { ((int)identifier).ToString() };
        IRCDriverRequest[] driverResult = null;
        if (this.DriverRequest != null)
        {
          this.DriverRequest(identifierStr, ref driverResult);
          // The result is false when there is no handler or the reply is not exactly one item. A
          // reply of another type fails the cast and is rethrown as an RCControlException.
          if (driverResult != null && driverResult.Length == 1)
          {
            result = ((IRCDriverRequestBoolean)driverResult[0]).RequestValue;
          }
        }
      }
      catch (Exception e)
      {
        throw new RCControlException(RCControlException.RCActions.ReportApplicationError, e.Message, e);
      }

      return result;
    }

    public void UpdateConfigSettings(int deviceId, string xmlConfigSettings)
    {
      DecadeLogger.Info("DecadeElitePlugInProvider.UpdateConfiguration()");
      // This logs the full configuration XML at debug level.
      DecadeLogger.Debug(string.Format("DecadeElitePlugInProvider.UpdateConfiguration(), deviceId={0}, configXml={1}", deviceId, xmlConfigSettings));

      // Unlike SetConfigSettings, this does not require BeginConfiguration. It is refused only
      // after EndConfiguration.
      if (this.isConfigurationFinalized)
      {
        throw new RCFatalException(new InvalidOperationException("SetConfigSettingsCall is not allowed after the EndConfiguration call"));
      }

      try
      {
        // The device number must match the one given to SetConfigSettings.
        if (this.plugin == null || this.plugin.DeviceNumber != deviceId)
        {
          throw new RCFatalException(new InvalidOperationException(string.Format("Device number {0} does not exist. Before calling UpdateConfigSettings with this device number, call SetConfigSettings", deviceId)));
        }

        ((DecadeElitePlugIn)this.plugin).UpdateConfiguration(xmlConfigSettings);
      }
      catch (Exception e)
      {
        string msg = string.Format("Exception in UpdateConfig with deviceId {0}, config xml: {1}", deviceId, xmlConfigSettings);
        throw new RCControlException(RCControlException.RCActions.ReportApplicationError, msg, e);
      }
    }

    public void SetDeviceStatus(int deviceId, string xmlStatus)
    {
      if (!this.isConfigurationFinalized)
      {
        throw new RCFatalException(new InvalidOperationException("SetDeviceStatus is not allowed before the EndConfiguration call"));
      }

      try
      {
        // Empty status, and status for any other device number, is ignored without error.
        if (string.IsNullOrEmpty(xmlStatus))
        {
          return;
        }

        if (this.plugin != null && this.plugin.DeviceNumber == deviceId)
        {
          ((IInternalPlugIn)this.plugin).UpdateStatus(xmlStatus);
        }
      }
      catch (Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// The no-op initial handlers let these events be raised without null checks, as
    /// RuntimeChangedEvent is in OnSingleRunTimeChanged.
    /// </summary>
    public event EventHandler<EventArgs> BasicStatesChangedEvent = (sender, ev) =>
      {
      };

    public event EventHandler<RuntimeChangedEventArgs> RuntimeChangedEvent = (sender, ev) =>
      {
      };

    public void ReturnedRequestResponse(int deviceNum, string xmlResponse)
    {
      // The deserialized value is a name compared by string equality with the pending request.
      // Responses that do not match are dropped.
      var responseName = ResponseBase.Deserialize(xmlResponse);
      // Reads lastRequest once, so a request finishing meanwhile cannot leave this locking or
      // pulsing another object than the one it checked.
      var pendingRequest = this.lastRequest;
      if (pendingRequest != null)
      {
        // Monitor.Pulse needs the lock on the same object that DoRequestResponse waits on.
        // lastRequest holds that same string reference.
        lock (pendingRequest)
        {
          if (pendingRequest == responseName)
          {
            // The response is stored before the pulse, and the waiter reads it only after it gets
            // the lock back.
            this.lastResponse = xmlResponse;
            Monitor.Pulse(pendingRequest);
          }
        }
      }
    }

    public event UnifiedDriverRequestEventHandler DriverRequest = delegate { };

    public event UnifiedLogEntryEventHandler LogEntry = (instrument, logEntry) =>
      {
      };

    private string lastRequest;

    private string lastResponse;

    public T DoRequestResponse<T>(string request, int deviceNumber)
    {
      if (this.UnifiedRequestResponse == null)
      {
        return default(T);
      }

      this.lastRequest = request;
      string xmlResponse;
      // The request is sent while this lock is held. A response arriving on another thread
      // therefore blocks until Wait releases the lock, so its pulse cannot come before the wait
      // starts.
      lock (this.lastRequest)
      {
        var requestCommand = CommandBase.Serialize(request);
        this.UnifiedRequestResponse(deviceNumber, requestCommand);

        // Wait releases the lock for up to 2000 ms. If no matching response arrives, a plain
        // Exception is thrown.
        if (!Monitor.Wait(this.lastRequest, 2000))
        {
          throw new Exception("Driver data request timeout");
        }

        xmlResponse = this.lastResponse;
        // The response is cleared so the next request cannot read this one.
        this.lastResponse = null;
      }

      this.lastRequest = null;

      // The raw XML is deserialized into the caller's type T.
      return ResponseSerializer<T>.Deserialize(xmlResponse);
    }

    public event UnifiedDirectControlEventHandler UnifiedDirectControl = (instrument, param) =>
      {
      };

    public void DoDirectControl(string directControlCmd, int deviceNumber)
    {
      if (this.UnifiedDirectControl == null)
      {
        return;
      }

      var directControlCmdSerialize = CommandBase.Serialize(directControlCmd);
      this.UnifiedDirectControl(deviceNumber, directControlCmdSerialize);
    }

    /// <summary>
    /// This overload serializes a typed parameter with the command. Both overloads return without
    /// waiting for the device.
    /// </summary>
    public void DoDirectControl<T>(string directControlCmd, T param, int deviceNumber)
    {
      if (this.UnifiedDirectControl == null)
      {
        return;
      }

      var directControlCmdSerialize = CommandSerializer<T>.Serialize(directControlCmd, param);
      this.UnifiedDirectControl(deviceNumber, directControlCmdSerialize);
    }

    public event UnifiedRequestResponseEventHandler UnifiedRequestResponse = delegate
      {
      };

    private readonly AggregatedStatusInformation aggregatedStatusInformation = new AggregatedStatusInformation();

    private IRCStatusDashboardPlugIn plugin;

    private bool isConfigurationFinalized;

    private bool isConfigurationStarted;

    private void DecadeElitePlugInStatusChangedEvent(object sender, EventArgs e)
    {
      this.OnSingleStatusChange();
    }

    /// <summary>
    /// The aggregated state is rebuilt from the plug-in before listeners are told. Exceptions are
    /// written to the console and rethrown to whoever raised the plug-in event.
    /// </summary>
    private void OnSingleStatusChange()
    {
      try
      {
        this.aggregatedStatusInformation.Update(this.plugin);
        if (this.BasicStatesChangedEvent != null)
        {
          this.BasicStatesChangedEvent(this, EventArgs.Empty);
        }
      }
      catch (Exception e)
      {
        Console.WriteLine(e);
        throw;
      }
    }

    private void DecadeElitePlugInRuntimeChangedEvent(object sender, MyRuntimeChangedEventArgs e)
    {
      this.OnSingleRunTimeChanged(e.RuntimeHelper.Tooltip);
    }

    /// <summary>
    /// With no plug-in, the defaults report Complete, with no completion information and zero
    /// times.
    /// </summary>
    private void OnSingleRunTimeChanged(string tooltip)
    {
      var stateEnum = RuntimeStateEnum.Complete;
      var timeToCompleteEnum = TimeToCompleteModeEnum.CompletionInformationNotAvailable;
      double maxValidRuntimeSecs = 0;
      double maxValidElapsedTimeSecs = 0;
      if (this.plugin != null)
      {
        var internalPlugin = (IInternalPlugIn)this.plugin;
        var runtimeHelperEx = internalPlugin.RuntimeHelper as IRuntimeHelperEx;
        // A helper without the extended interface is treated as Valid with an estimated
        // completion, and its runtime and elapsed time are used directly.
        if (runtimeHelperEx == null)
        {
          stateEnum = RuntimeStateEnum.Valid;
          timeToCompleteEnum = TimeToCompleteModeEnum.Estimated;
          // Math.Max with 0 clamps negative values, so a runtime of -1 is reported as 0.
          maxValidRuntimeSecs = Math.Max(maxValidRuntimeSecs, internalPlugin.RuntimeHelper.Runtime);
          maxValidElapsedTimeSecs = Math.Max(maxValidElapsedTimeSecs, internalPlugin.RuntimeHelper.ElapsedRuntime);
        }
        else
        {
          // Times are taken only in the Valid state. In any other state they stay 0, while the
          // state and completion mode are still passed on.
          if (runtimeHelperEx.RuntimeStateEnum == RuntimeStateEnum.Valid)
          {
            maxValidRuntimeSecs = Math.Max(maxValidRuntimeSecs, runtimeHelperEx.Runtime);
            maxValidElapsedTimeSecs = Math.Max(maxValidElapsedTimeSecs, runtimeHelperEx.ElapsedRuntime);
          }

          stateEnum = runtimeHelperEx.RuntimeStateEnum;

          timeToCompleteEnum = runtimeHelperEx.TimeToCompleteModeEnum;
        }
      }

      var runtimeChangedEventArgs = new RuntimeChangedEventArgs(
        state: stateEnum,
        runtimeSeconds: maxValidRuntimeSecs,
        elapsedTimeSeconds: maxValidElapsedTimeSecs,
        tooltip: tooltip,
        timeToCompleteModeEnum: timeToCompleteEnum);
      this.RuntimeChangedEvent(this, runtimeChangedEventArgs);
    }
  }
}
