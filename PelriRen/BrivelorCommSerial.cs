/*
 * Wraps a SerialPort to send a list of bytes in chunks and then wait for the device to start
 * replying. Send and SendVariableTransferBuffer open the port on first use with a DTR pulse, write
 * the data, fire progress events and then block on autoEvent. That event is set either by
 * esp_DataReceived when bytes arrive or by CancelSendReceive. The caller then pulls the reply with
 * one of the ReadByte overloads. State shared across threads is the cancelPending flag, the
 * errorTransmission flag set by the port's error handler, and the static locker, which serializes
 * sends and ResetCancel across every instance.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using GalbeTo;
using GalbeTo.BrivelorEvents;
using System.IO.Ports;

namespace PelriRen
{
    /// <summary>
    /// Summary description for BrivelorCommSerial.
    /// </summary>
    public class BrivelorCommSerial : IDisposable
    {
        #region events

        /// <summary>
        /// The second argument is the index where the chunk just written started, so it counts the
        /// bytes written before that chunk. For example, 150 bytes in 64-byte chunks report 0, 64
        /// and 128.
        /// </summary>
        public delegate void TransferProgress(object ob, int bytesReceived);

        public event TransferProgress DataProgress
        {
            // Synchronized on an instance accessor locks this object, so adding and removing
            // handlers from several threads cannot lose a subscription.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { mDataProgress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { mDataProgress -= value; }
        }

        public delegate void CancelStatus(
            object ob, bool status, bool prevStatus);

        public event CancelStatus CancelStatusChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { mCancelStatusChagned += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { mCancelStatusChagned -= value; }
        }

        public delegate int BytesToExpect(byte[] data, ref bool decodeHeader);

        #endregion

        #region Attributes

        private TransferProgress mDataProgress;
        public BytesToExpect GetBytesToExpect;
        private CancelStatus mCancelStatusChagned;

        #endregion

        #region Objects

        /// <summary>
        /// Set by esp_ErrorReceived on the port's own thread and cleared at the start of each send;
        /// while it is set, no further chunks are written.
        /// </summary>
        private bool errorTransmission;
        /// <summary>
        /// Holds the caller's list from the most recent send, which is the same object the caller
        /// passed in.
        /// </summary>
        private ArrayList inData;
        //#######################################################################
        private static Object locker = new Object();
        private SerialPort esp;

        #endregion

        #region Properties

        /// <summary>
        /// Setting the port number closes an open port first, because SerialPort rejects a name
        /// change while open. A value of zero or less still closes the port but keeps the old name.
        /// </summary>
        public int PortNumber
        {
            set
            {
                try
                {
                    if (esp.IsOpen)
                    {
                        esp.Close();
                    }
                    if (value > 0)
                    {
                        esp.PortName = SerialDefines.COMM_PORT_PREFIX
                                       + value.ToString();
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    Logger.Log(
                        System.Reflection.MethodBase.GetCurrentMethod()
                        + " " + ex.Message);
                }
            }
            get
            {
                // Skips the first three characters and parses the rest as base 10, so "COM12"
                // gives 12. A name whose remainder is not a number throws FormatException here.
                return (Convert.ToInt16(esp.PortName.Substring(3), 10));
            }
        }

        /// <summary>
        /// Milliseconds that Send waits for the first reply byte after the last chunk is written.
        /// </summary>
        public int RespondTimeOut
        {
            set { respondTimeout = value; }
            get { return (respondTimeout); }
        }

        /// <summary>
        /// Set by CancelSendReceive and cleared only by ResetCancel, so it stays true across later
        /// calls until reset.
        /// </summary>
        public bool CancelPending
        {
            get { return cancelPending; }
        }

        public int BaudRate
        {
            set { esp.BaudRate = value; }
            get { return esp.BaudRate; }
        }

        public Handshake Handshake
        {
            set { esp.Handshake = value; }
            get { return esp.Handshake; }
        }

        public StopBits StopBits
        {
            set { esp.StopBits = value; }
            get { return esp.StopBits; }
        }

        public Parity Parity
        {
            set { esp.Parity = value; }
            get { return esp.Parity; }
        }

        public int DataBits
        {
            set { esp.DataBits = value; }
            get { return esp.DataBits; }
        }

        #endregion

        #region Switches

        /// <summary>
        /// Reset before each send, so only a DataReceived or a cancel that comes after the write
        /// can release the wait. Being auto-reset, one signal releases one wait.
        /// </summary>
        private AutoResetEvent autoEvent =
            new AutoResetEvent(false);

        private int respondTimeout = 4000;

        private bool pinChanged = false;

        private bool cancelPending = false;
        #endregion

        /// <summary>
        /// The port keeps SerialPort's default name until PortNumber is set. The handlers are
        /// attached once here and stay attached for the object's life.
        /// </summary>
        public BrivelorCommSerial()
        {
            esp = new SerialPort();
            esp.DataReceived +=
                new SerialDataReceivedEventHandler(esp_DataReceived);
            esp.ErrorReceived +=
                new SerialErrorReceivedEventHandler(esp_ErrorReceived);

            setDefault();
        }

        /// <summary>
        /// Sets ReadTimeout to 1000 ms and allows expectedDelay times that many milliseconds. Each
        /// attempt adds 1000 before reading, and the loop runs while elapsed is at most the budget.
        /// A value of 3 gives a 3000 ms budget and attempts starting at elapsed 0, 1000, 2000 and
        /// 3000, so up to four reads and about 4 s. A value of 0 still makes one attempt.
        /// </summary>
        public bool ReadByte(ref byte b, SerialDefines.ExpectedDelayInRespond expectedDelay)
        {
            bool bReadOK = false;
            int elapsedTime = 0;
            int localExpectedDelay;

            try
            {
                esp.ReadTimeout = 1000;
                // ReadTimeout stays at 1000 after this call, which also changes the step and the
                // per-read wait of the int overload.
                localExpectedDelay = (int)expectedDelay * esp.ReadTimeout;

                Logger.Log("localExpectedDelay is " + localExpectedDelay.ToString() + " ms");
                // Other exceptions, such as reading from a closed port, are logged and counted as
                // a full attempt even though they return at once. b is written only on a
                // successful read.
                while ((!bReadOK) && (elapsedTime <= localExpectedDelay) && (!cancelPending))
                {
                    try
                    {
                        elapsedTime += esp.ReadTimeout;
                        b = (byte)esp.ReadByte();
                        Logger.Log("ReadByte() (" + string.Format("0x{0:x2}", b) + ")");
                        bReadOK = true;
                    }
                    catch (TimeoutException ex)
                    {
                        Logger.Log(System.Reflection.MethodBase.GetCurrentMethod() + " "
                            + ex.Message + "  byte could not be read - timeout exception!");
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(System.Reflection.MethodBase.GetCurrentMethod()
                          + " threw an exception: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)

            {
                Logger.Log(System.Reflection.MethodBase.GetCurrentMethod()
                    + " " + ex.Message + "  byte could not be read!");
            }

            return (bReadOK);
        }

        // Overloaded function for waiting on an explicit value instead of relying on the enum
        public bool ReadByte(ref byte b, int externalReplayDelay)
        {
            bool bReadOK = false;
            int elapsedTime = 0;
            int localExpectedDelay;

            try
            {
                localExpectedDelay = externalReplayDelay;

                Logger.Log("localExpectedDelay is " + localExpectedDelay.ToString() + " ms");
                while ((!bReadOK) && (elapsedTime <= localExpectedDelay) && (!cancelPending))
                {
                    try
                    {
                        elapsedTime += esp.ReadTimeout;
                        b = (byte)esp.ReadByte();
                        Logger.Log("ReadByte() (" + string.Format("0x{0:x2}", b) + ")");
                        bReadOK = true;
                    }
                    catch (TimeoutException ex)
                    {
                        Logger.Log(System.Reflection.MethodBase.GetCurrentMethod() + " "
                            + ex.Message + "  byte could not be read - timeout exception!");
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(System.Reflection.MethodBase.GetCurrentMethod()
                          + " threw an exception: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)

            {
                Logger.Log(System.Reflection.MethodBase.GetCurrentMethod()
                    + " " + ex.Message + "  byte could not be read!");
            }

            return (bReadOK);
        }

        /// <summary>
        /// Uses TX_BUFFER_SIZE_MAX as the chunk size.
        /// </summary>
        public bool Send(ArrayList data, ArrayList inData,
                         out Exception errorObject)
        {
            return SendVariableTransferBuffer(data, inData, out errorObject, SerialDefines.TX_BUFFER_SIZE_MAX);
        }
        

        // Overload that sends the data in buffers of a given size
        public bool SendVariableTransferBuffer(ArrayList data, ArrayList inData,
                         out Exception errorObject, ushort tx_BufferSizeMax)
        {
            // Returns true only if a reply signal arrives within RespondTimeOut and no cancel is
            // pending. The calling thread is left at the highest priority after the call.
            Thread.CurrentThread.Priority = ThreadPriority.Highest;
            errorObject = null;
            Logger.Log("Enter Send");
            bool result = false;
            // The handler list is copied to a local first, so a handler removed during the call
            // does not change what fires. prevStatus is false here, and true when a cancelled
            // send ends.
            CancelStatus tempCancelStatus = mCancelStatusChagned;

            // This first notice fires before the lock is taken, so it can run while another send
            // still holds the port.
            BrivelorEventHelper.FireSyncEvent(tempCancelStatus,
                new Object[] { this, cancelPending, false });

            //
            // Set the WriteTimeout timeout dynamically, based upon the Baudrate.
            //
            esp.WriteTimeout = (int)(((float)1 / esp.BaudRate) * ((float)tx_BufferSizeMax) * ((float)1) * ((float)4) * ((float)10000));


            // The write timeout set above is 40000 times the chunk size divided by the baud rate,
            // in ms. For 256-byte chunks at 115200 baud that is 10240000 / 115200, truncated to 88
            // ms.
            try
            {
                // The lock is static, so sends on different instances and ports run one at a time.
                // CancelSendReceive does not take it and can therefore interrupt a send in
                // progress.
                lock (locker)
                {
                    if (!esp.IsOpen)
                    {
                        try
                        {
                            Logger.Log("Opening port.. " + esp.PortName);
                            esp.Open();
                            // Only on a fresh open, DTR is raised for 100 ms with RTS low, then
                            // dropped for a further 25 ms before any data is written. A port that
                            // is already open skips this pulse.
                            esp.DtrEnable = true;
                            Logger.Log("esp.DtrEnable = true");
                            esp.RtsEnable = false;
                            Logger.Log("esp.RtsEnable = false and then sleep 100");
                            Thread.Sleep(100); //Sleep 100 ms
                            esp.DtrEnable = false;
                            Logger.Log("esp.DtrEnable = false and then sleep 25");
                            Thread.Sleep(25); //Sleep 25 ms
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(System.Reflection.MethodBase.GetCurrentMethod() + ex.Message);
                            errorObject = ex;
                            // After a failed open the port object is disposed, as Close would do;
                            // the next Send opens it again.
                            esp.Dispose();
                            return false;
                        }
                    }
                    else
                    {
                        Logger.Log("Port - " + esp.PortName + " is already open");
                    }

                    ////send command
                    autoEvent.Reset();
                    // Leftover bytes in either direction are dropped so that bytes from an earlier
                    // exchange can neither be taken as part of this reply nor sent after it.
                    esp.DiscardOutBuffer();
                    esp.DiscardInBuffer();

                    // The caller's list is emptied, and the field then points at that same list.
                    inData.Clear();
                    this.inData = inData;


                    // Every element of data must be a boxed byte, or CopyTo throws
                    // InvalidCastException. The outer catch then returns false and leaves
                    // errorObject null. An empty list writes nothing but still waits for a reply.
                    byte[] arrayData = new byte[data.Count];

                    data.CopyTo(arrayData);

                    pinChanged = false; // Applies for non-blocking mode operation
                    errorTransmission = false;

                    int index = 0;
                    int bytesToWrite = arrayData.Length;
                    // A port error or a cancel ends the chunking early. After an error, the method
                    // still goes on to wait for a reply.
                    while ((bytesToWrite > 0) && (!pinChanged)
                        && (!errorTransmission) && (!cancelPending))
                    {
                        int sendingBytes;
                        // Chunks are the buffer size except the last. For example, 600 bytes with
                        // a limit of 256 go out as 256, 256 and 88.
                        if (bytesToWrite < tx_BufferSizeMax)
                            sendingBytes = bytesToWrite;
                        else
                            sendingBytes = tx_BufferSizeMax;

                        // Send the data bytes.
                        try
                        {
                            esp.Write(arrayData, index, sendingBytes);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(System.Reflection.MethodBase.GetCurrentMethod()
                                + ex.Message +
                                " BrivelorTools: Writing to " +
                                esp.PortName + " failed.");
                            // A failed write returns false at once without waiting for a reply,
                            // and hands its error to the caller.
                            errorObject = ex;
                            return result;
                        }

                        Thread.Sleep(1); //wait a milisecond and then continue seding the packet if there is more

                        // Fired asynchronously, so a slow handler does not delay the next chunk.
                        // Index has not yet been advanced, so the value passed is the chunk's
                        // start.
                        BrivelorEventHelper.FireAsyncEvent(mDataProgress,
                            new Object[] { this, index });

                        index += sendingBytes;
                        bytesToWrite -= sendingBytes;
                    }

                    Logger.Log("Writing to " + esp.PortName + " is done");
                    
                        // If a cancel arrives during writing, the method does not wait at all and
                        // returns false.
                        if (!cancelPending)
                        {
                            Logger.Log
                                ("------------------- # START WAITING WITH TIMEOUT - "
                                + RespondTimeOut.ToString());
                            // RespondTimeOut is in milliseconds, 4 s by default. A cancel during
                            // the wait also signals the event, and the send then returns false.
                            if (autoEvent.WaitOne(RespondTimeOut, false) && !cancelPending)
                            {
                                Logger.Log("--------------------- # GOT REPLY!-----------");
                                result = true;
                            }
                            else
                            {
                                Logger.Log("--------------------- # TIMED OUT!-----------");
                            }
                        }
                        else
                        {
                            Logger.Log("--------------------- CANCELED BY USER -------------------");
                        }
                    // The second notice is sent only when the send ends cancelled, with true as
                    // the previous status.
                    if (cancelPending)
                        BrivelorEventHelper.FireSyncEvent(tempCancelStatus,
                            new Object[] { this, cancelPending, true });
                    return result;
                }
            }
            catch (ObjectDisposedException ex)
            {
                Logger.Log(
                    System.Reflection.MethodBase.GetCurrentMethod()
                    + " " + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                Logger.Log(System.Reflection.MethodBase.GetCurrentMethod()
                    + " " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// No lock is taken, so this can release a send that is waiting. Until ResetCancel runs,
        /// every later Send returns false without writing, and every ReadByte returns false without
        /// reading.
        /// </summary>
        public void CancelSendReceive()
        {
            cancelPending = true;
            autoEvent.Set();
        }

        /// <summary>
        /// Because this takes the send lock, it waits for any running send to finish before
        /// clearing the flag.
        /// </summary>
        public void ResetCancel()
        {
            lock (locker)
            {
                cancelPending = false;
            }
        }

        public void RestoreDefaultSettings()
        {
            setDefault();
        }

        /// <summary>
        /// Sets 115200 baud, 8 data bits, no parity, two stop bits and no handshake. The 500 ms
        /// ReadTimeout becomes the step of the int ReadByte overload. A threshold of 1 raises
        /// DataReceived on the first byte, so Send's wait ends at the start of a reply, not at its
        /// end.
        /// </summary>
        private void setDefault()
        {
            esp.BaudRate = GlobalDefaultSettings.BaudRate115200;
            esp.Handshake = Handshake.None;
            esp.StopBits = StopBits.Two;
            esp.Parity = Parity.None;
            esp.DataBits = 8;
            esp.DtrEnable = false;
            esp.RtsEnable = false;
            esp.Encoding = Encoding.UTF8;
            esp.WriteTimeout = 500;
            esp.ReadTimeout = 500;//500 ms
            esp.ReceivedBytesThreshold = 1;
        }

        // --------- Serial Port Event Handlers --------------
        private void esp_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            Logger.Log("esp_PinChangedEvent");
        }

        /// <summary>
        /// Runs on the port's event thread and only raises the flag that the chunk loop checks.
        /// </summary>
        private void esp_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            errorTransmission = true;
            Logger.Log("esp_ErrorEvent");
        }

        private void esp_DataReceived(object sender,
            SerialDataReceivedEventArgs e)
        {
            //fire event even if no full packet came
            //some data is better than nothing

            string portNameFrom = (sender as SerialPort).PortName;

            // Signals the waiting send without reading anything, so the received bytes stay in the
            // driver's buffer for ReadByte.
            if (portNameFrom == esp.PortName)
            {
                Logger.Log("DataReceived event from port: " + portNameFrom);
                autoEvent.Set();
            }
        }

        /// <summary>
        /// Any exception from closing or disposing the port is logged and not rethrown.
        /// </summary>
        public void Dispose()
        {
            try
            {

                if (!(null == esp))
                {
                    if (esp.IsOpen)
                    {
                        esp.Close();
                    }
                    esp.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    System.Reflection.MethodBase.GetCurrentMethod()
                    + " " + ex.Message);
            }
        }

 

        public void CloseCurrentPort()
        {
            try
            {

                if (!(null == esp))
                {
                    if (esp.IsOpen)
                    {
                        esp.Close();
                    }
                    // Like Dispose, this disposes the port, as Close itself does; the next Send
                    // opens it again.
                    esp.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(
                    System.Reflection.MethodBase.GetCurrentMethod()
                    + " " + ex.Message);
            }
        }
    }
}
