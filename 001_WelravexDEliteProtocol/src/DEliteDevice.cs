/*
 * Drives one device over a USB serial port or a LAN socket through a request/reply protocol. A
 * caller connects with DoConnect, then calls InitDevice, which attaches GetResponse to the
 * connection's OnLineComplete event, polls until the device leaves its start-up state and reads
 * identity, firmware, serial numbers and license through GetDeviceInfo. Each query in this class
 * goes through DoQuery, which queues a DEliteQuery, waits for its turn, sends, and blocks until
 * GetResponse stores a reply on the query at the head of the queue and pulses the shared lock.
 * DoQueryInt, DoQueryBits and DoQueryStr convert that reply, and DoClose or Dispose release the
 * connection.
 */
using System;
using System.Collections.Generic;
using Decade.Log;
using Welravex.DEliteProtocol.Properties;
using System.Text.RegularExpressions;
using System.IO.Ports;
using System.Net;
using System.Threading;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Collections.Concurrent;
// REFERENCE DOCUMENT: 152.0053 - DECADE ELITE PROTOCOL V2.0 APR15

namespace Welravex.DEliteProtocol
{
    public class DEliteDevice : IDisposable
    {
        #region Variable
        /// <summary>
        /// Set by DoConnect and cleared by DoClose; IsConnected treats null as disconnected, and
        /// GetResponse reads its CRCCheck flag, which GetDeviceInfo sets from the device.
        /// </summary>
        public DEliteConnection DeviceConn;
        /// <summary>
        /// Last id handed out by DoQuery, read and incremented only under _idLock.
        /// </summary>
        private long QueryId;

        //Hardware informations
        public string Vendor { get; set; } = "Cymetra Scientific";
        public string PartNumber { get; set; } = "175.0035";
        public string ControlSN { get; set; } = string.Empty;
        public string DetectorSN { get; set; } = string.Empty;
        public string SensorSN { get; set; } = string.Empty;
        public int DeviceTypeId { get; set; }
        public OEMType OEMType { get; set; }
        public string DeviceType
        {
            get
            {
                // Maps the id read by GetDeviceInfo: 5, 6 and 7 name the supported families, and
                // any other value, including 0 before identification, gives "Unknown".
                switch (DeviceTypeId)
                {
                    case 5:
                        // OEMType only changes the name for id 5; ids 6 and 7 ignore it.
                        if (OEMType == OEMType.W3465)
                        {
                            return "Northwind 3465";
                        }
                        return "DECADE Elite";
                    case 6:
                        return "DECADE Lite";
                    case 7:
                        return "ROXY Exceed";
                    default:
                        return "Unknown";
                }
            }
        }
        private string deviceFullType = string.Empty;
        public string DeviceFullType
        {
            get
            {
                // Until GetDeviceInfo stores the third device-data field, the name falls back to
                // DeviceType; a field that trims to empty also falls back.
                if (deviceFullType != string.Empty)
                {
                    return deviceFullType;
                }
                else
                {
                    return DeviceType;
                }
            }
            set
            {
                deviceFullType = value;
                DecadeLogger.Info("deviceFullType set to " + deviceFullType + ".");
            }
        }
        public int NumberOfBoards { get; set; }
        public string FirmwareVersion { get; set; }
        public string FirmwareRevision { get; set; }
        public string BootVersion { get; set; }
        public int FirmwareCksum { get; set; }
        public string TempSensor { get; set; }
        public bool ValcoValve { get; set; }

        //Status
        public bool IsConnected { get { return DeviceConn != null && DeviceConn.IsConnected; } }
        public bool IsLicensed { get; set; }

        /// <summary>
        /// FIFO of pending queries shared by DoQuery callers and GetResponse, touched only under
        /// _syncData. The head is the query allowed to send and the one that receives any incoming
        /// reply.
        /// </summary>
        private Queue<DEliteQuery> QueriesBuffer = new Queue<DEliteQuery>();
        
        //Others
        private object _idLock;
        /// <summary>
        /// Monitor on which DoQuery callers wait and GetResponse pulses. _idLock is taken around it
        /// only to give ids and enqueue in one step, so queue order matches id order.
        /// </summary>
        private object _syncData;
        /// <summary>
        /// Mask stored by InitDevice; GetDeviceInfo sets IsLicensed only when all of its bits are
        /// set in the device's license word.
        /// </summary>
        private int licenseCheckBit;
        /// <summary>
        /// Accepts 1 to 32 characters of 0 and 1, the width Convert.ToInt32 with base 2 can hold;
        /// an empty reply fails it.
        /// </summary>
        private static readonly Regex Binary = new Regex("^[01]{1,32}$", RegexOptions.Compiled);
        #endregion

        #region Constructor/Destructor
        public DEliteDevice()
        {
            this._syncData = new object();
            this._idLock = new object();
        }
        #endregion

        #region Connection methods
        /// <summary>
        /// Connect to a DEliteDevice.
        /// </summary>
        /// <param name="COMPort"> selected port on which the DEliteDevice is connected.
        /// <exception name="ConnectedException">If the device is already connected.</exception>
        /// <exception name="Exception">Unknown exception.</exception>
        public void DoConnect(string COMPort)
        {
            // A second connection is refused while the current one reports connected; a
            // disconnected leftover DeviceConn is replaced. Replies only reach DoQuery once
            // InitDevice has attached GetResponse, so InitDevice must follow.
            if (IsConnected)
                throw new ConnectedException();
            try
            {
                DecadeLogger.Debug("DELITE TRACE: [DoConnect] Instantiating via USB (COM Port=" + COMPort + ")...");
                DeviceConn = new USBPort(COMPort);
                DecadeLogger.Debug("DELITE TRACE: [DoConnect] Connecting...");
                DeviceConn.Open();
            }
            catch (Exception ex)
            {
                throw ex; // Error connecting to the device.
            }
        }

        /// <summary>
        /// Connect to the device.
        /// </summary>
        /// <param name="IPAddress"> selected IPAddress of the DEliteDevice.
        /// <exception name="ConnectedException">If the device is already connected.</exception>
        /// <exception name="Exception">Unknown exception.</exception>
        public void DoConnect(string IPAddress, int Port)
        {
            // Same contract as the serial overload, over TCP to the given address and port.
            if (IsConnected)
                throw new ConnectedException();
            try
            {
                DecadeLogger.Debug("DELITE TRACE: [DoConnect] Instantiating via LAN (Address: " + IPAddress + ":" + Port.ToString() + ")...");
                DeviceConn = new LANPort(IPAddress, Port);
                DecadeLogger.Debug("DELITE TRACE: [DoConnect] Connecting...");
                DeviceConn.Open();
            }
            catch (Exception ex)
            {
                throw ex; // Error connecting to the device.
            }
        }

        /// <summary>
        /// Needs a connected DeviceConn. Receiving starts and GetResponse is attached before the
        /// first query, since otherwise DoQuery waits for a reply that never arrives and times out.
        /// Any failure disposes the device and rethrows.
        /// </summary>
        public void InitDevice(int licenseCheckBit, int attemptsNb = 10, int timeBetweenAttemps = 100)
        {
            if (!IsConnected)
                throw new NotConnectedException();
            try
            {
                DecadeLogger.Debug("DELITE TRACE: [InitDevice] Initializing device communication...");
                this.licenseCheckBit = licenseCheckBit;
                DeviceConn.StartReceiving();
                DeviceConn.OnLineComplete += GetResponse;

                // Repeats a fixed command while the reply equals the INIT status. The query runs
                // before the counter test, so with the defaults up to 11 queries go out, 100 ms
                // apart.
                int i = 0;
                // Send a first standard command to test the communication - We loop in case the device does not answer because it has to start.
                while (this.DoQueryStr("12" + "15") == Commands.Status.INIT && i < attemptsNb)
                {
                    i++;
                    Thread.Sleep(timeBetweenAttemps);
                }
                // i reaches attemptsNb only after that many INIT replies; a query that throws
                // instead leaves through the catch below.
                if (i >= attemptsNb)
                    throw new System.TimeoutException("[InitDevice] Cannot initialize communication");

                // Finally reads the device informations
                DecadeLogger.Debug("[InitDevice] Identifying the device...");
                this.GetDeviceInfo();
            }
            catch (Exception ex)
            {
                // Dispose runs DoClose, which detaches GetResponse and drops DeviceConn, so a
                // retry must connect again.
                this.Dispose();
                throw ex;
            }
        }

        /// <summary>
        /// Fills the identity properties through a fixed sequence of DoQuery calls, so GetResponse
        /// must already be attached. It stops with a typed exception when the type id, firmware
        /// revision or serial data is unacceptable; properties read before the stop keep their new
        /// values.
        /// </summary>
        internal void GetDeviceInfo()
        {
            if (!IsConnected)
                throw new NotConnectedException();
            try
            {
                // Every identity command here starts with "11"; only the per-board serial query
                // builds its own prefix.
                string deviceType = "1";
                string cmdPrefix = deviceType + "1";

                //0. Get device type: DECADE ELITE=5, LITE=6, UPLC=7
                string cmd = cmdPrefix + "84";
                DeviceTypeId = DoQueryInt(cmd);
                // Only ids 5 to 7 go on; the id stays stored even when this throws.
                if (DeviceTypeId < 5 || DeviceTypeId > 7)
                    throw new DeviceNotSupportedException();
                else
                    DecadeLogger.Info(string.Format("DeviceTypeId={0}", DeviceTypeId));

                try
                {
                    // A device that NACKs this command gets ProtocolException from DoQuery, which
                    // falls back to the default type; timeouts and other failures still abort
                    // identification.
                    this.OEMType = (OEMType)DoQueryInt(cmdPrefix + "FD");
                }
                catch (ProtocolException ex)
                {
                    DecadeLogger.Error(string.Format("ProtocolException in GetDeviceInfo(): {0}", ex));
                    DecadeLogger.Warn("Unknown Command FD.");
                    this.OEMType = OEMType.DECADEElite;
                }
                catch (Exception ex)
                {
                    DecadeLogger.Error(string.Format("Exception in GetDeviceInfo(): {0}", ex));                    
                    throw;
                }
                DecadeLogger.Info(string.Format("OEMType={0}", this.OEMType));

                // The board count drives the serial-number loop below; type 6 is not asked and
                // counts as one board.
                DecadeLogger.Debug("[GetDeviceinfo] Getting device informations...");

                //1.Get number of boards
                if (DeviceTypeId != 6) // Lite does not support that command
                    NumberOfBoards = DoQueryInt(cmdPrefix + "2E");
                else
                    NumberOfBoards = 1;

                //2.Get firmware version
                FirmwareVersion = DoQueryStr(cmdPrefix + "77").Replace("+", "");

                //3.Get firmware revision
                try
                {
                    // Any failure here, a timeout included, falls back to the firmware version
                    // string.
                    FirmwareRevision = DoQueryStr(cmdPrefix + "8F").Replace("+", "");
                }
                catch
                {
                    FirmwareRevision = FirmwareVersion;
                }
                // Versions compare as integers once the dots are removed, e.g. "2.1" becomes 21;
                // text that is not digits and dots makes Convert throw FormatException, which
                // propagates.
                if (Convert.ToInt32(FirmwareRevision.Replace(".", "")) < Convert.ToInt32(FW.First_Supported_FW.Replace(".", "")))
                    throw new FirmwareNotSupportedException();

                //4.Get the Boot revision
                BootVersion = DoQueryStr(cmdPrefix + "85").Replace("+", "");

                //5.Get firmware checksum
                FirmwareCksum = DoQueryInt(cmdPrefix + "86");

                //6.get temperature sensor type
                TempSensor = DoQueryInt(cmdPrefix + "3E") == 1 ? "LM35" : "None";

                //7.get if Valco valve is present
                ValcoValve = DoQueryInt(cmdPrefix + "51") == 1;

                //8.get if crc check is activated
                DeviceConn.CRCCheck = DoQueryInt(cmdPrefix + "7D") == 1;

                //9.get board(s) serial number(s)
                string aux_usbSN = string.Empty;
                try
                {
                    // Asks each board in turn, putting its number first in the command: board 2
                    // sends "211C". With two boards SensorSN reads "SN1 ,SN2", the separator only
                    // between entries.
                    for (int i = 1; i <= NumberOfBoards; i++)
                    {
                        aux_usbSN += DoQueryStr(i.ToString() + "1" + "1C"); //Make 3 chars => "1"+"1C"
                        if (i != NumberOfBoards)
                            aux_usbSN += " ,";
                    }
                    SensorSN = aux_usbSN;

                    //10.get device serial number
                    string[] deviceData = DoQueryStr(cmdPrefix + "7A").Split(',');

                    // Fields 0 and 1 hold serial numbers after a colon, 2 to 4 the full type,
                    // vendor and part number. Fields past the fifth are ignored, and missing
                    // trailing fields leave the earlier values.
                    for (int k = 0; k < deviceData.Length; k++)
                    {
                        switch (k)
                        {
                            case 0: //Serialnumber special
                                // Index 1 of the colon split means a field without a colon throws
                                // here, and text after a second colon is dropped.
                                ControlSN = deviceData[0].Split(':')[1].Trim();
                                break;
                            case 1: //Serialnumber special
                                DetectorSN = deviceData[1].Split(':')[1].Trim();
                                break;
                            case 2: //Device Type
                                DeviceFullType = deviceData[2].Trim();
                                break;
                            case 3: //vendor
                                Vendor = deviceData[3].Trim();
                                break;
                            case 4: //part number
                                PartNumber = deviceData[4].Trim();
                                break;
                        }
                    }
                }
                catch
                {
                    // Every failure in this block, a timeout or a malformed field alike, surfaces
                    // as WrongSerialNumberException without the original exception.
                    throw new WrongSerialNumberException();
                }

                //Get license status
                if (Convert.ToInt32(FW.License_FW.Replace(".", "")) <= Convert.ToInt32(FirmwareRevision.Replace(".", "")))
                {
                    // Check Licenses, for FTDI FW 1.2 legacy support
                    int licenses = DoQueryBits(cmdPrefix + "FA");
                    // All mask bits must be set: a license word "101" is 5, so mask 4 passes (5 &
                    // 4 = 4) while mask 6 fails (5 & 6 = 4); mask 0 always passes.
                    IsLicensed = (licenses & licenseCheckBit) == licenseCheckBit;
                }
                else
                {
                    // Firmware older than License_FW is never asked for licenses and counts as
                    // unlicensed.
                    IsLicensed = false; // prevent locking FW 0.5 and 1.2 while identifying
                }
            }
            catch (Exception ex)
            {
                throw ex; // Error identifying the device.
            }
        }
        #endregion

        #region Query methods
        /// <summary>
        /// Send a command to the device and read the response.
        /// </summary>
        /// <param name="dEliteCmd">The command</param>
        /// <returns>The response</returns>
        /// <exception name="ProtocolException">If the DEliteDevice does not recognize the command.</exception>
        /// <exception name="NotQueriedException">If the DEliteDevice could not answer the command</exception>        
        /// <exception name="CheckSumException">If there was a checksum error during the communication</exception>
        /// <exception name="ConversionException">if the response is not an integer</exception>       
        /// <exception name="NotConnectedException">If the device is not connected</exception>        
        /// <exception name="UnauthorizedAccessException">If the device is already queried</exception>        
        /// <exception name="Exception">Unknown exception</exception>        
        public string[] DoQuery(string dEliteCmd, string value = "", string unit = "", int timeout = 10000)
        {
            // Sends one command and blocks until its reply, serialising callers through
            // QueriesBuffer so only the head query is sent and awaited at a time. The reply
            // becomes parsed data, a one-element empty array for a bare ACK, or a typed exception;
            // on any exception the caller's own entry is removed if still at the head.
            if (!IsConnected)
                throw new NotConnectedException();

            // Log text only: "1184" with value "5" and unit "s" logs as "1184[5|s]"; with both
            // empty it is the bare command.
            string logCmd = dEliteCmd + ((Equals(value, "") && Equals(unit, "")) ? "" : "[" + value + "|" + unit + "]");
            // Parsed before the try, so a command that fails to parse throws before anything is
            // queued.
            DEliteCommand command = CommandsHandler.ParseStringCommand(dEliteCmd);
            DEliteQuery buffElmt;
            long id_query = -1;
            try
            {
                // Get and increment ID
                lock (_idLock)
                {
                    // After long.MaxValue the counter restarts so the next id is 1; the -1 above
                    // marks a query that got no id.
                    if (this.QueryId == long.MaxValue) this.QueryId = 0;
                    id_query = ++this.QueryId;
                    /// <NOTE Patch for v2.1.20>
                    lock (_syncData) QueriesBuffer.Enqueue(new DEliteQuery(id_query, command)); // Enqueue the query
                    DecadeLogger.Trace(string.Format("DELITE TRACE: [DoQuery][SEND][id={0}] Query Enqueued (buffer size = {1})", id_query, QueriesBuffer.Count));
                    /// </NOTE> Patch for v2.1.20
                    DecadeLogger.Debug(string.Format("DELITE TRACE: [DoQuery][SEND][id={0}] Trying to send command {1}...", id_query, logCmd));
                }

                lock (_syncData)
                {
                    // Waits until this query reaches the head. The 500 ms wait only re-checks;
                    // entries ahead leave through the Dequeue below on success or the catch block
                    // on failure.
                    while (id_query != QueriesBuffer.Peek().QueryId)
                        Monitor.Wait(_syncData, 500); // We wait for other queries to complete.
                    DecadeLogger.Debug(string.Format("DELITE TRACE: [DoQuery][SEND][id={0}] Sending command {1}...", id_query, logCmd));
                    /// <NOTE Patch for v2.1.20>
                    if (QueriesBuffer.Peek().Response != null) // We received a response even if it timed out
                    {                        
                        DecadeLogger.Debug(string.Format("DELITE TRACE: [DoQuery][SEND][id={0}] Response received after a timeout. Clearing the buffer...", id_query));
                        // GetResponse attaches any reply to whatever query is at the head, so a
                        // late reply to a query that already timed out and left can land here
                        // before sending; it is cleared so it is not taken as this command's
                        // answer.
                        QueriesBuffer.Peek().SetResponse(null);
                    }
                    // Sent while holding _syncData; GetResponse needs the same lock, so a reply is
                    // stored only once Monitor.Wait below releases it.
                    DeviceConn.SendCommand(dEliteCmd, value, unit);
                    DecadeLogger.Debug(string.Format("DELITE TRACE: [DoQuery][SEND][id={0}] Command sent {1}", id_query, logCmd));

                    DecadeLogger.Debug(string.Format("DELITE TRACE: [DoQuery][RECV][id={0}] Waiting for the response...", id_query));
                    // The timeout is split into iMax slices: the default 10000 ms gives ten waits
                    // of 1000 ms.
                    int i = 0;
                    int iMax = 10;
                    while (QueriesBuffer.Peek().Response == null)
                    {
                        // Only slices that expire count toward iMax, so wake-ups from other pulses
                        // lengthen the total wait past timeout rather than shortening it.
                        if (!Monitor.Wait(_syncData, timeout / iMax))
                        {                            
                            if (QueriesBuffer.Peek().Response == null && ++i >= iMax)
                            {
                                // Wakes one waiter before throwing; the catch block then removes
                                // this entry so the next query can reach the head.
                                Monitor.Pulse(_syncData);
                                DecadeLogger.Debug(string.Format("DELITE TRACE: [DoQuery][RECV][id={0}] Command timeout {1}", id_query, logCmd));
                                throw new TimeoutException("Timeout for the command " + logCmd);
                            }
                        }
                    }
                    // The head leaves here only with a response present, either a status constant
                    // from GetResponse or the raw received line.
                    buffElmt = QueriesBuffer.Dequeue();
                    DecadeLogger.Trace(string.Format("DELITE TRACE: [DoQuery][RECV][id={0}] Query Dequeued (buffer size = {1})", id_query, QueriesBuffer.Count));
                    // Handling "NACK after write"
                    if (buffElmt.Response == Commands.Status.ERR)
                    {
                        // For commands 73 and 7C an ERR reply becomes NDP, which the switch below
                        // turns into empty data instead of NotQueriedException.
                        if (command.cmdId == "73" || command.cmdId == "7C")
                        {
                            buffElmt.Response = Commands.Status.NDP;
                        }
                    }
                    /// </NOTE> Patch for v2.1.20
                    DecadeLogger.Debug(string.Format("DELITE TRACE: [DoQuery][RECV][id={0}] Response received [id={1}]: {2}", id_query, buffElmt.QueryId, buffElmt.Response));
                    // Lets the next queued query re-check the head without waiting out its 500 ms
                    // slice.
                    Monitor.Pulse(_syncData);
                }

                switch (buffElmt.Response)
                {
                    case Commands.Status.OK:
                        // A bare ACK yields one empty string, which DoQueryInt reports as "ACK"
                        // and DoQueryStr turns into "xACK".
                        return new string[] { string.Empty };
                    case Commands.Status.BAD:
                        throw new ProtocolException("Unknown command " + logCmd);
                    case Commands.Status.ERR:
                        throw new NotQueriedException("The command " + logCmd + " could not be querried");
                    case Commands.Status.NDP:
                        // A no-data reply is parsed as an empty response through the INIT case.
                        buffElmt.Response = string.Empty;
                        goto case Commands.Status.INIT;
                    case Commands.Status.CKSUM_ERR:
                        throw new CheckSumException("Checksum error with the command " + logCmd);
                    case Commands.Status.PROC_ERR:
                        throw new ApplicationException("Unexpected error during the process " + logCmd);
                    case Commands.Status.NULL:
                        throw new ArgumentNullException("Communication error: null response to the command (communication closed)" + logCmd);
                    // Any other text is data and is parsed only when the queue entry's
                    // ReceivedCommand equals the command sent; a mismatch throws DEliteException
                    // with no inner exception.
                    default:
                        //Starting 906 is perturbating the confirmation response.
                        if (buffElmt.ReceivedCommand.Equals(command))
                            goto case Commands.Status.INIT;
                        else
                            throw new DEliteException("The sent command [" + command.ToString() + "] and received command [" + buffElmt.ReceivedCommand.ToString() + "] do not match", null);
                    case Commands.Status.INIT:
                        // Parses the response text for the sent command id; for the INIT status
                        // the status text itself is passed on.
                        return CommandsHandler.ParseData(buffElmt.Response, command.cmdId);
                }
            }
            catch (Exception ex)
            {
                // Removes this query only while it is still at the head, as after a timeout or a
                // failed SendCommand; otherwise it was already dequeued. Left in place, it would
                // block every later query at the head check.
                lock (_syncData)
                if (QueriesBuffer.Count > 0 && id_query == QueriesBuffer.Peek().QueryId)
                {
                    QueriesBuffer.Dequeue();
                    DecadeLogger.Trace(string.Format("DELITE TRACE: [DoQuery][id={0}] Query Dequeued (buffer size = {1})", id_query, QueriesBuffer.Count));
                }
                throw ex;
            }
        }

        /// <summary>
        /// Send a command to the device and parse the response into an integer value.
        /// </summary>
        /// <param name="parameters">The command</param>
        /// <returns>The response</returns>
        /// <exception name="ConversionException">if the response is not an integer</exception>       
        public int DoQueryInt(string fullCmd, string value = "", string unit = "", int timeout = 10000)
        {
            try
            {
                string[] res = DoQuery(fullCmd, value, unit, timeout);
                int ret;
                // Accepts exactly one element that int.TryParse reads; the non-short-circuit |
                // still reads res[0] when there are several.
                if (res.Length > 1 | !int.TryParse(res[0], out ret))
                    throw new ConversionException("The following query does not return an integer: " + fullCmd + "(ret = " + ((res.Length == 1 && Equals(res[0], "")) ? "ACK" : string.Join("", res)) + ")");
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Send a command to the device and parse the response into a bit sequence.
        /// </summary>
        /// <param name="parameters">The command</param>
        /// <returns>The response</returns>
        /// <exception name="ConversionException">if the response is not an binary string</exception>       
        public int DoQueryBits(string fullCmd, string value = "", string unit = "", int timeout = 10000)
        {
            try
            {
                string[] res = DoQuery(fullCmd, value, unit, timeout);
                // Only a single element of 1 to 32 binary digits passes; a bare ACK, an empty
                // string, throws ConversionException.
                if (res.Length > 1 | !Binary.IsMatch(res[0]))
                    throw new ConversionException("The following query does not return an bit-string: " + fullCmd + "(ret = " + ((res.Length == 1 && Equals(res[0], "")) ? "ACK" : string.Join("", res)) + ")");
                // A 32-digit string starting with 1 converts to a negative int, e.g. 32 ones give
                // -1.
                int ret = System.Convert.ToInt32(res[0], 2);
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string DoQueryStr(string fullCmd, string value = "", string unit = "", int timeout = 10000)
        {
            try
            {
                string[] res = DoQuery(fullCmd, value, unit, timeout);
                // A bare ACK becomes "xACK", a first element equal to the INIT status becomes that
                // status alone, and anything else is joined with no separator, e.g. {"AB","C"}
                // gives "ABC". InitDevice relies on the INIT case.
                return res.Length == 1 && Equals(res[0], "") ? "xACK" : (Equals(res[0], Commands.Status.INIT) ? Commands.Status.INIT : string.Join("", res));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Response handling
        /// <summary>
        /// Handler for the connection's OnLineComplete event. It turns one received line into a
        /// status constant or keeps it as data, stores it on the head of QueriesBuffer and wakes
        /// all waiters; with the queue empty the reply is dropped.
        /// </summary>
        private void GetResponse(object sender, LineCompleteArgs args)
        {
            lock (_syncData)
            {
                string responseContent = null;
                // A null args reports a closed communication (NULL), a null line inside args a
                // processing error (PROC_ERR).
                if (args != null && args.ReceivedLine == null)
                    responseContent = Commands.Status.PROC_ERR;
                else if (args == null)
                    responseContent = Commands.Status.NULL;
                else
                {
                    responseContent = args.ReceivedLine;
                    DecadeLogger.Debug("DELITE TRACE: [GetResponse] Got reponse: " + responseContent);

                    // Acknowledgement lines are classified by their first character; one matching
                    // none of the three cases keeps the raw line.
                    if (CommandsHandler.IsXACK(responseContent, true))
                    {
                        switch (Convert.ToChar(responseContent[0]))
                        {
                            case UnicodeCtrls.ACK: responseContent = Commands.Status.OK; break;
                            case UnicodeCtrls.NACK:
                                /// <NOTE Patch for v2.1.20>
                                if (QueriesBuffer.Count > 0 && (QueriesBuffer.Peek().SentCommand.cmdId == "7C" || QueriesBuffer.Peek().SentCommand.cmdId == "73")) // 7C: gradient data | 73: Log Loose detail file
                                {
                                    DecadeLogger.Debug("DELITE TRACE: [GetResponse] NACK ignored");
                                    // Returning here stores nothing and pulses no one, so the
                                    // query for 7C or 73 keeps waiting for a later line or its
                                    // timeout.
                                    return;
                                }
                                else
                                {
                                    responseContent = Commands.Status.BAD;
                                }
                                /// </NOTE> Patch for v2.1.20
                                break;
                            case UnicodeCtrls.NACK0: responseContent = Commands.Status.ERR; break;
                        }
                    }
                    else
                    {
                        try
                        {
                            // Checked only when CRC checking is on and a checksum came with the
                            // line, over the line framed by STX and ETX. A reported checksum
                            // error, a mismatch or an exception while computing all replace the
                            // data with CKSUM_ERR.
                            if (DeviceConn.CRCCheck)
                            {
                                if (args != null && args.Checksum != null) //in case it has been a CRC check error on the board --> the checksum is not returned anymore
                                {
                                    if (args.Checksum == Commands.Status.CKSUM_ERR || COMUtils.CheckSum(UnicodeCtrls.STX + responseContent + UnicodeCtrls.ETX) != args.Checksum)
                                        responseContent = Commands.Status.CKSUM_ERR;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            responseContent = Commands.Status.CKSUM_ERR;
                        }
                    }
                }

                // Enqueuing the response to the query
                if (QueriesBuffer.Count > 0)
                {
                    // The reply always goes to the head, which DoQuery keeps as the query
                    // currently sending.
                    QueriesBuffer.Peek().SetResponse(responseContent);
                }

                //Send the response to all threads waiting for the response (Even in error case)
                Monitor.PulseAll(_syncData);
            }
        }

        /// <summary>
        /// Sends a final command while connected, which can block up to DoQuery's 10000 ms timeout,
        /// and ignores any failure. It then detaches GetResponse before disposing the connection; a
        /// second call finds DeviceConn null and does nothing.
        /// </summary>
        public void DoClose()
        {
            try
            {
                if (IsConnected)
                    DoQuery("12" + "16");
            }
            catch { } //In any case, do not prevent the device from disconnecting...
            if (DeviceConn != null)
            {
                DecadeLogger.Debug("DELITE TRACE: [DoClose] Terminating the communication...");
                DeviceConn.OnLineComplete -= GetResponse;
                DeviceConn.Dispose();
                DeviceConn = null;
            }
        }
        #endregion

        #region IDisposable Support
        private bool disposedValue = false; // ajoutez la variable pour détecter les appels redondants
        /// <summary>
        /// Only the first call acts. From Dispose() it runs DoClose; the finalizer path only sets
        /// the flag and leaves DeviceConn alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                    this.DoClose();
                this.disposedValue = true;
            }
        }        

        ~DEliteDevice()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // The connection is already closed, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
