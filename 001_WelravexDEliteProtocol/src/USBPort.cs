using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using Decade.Log;

namespace Welravex.DEliteProtocol
{
    /// <summary>
    /// Serial-port channel. Replies are read with BaseStream.BeginRead, and ReceiveCallback re-arms
    /// each read.
    /// </summary>
    public class USBPort : DEliteConnection
    {
        /// <summary>
        /// USB port to connect to
        /// </summary>
        public SerialPort Port { get; private set; }
        /// <summary>
        /// Whether it is connected to the device and thus has access and control on it
        /// </summary>
        public override Boolean IsConnected
        {
            get
            {
                // Monitor locks are reentrant, so callers that already hold _lockComm can read
                // this property.
                lock (_lockComm)
                    return (Port != null && Port.IsOpen);
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="COMPort">COM port name</param>
        public USBPort(string COMPort)
        {
            // 921600 baud, 8 data bits, no parity, one stop bit, no handshake.
            // ReceivedBytesThreshold affects only the DataReceived event, while reads here go
            // through BaseStream.
            Port = new System.IO.Ports.SerialPort
                {
                    PortName = COMPort, BaudRate = 921600, Encoding = COMUtils.Encoder, DataBits = 8,
                    ReceivedBytesThreshold = 1, Parity = Parity.None, StopBits = StopBits.One, Handshake = Handshake.None
                };
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="COMPort">COM port name</param>
        /// <param name="BaudRate">Baud rate</param>
        /// <param name="Encoding">String encoding</param>
        /// <param name="DataBits">Databits</param>
        /// <param name="RecvBytes">Received bytes threshold FIFO size</param>
        /// <param name="Parity">Serial parity</param>
        /// <param name="StopBits">Stop-bits</param>
        /// <param name="Handshake">Handshake</param>
        public USBPort(string COMPort, int BaudRate, Encoding Encoding, int DataBits, int RecvBytes, Parity Parity, StopBits StopBits, Handshake Handshake)
        {
            Port = new System.IO.Ports.SerialPort { PortName = COMPort, BaudRate = BaudRate, Encoding = Encoding, DataBits = DataBits, ReceivedBytesThreshold = RecvBytes, 
                Parity = Parity, StopBits = StopBits, Handshake = Handshake};
        }

        /// <summary>
        /// Opens the connecton via the USB port
        /// </summary>
        /// <returns>Whether the port has been opened successfuly</returns>
        internal override Boolean Open()
        {
            try
            {
                lock (_lockComm)
                {
                    // SerialPort.Open throws on a port that is already open, so an open port is
                    // closed and reopened. A port closed by Close reads again once reopened.
                    if (Port.IsOpen)
                        Port.Close();
                    IsClosing = false;
                    Port.Open();
                    return Port.IsOpen;
                }
            }
            catch (Exception e)
            {
                throw (new DEliteException("Failed to open the USB connection (Port " + Port.PortName + "): " + e.Message, e));
            }
        }

        /// <summary>
        /// Closes the port connection
        /// </summary>
        /// <returns></returns>
        internal override Boolean Close()
        {
            try
            {
                lock (_lockComm)
                {
                    if (Port.IsOpen)
                    {
                        // Set before Port.Close so the pending read that fails because of the
                        // close is treated as expected.
                        IsClosing = true;
                        // Wait here for the method ReceiveCallback() to be called, 
                        // notification about to it will be sent by Close()-calling thread
                        Port.Close();
                        // Monitor.Wait releases the lock, so ReceiveCallback can clear stateObject
                        // and pulse. If no read was ever started, stateObject is null and nothing
                        // is awaited.
                        while (stateObject != null)
                            System.Threading.Monitor.Wait(_lockComm);
                    }
                    // Returns True when the connection is closed	

                    return !Port.IsOpen;
                }
            }
            catch (Exception e)
            {
                throw (new DEliteException("Failed to close the USB connection: " + e.Message, e));
            }
        }

        /// <summary>
        /// Clears the port buffer
        /// </summary>
        /// <returns></returns>
        internal override String ClearBuffer()
        {
            if (!IsConnected)
                throw new NotConnectedException();

            try
            {
                string result = "";
                
                if (Port.BytesToRead > 0)
                {
                    // Reads only the count pending at this moment. The caller loops until an empty
                    // string comes back.
                    var Buffer = new Byte[Port.BytesToRead];
                    Port.Read(Buffer, 0, Buffer.Length);
                    result = COMUtils.Encoder.GetString(Buffer, 0, Buffer.Length);
                }
                return result;
            }
            catch (Exception e)
            {
                throw (new DEliteException("Failed to clear USB data: " + e.Message, e));
            }
        }

        /// <summary>
        /// Sends data to the port
        /// </summary>
        /// <param name="buffer">an arraz of bytes</param>
        internal override void Send(byte[] buffer)
        {
            if (!IsConnected)
                throw new NotConnectedException();
            try
            {
                Port.Write(buffer, 0, buffer.Length);
            }
            catch (Exception e)
            {
                throw (new DEliteException("Failed to send USB data: " + e.Message, e));
            }
        }

        /// <summary>
        /// Receives async data from the port
        /// </summary>
        /// <param name="ar"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        internal override Byte[] Receive(IAsyncResult ar, int timeout = 800)
        {
            // While closing, a closed port is allowed so that the pending read can still be ended.
            if (!IsClosing && !IsConnected)
                throw new NotConnectedException();

            try
            {
                byte[] output;
                var Data = new byte[BUFFERSIZE];
                Int32 received = 0;
                if (ar == null)
                { // Synchro
                    // Synchronous path. On timeout, SerialPort.Read throws TimeoutException, which
                    // is wrapped below unless closing.
                    Port.ReadTimeout = timeout;
                    received = Port.Read(Data, 0, Data.Length);
                }
                else
                { // Asynchro
                    StateObject stateObject = ar.AsyncState as StateObject;
                    if (stateObject != null && stateObject.portObj != null)
                    {
                        // EndRead returns how many bytes went into stateObject.buffer. With 7
                        // bytes in the 512-byte buffer, the result is a 7-byte array, and 0 yields
                        // an empty array.
                        received = ((SerialPort)stateObject.portObj).BaseStream.EndRead(ar);
                    }

                    if (stateObject != null)
                    {
                        Data = stateObject.buffer;
                    }
                }
                output = new Byte[received];
                Array.Copy(Data, output, received);
                return output;
            }
            catch (Exception e)
            {
                // While closing, the error is swallowed and null is returned.
                if (!IsClosing)
                    throw (new DEliteException("Failed to read USB data: " + e.Message, e));
            }
            return null;
        }

        /// <summary>
        /// Initializes the async receive callback by instantiating a state object
        /// </summary>
        /// <param name="timeout"></param>
        protected override void InitCallback(int timeout)
        {
            // A new state object is created on each start, and timeouts apply to BaseStream.
            stateObject = new StateObject { portObj = Port };
            Port.BaseStream.WriteTimeout = timeout;
            Port.BaseStream.ReadTimeout = timeout;
            AskForCallback();
        }

        /// <summary>
        /// Asks the port for info by initiating an asynchron read on port stream
        /// </summary>
        protected override void AskForCallback()
        {
            // The same buffer is reused for every read, because Receive copies the bytes out
            // before the next BeginRead is issued.
            Port.BaseStream.BeginRead(stateObject.buffer, 0, BUFFERSIZE, new AsyncCallback(ReceiveCallback), stateObject);

        }
    }
}
