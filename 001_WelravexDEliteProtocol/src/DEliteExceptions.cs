/*
 * Exception types for the device code, all deriving from DEliteException so callers can catch them
 * together. DEliteException takes its inner exception from the caller, which may be null; each
 * subclass sets its own message or takes one, and always passes a new empty Exception as inner, so
 * InnerException is never null for them yet carries no cause.
 */
using System;

namespace Welravex.DEliteProtocol
{
    public class DEliteException : Exception
    {
        public DEliteException(string message, Exception ex) : base(message, ex) { }
    }
    public class FirmwareNotSupportedException : DEliteException
    {
        /// <summary>
        /// Thrown by GetDeviceInfo when the firmware revision is below the first supported version.
        /// </summary>
        public FirmwareNotSupportedException() : base("Device firmware not supported", new Exception()) { }
    }
    public class DeviceNotSupportedException : DEliteException
    {
        public DeviceNotSupportedException() : base("Device type not supported", new Exception()) { }
    }
    public class WrongSerialNumberException : DEliteException
    {
        public WrongSerialNumberException() : base("Device has wrong serial numbers", new Exception()) { }
    }
    public class NotConnectedException : DEliteException
    {
        public NotConnectedException() : base("The device is not connected", new Exception()) { }
    }
    public class ConnectedException : DEliteException
    {
        public ConnectedException() : base("The device is already connected", new Exception()) { }
    }
    public class ProtocolException : DEliteException
    {
        public ProtocolException(string message) : base(message, new Exception()) { }
    }
    public class NotQueriedException : DEliteException
    {
        public NotQueriedException(string message) : base(message, new Exception()) { }
    }
    public class CheckSumException : DEliteException
    {
        public CheckSumException(string message) : base(message, new Exception()) { }
    }
    public class ConversionException : DEliteException
    {
        public ConversionException(string message) : base(message, new Exception()) { }
    }
}
