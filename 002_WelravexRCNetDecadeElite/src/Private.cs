using System.Xml.Serialization;
using Decade.Log;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.ResourceProvider;
using Agilent.RapidControl.BaseInterfaces;
using Agilent.RapidControl.Exceptions;
using Agilent.RapidControl.KeyValueIdentificationInterfaces;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.PlugInProviderInterfaces;
using Welravex.RCNet.Helper;
using Welravex.RCNet.DecadeElite.PlugIn;
using System;

#pragma warning disable 1591  // disable warning for no comment for public
// ReSharper disable CheckNamespace
namespace Welravex.RCNet.DecadeElite
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Delegate type for changes of an actual setting
    /// </summary>
    internal delegate void ActualSettingChanged(object sender, SettingArgs e);

    /// <summary>
    /// Delegate type for received data
    /// </summary>
    public delegate void DataReceived(object sender, Args e);

    /// <summary>
    /// Hidden Internal interface contract
    /// </summary>
    public interface IInternalPlugIn
    {
        /// <summary>
        /// Runtime data, status text and whether control is allowed, read by the plug-in from the
        /// driver.
        /// </summary>
        IRuntimeHelper RuntimeHelper { get; }
        void UpdateConfiguration(string configXml);
        void UpdateStatus(string statusXml);
        /// <summary>
        /// Entry point for the reply to DoRequestResponse, handed back as a string.
        /// </summary>
        void ReturnedRequestResponse(string response);
        event EventHandler<MyRuntimeChangedEventArgs> RuntimeChangedEvent;
    }

    /// <summary>
    /// Runtime information of the plug-in.
    /// </summary>
    public interface IRuntimeHelper
    {
        /// <summary>
        /// ElapsedRuntime and Runtime are doubles; this shows no unit for them.
        /// </summary>
        double ElapsedRuntime { get; }
        double Runtime { get; }
        string Tooltip { get; }
        bool IsControlAllowed { get; }
    }

    /// <summary>
    /// Public Interface back to plug-in from driver.
    /// </summary>
    public interface IInternalControl
    {
        /// <summary>
        /// Sends without waiting for a reply; replies to DoRequestResponse arrive through
        /// RequestResponseReceived.
        /// </summary>
        void DoDirectControl(string directControlCmd);
        void DoRequestResponse(string request);
        event RequestResponseReceivedEventHandler RequestResponseReceived;
    }

    /// <summary>
    /// Public Delegate type for Request/Response events
    /// </summary>
    /// <param name="xmlResponse"></param>
    public delegate void RequestResponseReceivedEventHandler(string xmlResponse);
}
