using System;
using System.Linq;
using System.Net.Sockets;
using System.IO.Ports;
using System.Text;

using Decade.Log;
using System.Threading;

namespace Welravex.DEliteProtocol
{
    /// <summary>
    /// Delegate for receiving properly terminated line of data (EOL)
    /// </summary>
    /// <param name="sender">Connection that received the data</param>
    /// <param name="e">Parsed response to last sent command</param>
    public delegate void ReadComplete(object sender, LineCompleteArgs e);

    /// <summary>
    /// Abstract class of unified communications channel used by devices.
    /// </summary>
    public abstract class DEliteConnection : IDisposable
    {
        #region Public constants
        /// <summary>
        /// Propose function timeout default 10000 ms.
        /// </summary>
        public const int TIMEOUT = 10000;
        /// <summary>
        /// Propose default buffer size 512 bytes.
        /// </summary>
        public const int BUFFERSIZE = 512;
        /// <summary>
        /// Base clase of object states between Receive() invocations
        /// </summary>
        public class StateObject
        {
            public Object portObj;
            public const int bufferSize = BUFFERSIZE;
            public byte[] buffer = new Byte[BUFFERSIZE];
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Handler completition of reading data line event
        /// </summary>
        public event ReadComplete OnLineComplete;
        #endregion

        #region Public properties
        /// <summary>
        /// CRC Checksum control ON/OFF
        /// </summary>
        public Boolean CRCCheck { get; set; }
        #endregion

        #region Private/protected properties

        /// <summary>
        /// Last sent command (not ACK/NAK)
        /// </summary>
        public DEliteCommand LastSentCommand { get; set; }

        /// <summary>
        /// True if close in progress, for private ReceiveCallback() use
        /// </summary>
        protected bool IsClosing { get; set; }

        /// <summary>
        /// Lock guarding the communication channel
        /// </summary>
        protected object _lockComm;

        /// <summary>
        /// Last received data string
        /// </summary>
        private StringBuilder receivedData = new StringBuilder();

        /// <summary>
        /// Async command information, several attributes have filled at Receive beginning, third one at OnDataRead ending
        /// </summary>
        protected StateObject stateObject;

        /// <summary>
        /// Async Callback
        /// </summary>
        protected IAsyncResult AsyncResultConnected { get; set; }
        #endregion

        #region Constructor
        protected DEliteConnection()
        {
            _lockComm = new object();
            CRCCheck = true;
            IsClosing = false;
            LastSentCommand = null;
            stateObject = null;
        }
        #endregion

        #region Abstract Common functions
        /// <summary>
        /// Checks if he is connected
        /// </summary>
        public abstract bool IsConnected { get; }
        /// <summary>
        /// Open Connection
        /// </summary>
        internal abstract bool Open();
        /// <summary>
        /// Close Connection
        /// </summary>
        internal abstract bool Close();
        /// <summary>
        /// Transmit data
        /// </summary>
        /// <param name="buffer"></param>
        internal abstract void Send(byte[] buffer);
        /// <summary>
        /// Receive data. Called up by Async callback.
        /// </summary>
        /// <param name="ar">Async result</param>
        /// <param name="timeout">Timeout ms</param>
        /// <returns>Received data</returns>
        internal abstract byte[] Receive(IAsyncResult ar = null, int timeout = 500);
        /// <summary>
        /// Clear receive data
        /// </summary>
        /// <returns></returns>
        internal abstract string ClearBuffer();

        /// <summary>
        /// Initialization of the async receive - recall of the BeginRead is it in COM port implementation
        /// </summary>
        /// <param name="timeout"></param>
        protected abstract void InitCallback(int timeout);

        /// <summary>
        /// Another receive - recall of the BeginRead is it in COM port implementation
        /// </summary>
        protected abstract void AskForCallback();
        #endregion

        #region Public Dispose and Destructor
        ~DEliteConnection ()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // close port
                    Close();
                    // Free any other managed objects here.
                    receivedData = null;
                }

                disposedValue = true;
            }
        }

        private bool disposedValue = false; // Find dup calls

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Asymmetric Receive() - async callback is implemented by the port
        /// <summary>
        /// Init receive callback.
        /// </summary>
        internal void StartReceiving(int timeout = TIMEOUT)
        {
            // Throws NotConnectedException before anything is drained or started if the port is
            // not open.
            lock (_lockComm)
            {
                if (!IsConnected)
                    throw new NotConnectedException();
            }
            // Dump all junk from datastream
            do
            {

            } while (ClearBuffer().Length > 0);

            // The read loop is started only after ClearBuffer returns an empty string, so stale
            // bytes are never parsed as the first reply. The drain repeats because bytes can keep
            // arriving while it runs.
            InitCallback(timeout);
        }
        #endregion
        #region Send command
        /// <summary>
        /// Sends a command packet to the device
        /// </summary>
        /// <param name="stringCmd">more specifically it should be command and not just the command string, which could cause problems</param>
        /// <param name="value"></param>
        /// <param name="unit">Unit passed on to the command frame</param>
        /// <returns></returns>
        internal void SendCommand(string stringCmd, string value, string unit)
        {
            lock (_lockComm)
            {
                if (!IsConnected)
                    throw new NotConnectedException();
            }

            // Parsing command string
            try
            {
                // LastSentCommand must be set before the reply arrives, because OnDataRead uses
                // its cmdId to decide on checksum and line end. If parsing throws, the previous
                // value is kept.
                LastSentCommand = CommandsHandler.ParseStringCommand(stringCmd);
            }
            catch (Exception e)
            {
                DecadeLogger.Trace("DELITE TRACE: [SendCommand] LastSentCommandException: " + e.Message);
                throw e;
            }
            
            try
            {
                int ch = LastSentCommand.ch0;
                int type = LastSentCommand.cmdType;
                string commandName = LastSentCommand.cmdId;

                // stringCmd and ch are passed by ref, so GetBytesFrame builds the frame from
                // stringCmd as SetCmdMsg left it.
                int idxCmd = CommandsHandler.GetCmdIdx(commandName, Convert.ToInt32(type));
                // Creation of the command string data with exchanges
                CommandsHandler.SetCmdMsg(ref stringCmd, ref ch, commandName, Convert.ToInt32(type), idxCmd);

                // create bytes to send
                byte[] bytesCmd = CommandsHandler.GetBytesFrame(commandName, stringCmd, value, unit);

                // Lets try to send it
                Send(bytesCmd);
            }
            catch (Exception e)
            {
                Decade.Log.DecadeLogger.Trace("DELITE TRACE: [SendCommand] Send: " + e.Message);
                throw e;
            }
        }
        #endregion


        #region Async communication callbacks
        /// <summary>
        /// Generates OnLineComplete event for each line received
        /// </summary>
        /// 
        /// <param name="bytesData"></param>
        protected void OnDataRead(byte[] bytesData)
        {
            // Bytes accumulate in receivedData across calls until a line is complete. Each call
            // raises OnLineComplete at most once, and a partial line waits for the next call.
            try
            {
                // Null means the channel is closed. The partial line is dropped so it cannot
                // prefix data from a later session. Subscribers then receive null arguments
                // instead of LineCompleteArgs.
                if (bytesData == null)
                {
                    // Clear internal status to terminate protocol state and prevent misinterpretation of the upcoming data
                    if (receivedData != null) receivedData.Length = 0;
                    DecadeLogger.Debug("[OnDataRead] BytesData Null");

                    // Sends null to the upper level to let it know
                    if (OnLineComplete != null) OnLineComplete(this, null);

                    return;
                }

                // Needs a command sent through SendCommand. Without one, the catch below reports a
                // reply whose response and crc are null.
                bool usesCheckSum = CommandsHandler.ContainsCkSum(CRCCheck, LastSentCommand.cmdId);
                var inputString = COMUtils.Encoder.GetString(bytesData, 0, bytesData.Length);

                // DEBUG: Raw inputs printed
                DecadeLogger.Debug("[OnDataRead] Raw data: " + inputString);

                // When reading ACK/NAK we need to wait till we have a full line,
                bool receivedCompleteLine = true;

                // Store string data in buffer
                receivedData.Append(inputString);

                //
                // Let's truncate off bytes not conformant to DELITE protocol
                //
                string truncedFrame = CommandsHandler.TruncateFrame(receivedData.ToString(), usesCheckSum);

                // notify that protocol frame has been truncated
                if (truncedFrame.Length != receivedData.Length)
                {
                    // The buffer is replaced by the truncated frame, so discarded bytes are not
                    // seen again on the next append.
                    DecadeLogger.Debug(String.Format("[OnDataRead] Line complete: {0} bytes truncated", (receivedData.Length - truncedFrame.Length)));
                    // erase string data in buffer
                    receivedData.Length = 0;
                    receivedData.Append(truncedFrame);
                }

                // detect ACK/NAK
                bool isXACK = CommandsHandler.IsXACK(receivedData.ToString(), true);

                // Do a check for line completion only in case of non XACK
                if (!isXACK)
                {
                    // An ACK or NAK counts as complete without any line-end check.
                    receivedCompleteLine = CommandsHandler.IsEOL(receivedData.ToString(), LastSentCommand.cmdId, CRCCheck);
                }

                // Data ready for processing
                if (receivedCompleteLine)
                {
                    // Stays null for ACK/NAK and whenever the checksum is not in use.
                    String crc = null;

                    DecadeLogger.Debug(String.Format("[OnDataRead] Line complete: {0} bytes", receivedData.Length));
                    String response = receivedData.ToString();

                    // Separate and remove CRC if necessary
                    if (!isXACK & usesCheckSum)
                    {
                        // The checksum is the last four characters. A 10-character line gives a
                        // 6-character response, which is not trimmed on this path.
                        crc = CommandsHandler.ExtractChecksum(response, LastSentCommand.cmdId);
                        response = response.Substring(0, response.Length - 4);
                    }
                    else
                    {
                        // Trim also strips CR and LF from both ends.
                        response = response.Trim();
                    }


                    // removes initiating NAK and ACK characters occuring in groups
                    response = CommandsHandler.TrimCtrls(response);

                    // Clear data
                    receivedData.Length = 0;

                    // if frame parsed gives no data, log the error
                    if (response == null)
                    {
                        // A null response is only logged and is still passed to subscribers.
                        DecadeLogger.Error("[OnDataRead] Data parsing error");
                    }

                    // Call upper level
                    if (OnLineComplete != null) OnLineComplete(this, new LineCompleteArgs(response, crc));
                }

            }
            catch (Exception e)
            {
                // On any failure the partial line is discarded. Subscribers receive
                // LineCompleteArgs with null response and crc, which tells it apart from the null
                // arguments sent when the channel closes.
                DecadeLogger.Error("[OnDataRead] Unexpected error: " + e.ToString());

                // Signal to upper level that something went wrong
                DecadeLogger.Debug("[OnDataRead] null response sent instead");
                if (receivedData != null) receivedData.Length = 0;
                if (OnLineComplete != null) OnLineComplete(this, new LineCompleteArgs(null, null));
            }
        }
    
        /// <summary>
        /// Private callback receiving data from the device
        /// </summary>
        /// <param name="ar"></param>
        protected void ReceiveCallback(IAsyncResult ar)
        {
            // Runs once for each completed BeginRead and re-arms the read itself. A throw here
            // ends the loop.
            try
            {
                Byte[] bytes = Receive(ar);

                // Receive returns null only while IsClosing is set. Throwing sends this case into
                // the shared shutdown path below.
                if (bytes == null)
                {
                    DecadeLogger.Debug("[ReceiveCallback] Null - Communication is closing");
                    throw new DEliteException("", new Exception());
                }

                // Connection closed de USB adapter
                if (bytes.Length == 0)
                {
                    // Zero bytes from EndRead means the stream ended, such as when the adapter is
                    // removed.
                    DecadeLogger.Debug("[ReceiveCallback] Zero - Communication closed by the removed end point");
                    throw new DEliteException("", new Exception());
                }

                // Data -> parser
                OnDataRead(bytes);

                // Check if we need to close, if not receive more
                lock (_lockComm)
                {
                    // We are closing
                    if (IsClosing)
                    {
                        // Clearing stateObject and pulsing releases Close, which waits in
                        // Monitor.Wait until stateObject is null.
                        DecadeLogger.Trace("[ReceiveCallback] CallBack stopped");
                        stateObject = null;
                        Monitor.PulseAll(_lockComm);
                    }
                    // Continue
                    else
                    {
                        // The read is re-armed under the lock, so Close either sees this read
                        // pending and fails it by closing the port, or sets IsClosing before this
                        // check.
                        AskForCallback();
                    }
                }
            }
            catch (Exception e)
            {
                //If exception thrown, port closed by removed point
                bool expThrowByUs = false;

                // Always cleared and pulsed first, so that a Close waiting on stateObject can return
                // and the Dispose below does not wait for this callback itself.
                lock (_lockComm)
                {
                    stateObject = null;
                    Monitor.PulseAll(_lockComm);
                }

                // If IsClosing is false, the port failed without Close being called. The
                // connection is disposed here and the failure counts as unexpected.
                if (!IsClosing)
                {
                    DecadeLogger.Error("[ReceiveCallback] Communication is closing unexpectedly");
                    expThrowByUs = true;
                    // Closing down the connection
                    Dispose();
                }

                // Channel closed, no data anymore
                try
                {
                    // Subscribers learn of the closure through null arguments. Their exceptions
                    // are ignored here.
                    OnDataRead(null);
                }
                // The connection is closing, errors of the upper level are ignored
                catch(Exception)  { }

                // Only unexpected closures are logged. Nothing can catch a throw from this callback,
                // so the upper level learns of the closure through OnDataRead(null) alone.
                if (expThrowByUs)
                    DecadeLogger.Error("[ReceiveCallback] Communication closed: " + e.Message);
            }
        }
        #endregion
    }
}
