using Decade.Log;
using System;
using System.Net.Sockets;

namespace Welravex.DEliteProtocol
{
    /// <summary>
    /// Communication port being instantiated when a LAN connection is required.
    /// </summary>
    public class LANPort : DEliteConnection
    {
        /// <summary>
        /// Default port used by the device for LAN.
        /// </summary>
        public const int DEFAULT_PORT = 10001;
        /// <summary>
        /// Port used for documentation purpose only.
        /// </summary>
        public const int CYMETRA_PORT = 12151;
        /// <summary>
        /// IP used for documentation purpose only.
        /// </summary>
        public const string CYMETRA_IPADDR = "203.0.113.205";

        /// <summary>
        /// TCP listening.
        /// </summary>
        public TcpListener Listener { get; private set; }
        /// <summary>
        /// TCP client being instantiated.
        /// </summary>
        public TcpClient Client { get; private set; }
        /// <summary>
        /// IP being used in LAN connection for that port.
        /// </summary>
        public string IP { get; private set; }
        /// <summary>
        /// Port being used in LAN connection for that port.
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// Getter checking for the LAN connection.
        /// </summary>
        public override bool IsConnected
        {
            get
            {
                // A port that Close has shut is not connected, even where a write that ended after
                // the close marks its socket connected again. Otherwise both the TcpClient flag and
                // the underlying socket must report connected.
                lock (_lockComm) { return !IsClosing && this.Client != null && this.Client.Client != null && this.Client.Connected && this.Client.Client.Connected; }
            }
        }

        /// <summary>
        /// Instantiate a LAN communication port on a specified IP and on the default port. 
        /// </summary>
        /// <param name="IPClient">selected IP</param>
        public LANPort(string IPClient)
        {
            // Port 0 lets the operating system pick a free loopback port for the listener.
            this.Listener = new TcpListener(System.Net.IPAddress.Parse("127.0.0.1"), 0); //0 means it does not matter what port we are listening on
            this.Client = new TcpClient();
            this.IP = IPClient;
            // Bypass corp. firewall is using the specific operator's port (several trials made to date)
            if (IPClient == CYMETRA_IPADDR)
                this.Port = CYMETRA_PORT;
            else
                this.Port = DEFAULT_PORT;
        }

        /// <summary>
        /// Instantiate a LAN communication port on a specified IP and port. 
        /// </summary>
        /// <param name="IPClient">selected IP</param>
        /// <param name="Port">selected port</param>
        public LANPort(string IPClient, int Port)
        {
            this.Listener = new TcpListener(System.Net.IPAddress.Parse("127.0.0.1"), 0); //0 means it does not matter what port we are listening on
            this.Client = new TcpClient();
            this.IP = IPClient;
            this.Port = Port;
        }

        #region Override methods
        /// <summary>
        /// Open the LAN communication port. 
        /// </summary>
        /// <returns>true if the port has been successfully opened</returns>
        /// <exception name="DEliteException">Any error while trying to open the socket/communication.</exception>
        internal override bool Open()
        {
            try
            {
                lock (_lockComm)
                {
                    // A client disposed by Close is replaced. A socket already connected is
                    // disconnected first, with reuse allowed, before connecting again.
                    if (this.Client.Client == null) { this.Client = new TcpClient(); IsClosing = false; }
                    if (this.Client.Client.Connected)
                        this.Client.Client.Disconnect(true);
                    this.Listener.Start(); //needed to start accepting incoming request
                    AsyncResultConnected = Client.BeginConnect(IP, Port, null, null);
                    // Waits at most 1000 ms. A slower connect returns false rather than throwing.
                    AsyncResultConnected.AsyncWaitHandle.WaitOne(1000, true);
                    // Only SocketException is wrapped. Other exceptions propagate as they are.
                    return IsConnected;
                }
            }
            catch (SocketException ex)
            {
                throw new DEliteException("Failed to open the LAN connection (" + IP + ":" + Port + ")" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Close the LAN communication port. 
        /// </summary>
        /// <returns>true if the port has been successfully closed</returns>
        /// <exception name="DEliteException">Any error while trying to close the socket/communication.</exception>
        internal override bool Close()
        {
            try
            {
                lock (_lockComm)
                {
                    if (Client != null && Client.Client != null && Client.Connected)
                    {
                        // Set before closing so Receive returns null instead of throwing while the
                        // pending callback finishes.
                        IsClosing = true;
                        Client.EndConnect(AsyncResultConnected);
                        Client.Close(); //stream must also be closed (called thereafter by close())
                        Listener.Stop();
                        // Monitor.Wait releases _lockComm while blocked and returns only once
                        // stateObject is null.
                        while (stateObject != null) { System.Threading.Monitor.Wait(_lockComm); } // Wait for the receive callback to finish.
                    }
                    // Returns true without doing anything when there was no open connection.
                    return !IsConnected;
                }
            }
            catch (SocketException ex)
            {
                throw new DEliteException("Failed to close the LAN connection: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Clear the socket.
        /// </summary>
        /// <returns>data still left in the stream</returns>
        /// <exception name="NotConnectedException">The connection has been broken.</exception>
        /// <exception name="DEliteException">Any error while trying to read data in the socket.</exception>
        internal override string ClearBuffer()
        {
            if (!IsConnected)
                throw new NotConnectedException();

            try
            {
                NetworkStream stream;
                string dataRead = "";
                stream = Client.GetStream();
                if (stream.DataAvailable)
                {
                    int recv;
                    byte[] tempRead = new byte[BUFFERSIZE];
                    // Drains at most one BUFFERSIZE chunk. Any remaining data stays in the stream.
                    recv = stream.Read(tempRead, 0, tempRead.Length);
                    dataRead = COMUtils.Encoder.GetString(tempRead, 0, recv);
                }
                return dataRead;
            }
            catch (SocketException ex)
            {
                throw new DEliteException("Failed to clear LAN data: " + ex.Message, ex);
            }

        }

        /// <summary>
        /// Send a buffer 
        /// </summary>
        /// <param name="buffer">bytes to be sent</param>
        /// <exception name="NotConnectedException">The connection has been broken.</exception>
        /// <exception name="DEliteException">Any error while trying to send LAN data.</exception>
        internal override void Send(byte[] buffer)
        {
            if (!IsConnected)
                throw new NotConnectedException();
            try
            {
                NetworkStream stream = Client.GetStream();
                stream.Write(buffer, 0, buffer.Length);
                stream.Flush();
            }
            catch (SocketException ex)
            {
                throw new DEliteException("Failed to send LAN data: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Read the data on a LAN socket. 
        /// </summary>
        /// <param name="ar">asynchronous object, null if synchronous.</param>
        /// <param name="timeout">has to be less than 2000ms because we are blocking (thus preventing from exiting) while waiting for that timer</param>
        /// <returns>An array of bytes being read</returns>
        /// <exception name="NotConnectedException">The connection has been broken.</exception>
        /// <exception name="DEliteException">Any error while trying to read LAN data.</exception>
        internal override byte[] Receive(IAsyncResult ar, int timeout = 500)
        {
            // While closing, the connected check is skipped so a pending asynchronous read can
            // still complete.
            if (!IsClosing && !IsConnected)
                throw new NotConnectedException();
            try
            {
                int bytesRead = 0;
                byte[] readSocket = new byte[BUFFERSIZE];
                // A null ar means a blocking read limited by timeout. Otherwise the bytes come
                // from the completed BeginReceive buffer.
                if (ar == null)
                {
                    NetworkStream stream = Client.GetStream();
                    stream.ReadTimeout = timeout;
                    bytesRead = stream.Read(readSocket, 0, readSocket.Length);
                }
                else
                {
                    StateObject state = ar.AsyncState as StateObject;
                    if (state != null)
                    {
                        bytesRead = (state.portObj as Socket).EndReceive(ar);
                        readSocket = state.buffer;
                    }
                }
                // The result is trimmed to the bytes actually read. An ar without a StateObject
                // gives an empty array.
                byte[] read = new byte[bytesRead];
                Array.Copy(readSocket, read, bytesRead);
                return read;
            }
            catch (Exception ex)
            {
                // Read errors during shutdown return null instead of raising.
                if (!IsClosing)
                    throw new DEliteException("Failed to read LAN data: " + ex.Message, ex);
                else
                    return null;
            }
        }
        #endregion

        #region DeviceConnection
        protected override void InitCallback(int timeout)
        {
            stateObject = new StateObject() { portObj = Client.Client };
            // These timeouts apply to synchronous socket calls only, not to BeginReceive.
            Client.Client.ReceiveTimeout = timeout;
            Client.Client.SendTimeout = timeout;
            AskForCallback();
        }

        /// <summary>
        /// Each call arms a single asynchronous receive into stateObject.buffer, so it must be
        /// called again after every completion to keep reading.
        /// </summary>
        protected override void AskForCallback()
        {
            Client.Client.BeginReceive(stateObject.buffer, 0, BUFFERSIZE, SocketFlags.None, new AsyncCallback(ReceiveCallback), stateObject);
        }
        #endregion
    }
}
