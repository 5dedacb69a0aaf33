/*
 * Runs command and reply exchanges with devices over a serial transport. One of three codecs,
 * picked by protocol version, encodes commands into OutBuffer and decodes replies into Tokens. A
 * doCommand variant checks the address, encodes, raises DataTransferStarted and starts the serial
 * send asynchronously. Its getRespond callback finishes the send, reads and decodes the reply into
 * the shared vMessage, and raises DataTransferComplete. Sync methods then block on autoEvent,
 * which getRespond0/2/3/4 set, and inspect Tokens; the other public methods return once the send
 * has started. Because the buffers, vMessage and autoEvent are shared, calls on one instance must
 * not overlap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using System.Text;

using GalbeTo;
using PelriRen;
using GalbeTo.GenericData;
using GalbeTo.BrivelorEvents;

namespace PelriRen
{
    // A generic class to handle BRIVELOR communication devices of various interface types.
    // BrivelorCommObject sees all the lower level IO (write/read) communication details as specific interface (codec + IO Transport) objects.
    public class BrivelorCommObject : IDisposable
    {
        // hard coded time out values for timeout dependent commands
        private const int timeOutShort      = 20;
        /// <summary>
        /// These constants are cast to uint and handed to the doCommand variants, which copy them
        /// into the serial object's RespondTimeOut before each send. The non-Sync public methods
        /// overwrite their caller's timeout argument with one of these, so the caller's value has
        /// no effect there.
        /// </summary>
        private const int timeOutMedium     = 400;
        private const int timeOutLong       = 1000;
        private const int timeOutExtraLong  = 4000;

        // void values for unused command parameters
        private const int vn1VoidParam = 0xFF;
        /// <summary>
        /// vn1VoidParam fills unused parameters of the version 1 encoders, and vn2VoidParam fills
        /// those of the version 2 encoders. Several calls also pass SerialDefines.VN1_VOID_PARAM in
        /// the later slots, so both kinds of filler reach the same encoder.
        /// </summary>
        private const int vn2VoidParam = 0xFFFF;

        // properties
        private bool readWriteCancelled = false;

        /// <summary>
        /// Starts at 1 to match the constructor, which points currentCodec at commCodec. The
        /// VNetVersion setter keeps this value and currentCodec in step afterwards.
        /// </summary>
        private int vNetVersion = 1;

        //flash device 0 == EEPROM; 1 == FLASH;
        private byte flashDevice = SerialDefines.FLASH_DEVICE0;

        // flash page address base - EEPROM = 0x40, FLASH = 0x80. defaults to 0x40
        private byte flashPageAddressBase = SerialDefines.VN_FLASH_BASE_SEGMENT0;

        // used to decide if Extra long timeout is appropriate. 
        private bool readingBufferTimeoutExtraLong = false;

        // used for the AutoResetEvent object managing send/receive communication
        private AutoResetEvent autoEvent;

        // used for the AutoResetEvent object managing cancel send/receive communication
        private AutoResetEvent cancelAutoEvent;
        
        // codec depends on version
        private IVnetCodec currentCodec = null;

        // to call readWrite() delegates
        private delegate Boolean CoDecFunction(uint address, uint command, uint ext1, Int32 ext2, Int32 ext3);
        
        /// <summary>
        /// This matches the signature of the serial object's Send method, so the send can run
        /// through BeginInvoke/EndInvoke. The out errorObject only gets its real value when a
        /// callback calls EndInvoke on the same delegate.
        /// </summary>
        private delegate Boolean SendCommand(ArrayList outBuffer, ArrayList inBuffer, out System.Exception errorObject);
        /// <summary>
        /// Bound once in the constructor to commSerial.Send. Every doCommand variant except the
        /// variable-buffer one starts it and passes it as AsyncState, and getRespond3/4/0 read it
        /// back from there.
        /// </summary>
        private SendCommand sendCommand;
        
        /// <summary>
        /// Same shape as SendCommand plus a packet size in bytes, which is passed straight to the
        /// serial layer.
        /// </summary>
        private delegate Boolean SendCommandVariableTransferBuffer(ArrayList outBuffer, ArrayList inBuffer, out System.Exception errorObject, ushort bufferSize);
        /// <summary>
        /// Only doCommand0VariableTransferBuffer starts this delegate. getRespond0 tells it apart
        /// from sendCommand by the runtime type of AsyncState, because EndInvoke has to be called
        /// on the delegate that began the call.
        /// </summary>
        private SendCommandVariableTransferBuffer sendCommandVariableTransferBuffer;

        // interface instances
        private BrivelorCommCodec commCodec;
        /// <summary>
        /// commCodec2 serves version 2 and commCodec0 serves version 0 (raw bytes). doCommand sends
        /// currentCodec.OutBuffer and getReceivedMessages decodes into currentCodec, while many
        /// Sync methods encode with a named codec. The named codec must therefore be the current
        /// one for its OutBuffer to be the one sent.
        /// </summary>
        private BrivelorCommCodec2 commCodec2;
        private BrivelorCommCodec0 commCodec0;
        /// <summary>
        /// Created in the constructor and used by every exchange for byte reads, sends, timeouts
        /// and cancellation.
        /// </summary>
        private BrivelorCommSerial commSerial;
        
        // the response is stored here
        private VnMessage vMessage;

        // QuickScan and NormalScan are used for setting the respond timeouts 
        private static int QuickScan = 300;
        /// <summary>
        /// QuickScanMode writes one of these into the serial RespondTimeOut. Its getter returns
        /// true only while RespondTimeOut equals QuickScan exactly. Each doCommand call overwrites
        /// RespondTimeOut with its own timeout, so after a call with timeOutLong (1000) the getter
        /// reports false.
        /// </summary>
        private static int NormalScan = 2000;

        // events
        public delegate void DataProgress(Object ob, VnMessage vnMessage);
        /// <summary>
        /// Raised by each getRespond callback with the shared vMessage once the reply has been read
        /// or the read has failed. getRespond2/3/4/0 raise it in a finally block just before
        /// setting autoEvent. SyncLearnerIRCapture raises it a second time, synchronously.
        /// </summary>
        public event DataProgress DataTransferComplete;
        /// <summary>
        /// Raised after encoding succeeded and before the send starts. At that point
        /// vMessage.TransferDataLimit already holds the encoded byte count.
        /// </summary>
        public event DataProgress DataTransferStarted;
        /// <summary>
        /// Raised from commSerial_DataProgress each time the serial layer reports how many bytes it
        /// has received so far.
        /// </summary>
        public event DataProgress DataTransferInProgress; 

        public BrivelorCommSerial CommSerial
        {
            get
            {
                // The constructor already creates commSerial, so this lazy creation only runs if
                // the field is null.
                if (this.commSerial == null)
                    this.commSerial = new BrivelorCommSerial();
                
                return this.commSerial;
            }
        }
        
        /// <summary>
        /// This is the upper bound startCheck applies to every address. It is read from
        /// currentCodec, so its value can change when VNetVersion changes.
        /// </summary>
        public ushort DirectAddress
        { 
            get { return this.currentCodec.DirectAddress; }
        }
        
        /// <summary>
        /// Values 0, 1 and 2 select the codec. Any other value is stored and logged but leaves
        /// currentCodec on the previous codec. Most Sync methods then fall to their default branch
        /// and return their failure value without sending anything.
        /// </summary>
        public int VNetVersion
        {
            set 
            { 
                this.vNetVersion = value;
                switch (vNetVersion)
                { 
                    case 0: currentCodec = commCodec0; break;
                    case 1: currentCodec = commCodec; break;
                    case 2: currentCodec = commCodec2; break;
                }

                Logger.Log("VNetVersion set to " + vNetVersion);
            }
            get { return vNetVersion; }
        }

        /// <summary>
        /// Copied from the prevStatus argument of the last CancelStatusChanged report, in
        /// commSerial_CancelStatusChanged.
        /// </summary>
        public bool ReadWriteCancelled { get { return this.readWriteCancelled; } }

        /// <summary>
        /// Read straight from the serial layer. SyncFlashAlterUnlock consults it after its
        /// exchange.
        /// </summary>
        public bool ReadWriteCancelPending { get { return this.commSerial.CancelPending; } }

        public BrivelorCommCodec CommCodec { get { return commCodec; } }

        /// <summary>
        /// Only FLASH_DEVICE0 and FLASH_DEVICE1 are kept; any other value falls back to device 0.
        /// Each branch also resets flashPageAddressBase to that device's base, so a custom
        /// FlashPageBaseAddress must be set after FlashDevice or it gets replaced.
        /// </summary>
        public byte FlashDevice
        {
            set 
            {
                switch (value)
                {
                    case SerialDefines.FLASH_DEVICE0: 
                        { 
                            this.flashDevice = value;
                            this.flashPageAddressBase = SerialDefines.VN_FLASH_BASE_SEGMENT0; 
                            break; 
                        }
                    case SerialDefines.FLASH_DEVICE1:
                        { 
                            this.flashDevice = value; 
                            this.flashPageAddressBase = SerialDefines.VN_FLASH_BASE_SEGMENT1;
                            break; 
                        }
                    default: 
                        { 
                            this.flashDevice = SerialDefines.FLASH_DEVICE0;
                            this.flashPageAddressBase = SerialDefines.VN_FLASH_BASE_SEGMENT0;
                            break; 
                        }
                }
            }
            get { return this.flashDevice; }
        }

        // flash page address base for this current flash device
        public byte FlashPageBaseAddress
        {
            // This base is added to the page number in every flash page command and is compared
            // with the page number the device echoes back. With a base of 0x40 and page 3, the
            // command carries 0x43 and the reply must contain 0x43.
            set { this.flashPageAddressBase = value; }
            get { return this.flashPageAddressBase; }
        }

        // encoded buffer that was sent
        public ArrayList EncodedBuffer { get { return this.currentCodec.OutBuffer; } }

        // decoded message (response after async/sync write/read)
        public VnMessage VNetRespond { get { return this.vMessage; } }

        // serial port
        public int PortNumber 
        { 
            // Forwards to the serial object and keeps no copy here.
            set { this.commSerial.PortNumber = value; }
            get { return this.commSerial.PortNumber; }
        }

        // quick scan mode flag
        public bool QuickScanMode
        {
            // True selects QuickScan (300) and false selects NormalScan (2000). The value only
            // lasts until the next doCommand call writes its own timeout.
            set
            {
                if (value)
                    this.commSerial.RespondTimeOut = QuickScan;
                else
                    this.commSerial.RespondTimeOut = NormalScan;
            }
            get
            {
                if (QuickScan == this.commSerial.RespondTimeOut)
                    return true;
                else 
                    return false;
            }
        }

        
        //**************************************************************************
        // Constructor
        //**************************************************************************
        public BrivelorCommObject()
        {
            // autoEvent starts unsignalled, so a Sync method's WaitOne blocks until the callback
            // of its own exchange sets it.
            this.autoEvent = new AutoResetEvent(false);
            this.cancelAutoEvent = new AutoResetEvent(false);
            // All three codecs are created up front. Switching VNetVersion only moves the
            // currentCodec reference, and each codec keeps its own buffers and tokens.
            this.commCodec = new BrivelorCommCodec();
            this.commCodec2 = new BrivelorCommCodec2();
            this.commCodec0 = new BrivelorCommCodec0();
            this.commSerial = new BrivelorCommSerial();
            this.vMessage = new VnMessage();
            // The exchange buffer must exist before any transfer, because commSerial_DataProgress
            // and the download methods write into it without a null check.
            this.vMessage.DataExchangeBuffer = new ArrayList();

            // Wrapping the serial calls in delegates lets BeginInvoke run the send on a thread
            // pool thread. Meanwhile the caller either returns at once or waits on autoEvent.
            this.sendCommand = new SendCommand(this.commSerial.Send);
            this.sendCommandVariableTransferBuffer = new SendCommandVariableTransferBuffer(this.commSerial.SendVariableTransferBuffer);

            // Progress and cancel reports from the serial layer come back through these two
            // handlers, which forward them to this class's events and cancelAutoEvent.
            this.commSerial.DataProgress += new BrivelorCommSerial.TransferProgress(commSerial_DataProgress);
            this.commSerial.CancelStatusChanged += new BrivelorCommSerial.CancelStatus(commSerial_CancelStatusChanged);

            // by default, initialize vnCodec (version1)
            this.currentCodec = commCodec;
        }

        // reads raw message bytes until a timeout occurs
        private bool getRawMessage()
        {
            // Raw (version 0) read: gathers bytes until a read at the Standard delay fails, then
            // decodes them in one pass. The decode target is a fresh VnMessage that is then
            // dropped, so the result can only be read from currentCodec.Tokens, which is what
            // syncRawByteListSendHelper does.
            bool rv = false;
            // Clearing first ensures that bytes from an earlier exchange are not decoded together
            // with this reply.
            this.currentCodec.InBuffer.Clear();

            byte b = 0x00;

            // reads message data until a timeout occurs
            while (this.getByte(ref b, SerialDefines.ExpectedDelayInRespond.Standard))
                this.currentCodec.InBuffer.Add(b);

            // An empty InBuffer, when no byte arrived before the first timeout, is still handed to
            // DecodeAll. The return value then depends on how the codec treats an empty input.
            if(this.currentCodec.DecodeAll(new VnMessage()))
            {
                Logger.Log("Decoded successfully");
                rv = true;
            }

            Logger.Log(MethodBase.GetCurrentMethod() + " is returning " + rv);

            return rv;
        }

        // tries to read all the bytes associated with one message:
        // - timeout occurs if all the expected message bytes have not been read before the timeout
        private bool getReceivedMessages() 
        {
            // A zero delay makes the overload below use the ExpectedDelayInRespond choice rather
            // than an explicit per-byte delay.
            return getReceivedMessages(0);
        }

        /// <summary>
        /// Reads one framed reply in passes. The first pass fetches two bytes, and the codec's
        /// header decoder then says how many more to fetch. A result of -1 ends the read as a
        /// failure. A result below -1 asks for that many extension bytes, which DecodeHeaderExt
        /// then handles. Once the wanted count drops below two, the whole InBuffer is decoded into
        /// vMessage.
        /// </summary>
        private bool getReceivedMessages(int externalRespondDelay)
        {
            Logger.Log("Start reading buffer");

            bool rv = false;
            // temporarily stores message bytes
            List<byte> data = new List<byte>();

            // The codec input buffer is rebuilt from scratch. Each pass appends to it, so by the
            // final decode it holds every byte of this reply in arrival order.
            this.currentCodec.InBuffer.Clear();

            // Two bytes is the header size the first pass reads. The loop also keeps going only
            // while at least this many bytes are still wanted, so a remaining count of 0 or 1 ends
            // reading.
            int expectedBytes = 2;
            int remainingBytes = expectedBytes;

            // extended switches later passes from the header decoder to DecodeHeaderExt. firstRead
            // is passed by ref to DecodeHeader, which decides whether the next plain pass decodes
            // another header or ends the read.
            bool extended = false;
            bool firstRead = true;

            // reads message data 
            while (remainingBytes >= expectedBytes)
            {
                Logger.Log("Need " + remainingBytes + " bytes");
                data.Clear();
                byte temp;
                // Fills data byte by byte. Any failed read returns false at once, leaving InBuffer
                // holding only the bytes from earlier passes.
                while (data.Count < remainingBytes)
                {
                    // reads only the parameter specified bytes
                    temp = 0;
                    // Without an explicit delay, each byte may wait ExtraLong. While
                    // readingBufferTimeoutExtraLong is set, which SyncLearnerIRCapture and
                    // SyncLearnerUploadIRBuffer do, each byte may wait VeryLongResponse instead.
                    SerialDefines.ExpectedDelayInRespond ExpectedDelay = (readingBufferTimeoutExtraLong ?
                                                                              SerialDefines.ExpectedDelayInRespond.VeryLongResponse :
                                                                              SerialDefines.ExpectedDelayInRespond.ExtraLong);
                    if (externalRespondDelay == 0)
                    {
                        if (this.getByte(ref temp, ExpectedDelay) == true)
                            data.Add(temp);
                        else
                        {
                            Logger.Log(MethodBase.GetCurrentMethod() + " could not get byte, returning " + rv);
                            return rv;
                        }
                    }
                    else
                    {
                        // A non-zero delay from doCommand4 (through VnTag2) or from a caller
                        // replaces the enum-based delay for every byte of every pass.
                        if (this.getByte(ref temp, externalRespondDelay) == true)
                            data.Add(temp);
                        else
                        {
                            Logger.Log(MethodBase.GetCurrentMethod() + " could not get byte, returning " + rv);
                            return rv;
                        }
                    }
                }

                // if read all the expected 
                if (data.Count == remainingBytes)
                {
                    Logger.Log("Got " + remainingBytes + " bytes");
                    // copies bytes read to the codec input buffer
                    foreach (byte ch in data)
                    {
                        this.currentCodec.InBuffer.Add(ch);
                    }

                    // Trace: the first pass reads 2 bytes. If DecodeHeader returns 5 and clears
                    // firstRead, the second pass reads 5 bytes and sets remainingBytes to 0, so
                    // the loop ends with 7 bytes in InBuffer. If it returns -3, the next pass
                    // reads 3 extension bytes.
                    if (!extended)
                    {
                        // decode - first pass
                        if (firstRead)
                        {
                            // The header is taken from the last two bytes of this pass. On the
                            // first pass these are the only two bytes, at indexes 0 and 1.
                            int location = data.Count - 1;
                            remainingBytes = this.currentCodec.DecodeHeader(new byte[] { data[location - 1], data[location] }, ref firstRead);
                        }
                        else
                        {
                            // After the header pass with firstRead cleared, the bytes just read
                            // complete the message, so nothing more is requested.
                            remainingBytes = 0;
                        }
                    }
                    // decode - more passes (when extended bit is set)
                    else
                    {
                        // DecodeHeaderExt sees only this pass's bytes. It returns the next count,
                        // using the same rules: 0 or 1 ends, -1 fails, below -1 asks for more
                        // extension bytes.
                        remainingBytes = this.currentCodec.DecodeHeaderExt(data);
                    }

                    // none left to read
                    if (remainingBytes == -1)
                    {
                        // A -1 from either decoder ends the read with false, and the partial
                        // InBuffer is not decoded.
                        Logger.Log(MethodBase.GetCurrentMethod() + " current token does not have info about number of bytes needed to be read, returning " + rv);
                        return rv;
                    }
                    // extra bytes to read
                    else if (remainingBytes < -1)
                    {
                        // A negative count below -1 marks extension data. Its magnitude is the
                        // byte count, so -4 means read 4 more bytes and pass them to
                        // DecodeHeaderExt.
                        extended = true;
                        remainingBytes = -remainingBytes;
                        Logger.Log(MethodBase.GetCurrentMethod() + " need " + remainingBytes + " extension bytes");
                    }
                }
                else
                {
                    Logger.Log(MethodBase.GetCurrentMethod() + " Could not get all the bytes needed, returning " + rv);
                    return rv;
                }
            }

            // vMessage is reset and marked as having no type before decoding. A failed DecodeAll
            // therefore leaves VnType at VN_TYPE_NONE, which several callers test.
            this.vMessage.Clear();
            this.vMessage.VnType = SerialDefines.VN_TYPE_NONE;

            Logger.Log("All data received successfully, decoding now...");

            // DecodeAll fills vMessage from the collected bytes. The Sync callers mostly judge the
            // reply from the codec's Tokens rather than from this return value.
            if (this.currentCodec.DecodeAll(this.vMessage))
            {
                Logger.Log("Decoded successfully");
                rv = true;
            }

            Logger.Log(MethodBase.GetCurrentMethod() + " is returning " + rv);

            return rv;
        }

        // reads one byte
        private bool getByte(ref byte b, int externalRespondDelay)
        {
            // The int overload takes an explicit delay. Its units are whatever the serial ReadByte
            // expects, and doCommand4 passes the same number it used as the respond timeout.
            return commSerial.ReadByte(ref b, externalRespondDelay);
        }

        // reads one byte
        private bool getByte(ref byte b, SerialDefines.ExpectedDelayInRespond expectedDelay)
        {
            // The enum overload lets the serial layer choose the actual wait for the named delay
            // class.
            return commSerial.ReadByte(ref b, expectedDelay);
        }
        
        // Send/Read operations below are done on a different thread.
        // encodes and sends data to the serial port
        // receives encoded data until the full response to the send command has been received
        // or a timeout has occured
        // decodes the data received and puts it in the output VnMessage structure
        // returns true when successful
        // timeout is in mili sec
        private bool doCommand(UInt32 address, UInt32 port, UInt32 timeout, CoDecFunction codecFunction,
                               UInt32 command, UInt32 ext1, Int32 ext2, Int32 ext3)
        {
            // Non-blocking variant used by the public non-Sync methods. It returns true once the
            // send has been started, not once a reply arrived. It returns false, without raising
            // any event, when the address exceeds DirectAddress or encoding fails.
            Exception errorObject = new Exception();
            Boolean success = false;

            // Only doCommand and doCommand2 install the codec's DecodeHeader as the serial layer's
            // byte-count callback. doCommand3/4/0 leave whatever an earlier call installed.
            this.commSerial.GetBytesToExpect = new BrivelorCommSerial.BytesToExpect(this.currentCodec.DecodeHeader);
            // Set before the send starts, so the serial layer applies this exchange's timeout to
            // the reply.
            this.commSerial.RespondTimeOut = (int)timeout;

            if (startCheck(address) == true)
            {
                // Drops tokens left from an earlier exchange before the new command is encoded.
                this.currentCodec.Tokens.Clear();

                // encode
                if (codecFunction(address, command, ext1, ext2, ext3) == true)
                {
                    // The encoded byte count is stored as the transfer limit. TransferDataCurrent
                    // is filled later from the serial progress reports.
                    this.vMessage.TransferDataLimit = this.currentCodec.OutBuffer.Count;

                    // FireSyncEvent is used here and in doCommand2. doCommand3/4/0 use
                    // FireAsyncEvent for the same event.
                    this.DataTransferStarted.FireSyncEvent(this, vMessage);

                    // send and get the respond
                    this.sendCommand.BeginInvoke(this.currentCodec.OutBuffer, this.currentCodec.InBuffer,
                                                 out errorObject, new AsyncCallback(this.getRespond), this.sendCommand);

                    // success only reports that BeginInvoke was called. Send errors surface later
                    // in getRespond through EndInvoke's out errorObject.
                    success = true;
                
                } // encoding

            }// start check

            return success;

        }

        // send/read: async callback
        // returns decoded received data
        private void getRespond(IAsyncResult result)
        {
            // Callback for doCommand, running on the thread that did the send. Unlike the numbered
            // callbacks it has no try/finally and never sets autoEvent, so a caller cannot wait
            // for it through autoEvent.
            this.vMessage.Clear();

	        //only when respond not timed out
            Exception errorObject = new Exception();

            // EndInvoke returns the serial Send result. A false result, from a timeout or
            // connection error, skips reading and marks the message as having no type.
            if (this.sendCommand.EndInvoke(out errorObject, result) == true)
            {
                if (this.getReceivedMessages() == false)
                    this.vMessage.VnType = SerialDefines.VN_TYPE_NONE;
            }
            else // time out or connection error
                this.vMessage.VnType = SerialDefines.VN_TYPE_NONE;

            // declared decoded GUI call back to inform class consumer
            this.DataTransferComplete.FireSyncEvent(this, vMessage);
        }

        /// <summary>
        /// Accepts any address up to and including DirectAddress. If DirectAddress were 127,
        /// address 127 would pass and 128 would be rejected before anything is encoded.
        /// </summary>
        private bool startCheck(UInt32 address)
        {
            if (address <= this.currentCodec.DirectAddress)
                return true;
            else
                return false;
        }

        private void servicePollValidityCheck()
        {
        }

        /// <summary>
        /// Copies the header fields and appends each exchange-buffer entry to the destination as a
        /// byte. The destination's buffer is not cleared first, so repeated calls with the same
        /// target accumulate entries, and the target's DataExchangeBuffer must not be null.
        /// </summary>
        private void copyVNetStructure(VnMessage vnSource, VnMessage vnDestination)
        {
            vnDestination.VnAddress = vnSource.VnAddress;
            vnDestination.VnCommand = vnSource.VnCommand;
            vnDestination.VnData = vnSource.VnData;
            vnDestination.VnType = vnSource.VnType;

            byte value;

            // Entries may be boxed bytes or boxed Int32s, since commSerial_DataProgress stores an
            // int at index 0. An Int32 is cut to its low byte (300 becomes 44 in the default
            // unchecked context). Any other boxed type makes the (byte) unboxing throw.
            foreach (object obj in vnSource.DataExchangeBuffer)
            {
                // need to check if the object is int32 or byte
                if (obj is Int32)
                    value = (byte)System.Convert.ToInt32(obj);
                else
                    value = (byte)obj;

                vnDestination.DataExchangeBuffer.Add(value);
            }
    
        }

        // send/read with decoding of the whole response in the callback
        private bool doCommand2(UInt32 address, UInt32 port, UInt32 timeout, CoDecFunction codecFunction,
                               UInt32 command, UInt32 ext1, Int32 ext2, Int32 ext3)
        {
            // Same steps as doCommand, but the callback is getRespond2, which signals autoEvent.
            // This lets SyncRomVersionPoll, SyncGetDeviceAddresses and SyncLearnerDownloadZpad
            // block until the reply has been handled.
            Exception errorObject = new Exception();
            Boolean success = false;

            // Like doCommand, this installs the current codec's DecodeHeader so the serial layer
            // can size the reply.
            this.commSerial.GetBytesToExpect = new BrivelorCommSerial.BytesToExpect(this.currentCodec.DecodeHeader);
            this.commSerial.RespondTimeOut = (int)timeout;

            if (startCheck(address) == true)
            {
                this.currentCodec.Tokens.Clear();

                // encode
                if (codecFunction(address, command, ext1, ext2, ext3) == true)
                {
                    // Encoded size becomes the transfer limit for progress reporting, as in the
                    // other variants.
                    this.vMessage.TransferDataLimit = this.currentCodec.OutBuffer.Count;

                    this.DataTransferStarted.FireSyncEvent(this, vMessage);

                    // send and get the respond
                    this.sendCommand.BeginInvoke(this.currentCodec.OutBuffer, this.currentCodec.InBuffer,
                                                 out errorObject, new AsyncCallback(this.getRespond2), this.sendCommand);

                    success = true;

                } // encoding

            }// start check

            return success;

        }

        // send/read: async callback
        // returns decoded received data
        private void getRespond2(IAsyncResult result)
        {
            // The try/finally makes sure autoEvent is set even when reading or decoding throws.
            // Without it, the Sync caller's untimed WaitOne would block for good.
            try
            {
                this.vMessage.Clear();

                // Marking the message as having no type before reading means a failed send or a
                // thrown exception leaves VN_TYPE_NONE behind.
                this.vMessage.VnType = SerialDefines.VN_TYPE_NONE;

                //only when respond not timed out
                Exception errorObject = new Exception();

                if (this.sendCommand.EndInvoke(out errorObject, result) == true)
                {
                    // The boolean result is ignored. Callers decide success from the codec's
                    // Tokens after the wait.
                    this.getReceivedMessages();
                }
            }
            catch(Exception ex)
            {
                // Exceptions are only logged here. The caller sees the failure as missing or
                // unexpected tokens.
                Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
            }
            finally
            {
                // The event is raised before autoEvent is set, so handlers run before the waiting
                // Sync method resumes.
                this.DataTransferComplete.FireSyncEvent(this, vMessage);
                this.autoEvent.Set();
            }
        }

        // send, then read the response byte by byte in the callback
        private bool doCommand3(UInt32 address, UInt32 port, UInt32 timeout, CoDecFunction codecFunction,
                               UInt32 command, UInt32 ext1, Int32 ext2, Int32 ext3)
        {
            // Variant used by most Sync methods. It does not install GetBytesToExpect, and it
            // raises events asynchronously. Its callback getRespond3 stores the send error in
            // VnTag for callers such as SyncReadyPoll.
            Exception errorObject = new Exception();
            Boolean success = false;

            // RespondTimeOut is the only serial setting changed here.
            this.commSerial.RespondTimeOut = (int)timeout;

            if (startCheck(address) == true)
            {
                this.currentCodec.Tokens.Clear();

                // encode
                if (codecFunction(address, command, ext1, ext2, ext3) == true)
                {
                    this.vMessage.TransferDataLimit = this.currentCodec.OutBuffer.Count;

                    // FireAsyncEvent is used, so Started handlers may run after the send has
                    // already begun.
                    this.DataTransferStarted.FireAsyncEvent(this, vMessage);

                    // send and get the respond
                    this.sendCommand.BeginInvoke(this.currentCodec.OutBuffer, this.currentCodec.InBuffer,
                                                 out errorObject, new AsyncCallback(this.getRespond3), this.sendCommand);

                    success = true;

                } // encoding

            }// start check

            return success;

        }

        // send/read: async callback
        // returns decoded received data
        private void getRespond3(IAsyncResult result)
        {
            try
            {
                // The delegate comes from AsyncState, which is the instance that began the call,
                // so EndInvoke runs on the right object.
                SendCommand sendCommand = (SendCommand)result.AsyncState;
                this.vMessage.Clear();

                this.vMessage.VnType = SerialDefines.VN_TYPE_NONE;

                //only when respond not timed out
                Exception errorObject = new Exception();

                // If EndInvoke throws, the catch below logs it and VnTag is not assigned on that
                // run.
                if (sendCommand.EndInvoke(out errorObject, result) == true)
                {
                    this.getReceivedMessages();
                }

                // reads error of the transaction
                this.vMessage.VnTag = errorObject;
            }
            catch (Exception ex)
            {
                Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
            }
            finally
            {
                this.DataTransferComplete.FireAsyncEvent(this, vMessage);
                // Releases the Sync method blocked in autoEvent.WaitOne. This is the only point in
                // the doCommand3 path where the event is signalled.
                this.autoEvent.Set();
            }
        }

        // send, then read the response byte by byte in the callback (variable timeout version)
        private bool doCommand4(UInt32 address, UInt32 port, UInt32 timeout, CoDecFunction codecFunction,
                               UInt32 command, UInt32 ext1, Int32 ext2, Int32 ext3)
        {
            // Like doCommand3, but the timeout is also handed to the callback, which uses it as
            // the per-byte read delay in getReceivedMessages.
            Exception errorObject = new Exception();
            Boolean success = false;

            // The same number acts as the respond timeout here and, in the callback, as the delay
            // for each reply byte. SyncMemoryBlockVerify passes 12000 for both.
            this.commSerial.RespondTimeOut = (int)timeout;

            if (startCheck(address) == true)
            {
                this.currentCodec.Tokens.Clear();

                // encode
                if (codecFunction(address, command, ext1, ext2, ext3) == true)
                {
                    // The transfer limit is set from the encoded size, as in the other variants.
                    this.vMessage.TransferDataLimit = this.currentCodec.OutBuffer.Count;

                    // keeps the timeout for the callback
                    this.vMessage.VnTag2 = (int)timeout;

                    // VnTag2 is set before this event, so Started handlers can also read the
                    // timeout.
                    this.DataTransferStarted.FireAsyncEvent(this, vMessage);

                    // send and get the respond
                    this.sendCommand.BeginInvoke(this.currentCodec.OutBuffer, this.currentCodec.InBuffer,
                                                 out errorObject, new AsyncCallback(this.getRespond4), this.sendCommand);

                    success = true;

                } // encoding

            }// start check

            return success;

        }

        // thread = sendCommand: async callback
        // returns decoded received data
        private void getRespond4(IAsyncResult result)
        {
            try
            {
                // The delegate is taken from AsyncState so EndInvoke matches the BeginInvoke call.
                SendCommand sendCommand = (SendCommand)result.AsyncState;
                
                // get the actual timeout to be used 
                int timeout=this.vMessage.VnTag2;

                // The timeout is copied to a local before this reset of vMessage, so clearing the
                // message cannot affect it.
                this.vMessage.Clear();

                this.vMessage.VnType = SerialDefines.VN_TYPE_NONE;

                //only when respond not timed out
                Exception errorObject = new Exception();

                if (sendCommand.EndInvoke(out errorObject, result) == true)
                {
                    // The explicit delay replaces the ExtraLong or VeryLongResponse choice for
                    // every byte of the reply.
                    this.getReceivedMessages(timeout);
                }

                // reads error of the transaction
                this.vMessage.VnTag = errorObject;
            }
            catch (Exception ex)
            {
                Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
            }
            finally
            {
                // Signalled in finally, as in getRespond3, so the waiting caller resumes even
                // after an exception.
                this.DataTransferComplete.FireAsyncEvent(this, vMessage);
                this.autoEvent.Set();
            }
        }

        // raw bytes send/read operation
        private bool doCommand0(UInt32 address, UInt32 port, UInt32 timeout, CoDecFunction codecFunction,
                               UInt32 command, UInt32 ext1, Int32 ext2, Int32 ext3)
        {
            // Raw send path: the callback getRawMessage reads until a byte timeout rather than
            // following a header, so any byte stream can be returned.
            Exception errorObject = new Exception();
            Boolean success = false;

            this.commSerial.RespondTimeOut = (int)timeout;

            if (startCheck(address) == true)
            {
                this.currentCodec.Tokens.Clear();

                // encode
                if (codecFunction(address, command, ext1, ext2, ext3) == true)
                {
                    this.vMessage.TransferDataLimit = this.currentCodec.OutBuffer.Count;
                    
                    // The Started event is raised asynchronously, as in doCommand3.
                    this.DataTransferStarted.FireAsyncEvent(this, vMessage);

                    // send data
                    this.sendCommand.BeginInvoke(this.currentCodec.OutBuffer, this.currentCodec.InBuffer,
                                                 out errorObject, new AsyncCallback(this.getRespond0), this.sendCommand);

                    success = true;

                } // encoding

            }// start check

            return success;

        }

        // thread = sendCommand: async callback
        // returns decoded received data
        private void getRespond0(IAsyncResult result)
        {
            // Callback for both raw variants. It chooses which delegate to end by AsyncState's
            // type, then reads the raw reply into commCodec0 through currentCodec.
            try
            {
                this.vMessage.Clear();

                this.vMessage.VnType = SerialDefines.VN_TYPE_NONE;

                //only when respond not timed out
                Exception errorObject = new Exception();
                Boolean sent;

                // The variable-buffer delegate is checked first. Anything else is treated as
                // SendCommand, and an unexpected state makes the 'as' cast null and the call throw
                // into the catch below.
                if (result.AsyncState is SendCommandVariableTransferBuffer)
                    sent = (result.AsyncState as SendCommandVariableTransferBuffer).EndInvoke(out errorObject, result);
                else
                    sent = (result.AsyncState as SendCommand).EndInvoke(out errorObject, result);

                if (sent == true)
                {
                    // The result of getRawMessage is ignored. syncRawByteListSendHelper inspects
                    // commCodec0.Tokens instead.
                    this.getRawMessage();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
            }
            finally
            {
                // Signalled in finally so the raw helpers' untimed wait returns even on failure.
                this.DataTransferComplete.FireAsyncEvent(this, vMessage);
                this.autoEvent.Set();
            }
        }
        

        // raw bytes send/read operation with a variable transfer buffer
        private bool doCommand0VariableTransferBuffer(UInt32 address, UInt32 port, UInt32 timeout, ushort bufferSize,
                                                      CoDecFunction codecFunction, UInt32 command,
                                                      UInt32 ext1, Int32 ext2, Int32 ext3)
        {
            // Same as doCommand0, but starts the variable-buffer delegate so the serial layer
            // sends in packets of bufferSize bytes.
            Exception errorObject = new Exception();
            Boolean success = false;

            // The timeout is applied before the check and the encoding, as in the other variants.
            this.commSerial.RespondTimeOut = (int)timeout;

            if (startCheck(address) == true)
            {
                this.currentCodec.Tokens.Clear();

                // encode
                if (codecFunction(address, command, ext1, ext2, ext3) == true)
                {
                    this.vMessage.TransferDataLimit = this.currentCodec.OutBuffer.Count;

                    // Both raw variants share getRespond0, which uses AsyncState to tell the two
                    // delegates apart.
                    this.DataTransferStarted.FireAsyncEvent(this, vMessage);

                    // send and get the respond - with variable transfer buffer - bufferSize is packet size in bytes
                    this.sendCommandVariableTransferBuffer.BeginInvoke(this.currentCodec.OutBuffer, this.currentCodec.InBuffer,
                                                 out errorObject, bufferSize, new AsyncCallback(this.getRespond0), this.sendCommandVariableTransferBuffer);

                    success = true;

                } // encoding

            }// start check

            return success;

        }
        
        // public interface functions

        // single device ready poll
        public Boolean SyncReadyPoll(UInt32 address)
        {
            // Discards the reported type; only the boolean result is returned.
            Byte vnetType = 0;
            return SyncReadyPoll(address,ref vnetType);
        }

        /// <summary>
        /// quickMode with no external timeout selects timeOutShort (20) instead of timeOutLong
        /// (1000).
        /// </summary>
        public Boolean SyncReadyPoll(UInt32 address, Boolean quickMode)
        {
            Byte vnetType = 0;
            return SyncReadyPoll(address, ref vnetType, quickMode,0);
        }

        public Boolean SyncReadyPoll(UInt32 address, ref Byte vnetType)
        {
            return SyncReadyPoll(address, ref vnetType, false,0);
        }

        /// <summary>
        /// A non-zero timeOut overrides both defaults. A zero value falls back to timeOutLong,
        /// because quickMode is false here.
        /// </summary>
        public Boolean SyncReadyPoll(UInt32 address, UInt32 timeOut)
        {
            Byte vnetType = 0;
            return SyncReadyPoll(address, ref vnetType, false,timeOut);
        }

        /// <summary>
        /// Blocking readiness check. It picks a timeout, sends the version's ready command and
        /// waits for the callback. On success it reports a type in vnetType. If the token count
        /// does not match, it may set vnetType to 128 from the send error kept in VnTag.
        /// </summary>
        public Boolean SyncReadyPoll(UInt32 address, ref Byte vnetType, Boolean quickMode,UInt32 tOut)
        {
            Boolean rv = false;
            // Precedence: a non-zero tOut wins; otherwise quickMode gives 20, else 1000. For
            // example, tOut 0 with quickMode true sends with a 20 timeout.
            UInt32 timeOut = timeOutLong;
            // give precedence to external timeout time
            if (tOut == 0)
            {
                if (quickMode)
                    timeOut = timeOutShort;
            }
            else
               timeOut = tOut; 
            
            switch (this.VNetVersion)
            {
                case 1:
                    {
                        // Encodes with commCodec but checks currentCodec.Tokens afterwards, so
                        // this path relies on VNetVersion 1 having made commCodec current.
                        if (this.doCommand3(address, 0, timeOut, new CoDecFunction(this.commCodec.CtknMessageEncode),
                                           SerialDefines.VN_CTKN_READY, vn1VoidParam, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncReadyPoll..");
                            
                            // Untimed wait. It returns because doCommand3 returned true only after
                            // BeginInvoke, and getRespond3 sets autoEvent in its finally block.
                            this.autoEvent.WaitOne();

                            // One token of RTKN type with an ACK or ACK2 command counts as ready.
                            // Any other count goes to assignExceptionID.
                            if (this.currentCodec.Tokens.Count == 1)
                            {
                                if (((this.currentCodec.Tokens[0] as VnMessage).VnType == SerialDefines.VN_TYPE_RTKN) &&
                                    (((this.currentCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_ACK) ||		
                                     ((this.currentCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_ACK2)))
                                {
                                    // The reported type is the decoded message's command, read
                                    // from VNetRespond rather than from the token list.
                                    vnetType = VNetRespond.VnCommand;
                                    rv = true;
                                }
                            }
                            else
                                // exception occured
                                this.assignExceptionID(ref vnetType, VNetRespond.VnTag);
                        }
                        break;
                    }
                case 2:
                    {
                        // The version 2 ready command is encoded with commCodec2, whose tokens are
                        // checked below.
                        if (this.doCommand3(address, 0, timeOut, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
                                           SerialDefines2.VN2_CTKN_ARE_YOU_THERE, vn2VoidParam, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncReadyPoll..");

                            this.autoEvent.WaitOne();

                            // A reply of one token is accepted when the decoded message is RTKN
                            // with command 0. A reply of two tokens is accepted when the first is
                            // RTKN and the second carries VN2_RTKN_ACK. Both report type 2.
                            if (this.commCodec2.Tokens.Count == 1)
                            {
                                if (SerialDefines2.VN2_TYPE_RTKN == VNetRespond.VnType && 0 == VNetRespond.VnCommand)
                                {
                                    vnetType = 2;
                                    rv = true;
                                }
                            }
                            else if (this.commCodec2.Tokens.Count == 2)
                            {
                                if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN &&
                                    (this.commCodec2.Tokens[1] as VnMessage).VnData == SerialDefines2.VN2_RTKN_ACK)
                                {
                                    vnetType = 2;
                                    rv = true;
                                }
                            }
                            else
                                // exception occured
                                this.assignExceptionID(ref vnetType, VNetRespond.VnTag);
                        }

                        break;
                    }
                default: break;
            }

            // Versions other than 1 and 2 fall to default and return false without sending.
            return rv;
        }

        // in SyncReadyPoll
        private void assignExceptionID(ref Byte exceptionID, Object errorObject)
        {
            // Maps the send error kept in VnTag to a code. Only an exception whose exact type is
            // UnauthorizedAccessException, with subclasses not matching, sets 128. A null or any
            // other error leaves exceptionID unchanged.
            if (null != errorObject)
            {
                if (errorObject is System.Exception)
                {
                    Type exceptionType = (errorObject as System.Exception).GetType();

                    if (typeof(System.UnauthorizedAccessException) == exceptionType)
                        exceptionID = 128;
                }
            }
        }

        /// <summary>
        /// Sends the version 2 autoscan command through commCodec2 and reads the reply from
        /// currentCodec.Tokens, so VNetVersion must be 2. It returns the positions, counted from
        /// token 3, of the tokens whose value equals hubAddress.
        /// </summary>
        public List<byte> SyncNetworkScan(byte address)
        {
            List<byte> returnData = new List<byte>();

            // The count token's value plus networkTokenOffset must equal the token count minus
            // devicesTokenOffset. This check ties the reply length to its count field before any
            // entry is read.
            const int networkTokenOffset = 7;
            const int devicesTokenOffset = 2;
            const int hubAddress = 2;
            const int minDevAddress = 1;
            const int maxDevAddress = 126;

            // hubAddress, minDevAddress and maxDevAddress fill the three parameters of the
            // autoscan command.
            if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec2.CtknMessageEncode2), SerialDefines2.VN2_CTKN_AUTOSCAN_NETWOK, 
								hubAddress, minDevAddress, maxDevAddress) == true)
            {
                Logger.Log("Waiting after SyncNetworkScan..");

                this.autoEvent.WaitOne();

                // The reply must hold RTKN, then a data token with the scan-results code, then a
                // data count token consistent with the total. For a count value of 1, 1 + 7 must
                // equal Count - 2, so Count is 10.
                if (this.currentCodec.Tokens.Count >= 3)
                    if ((this.currentCodec.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN &&
                       (this.currentCodec.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA && (this.currentCodec.Tokens[1] as VnMessage).VnData == SerialDefines2.VN2_RTKN_NETWORK_SCAN_RESULTS &&
                       (this.currentCodec.Tokens[2] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA && ((this.currentCodec.Tokens[2] as VnMessage).VnData + networkTokenOffset) == (this.currentCodec.Tokens.Count - devicesTokenOffset))
                        {
                            // With the check above this equals Count - 2, so the loop examines
                            // tokens 3 to Count - 3 and leaves out the final two.
                            int numberOfDevicesFound = (this.currentCodec.Tokens[2] as VnMessage).VnData + networkTokenOffset;

                            int i = 3;

                            for (int dev = i; dev < numberOfDevicesFound; dev++)
                            { 
                                // Continuing the example, a token at index 5 whose value is 2 adds
                                // position 2 (5 - 3) to the list.
                                if((this.currentCodec.Tokens[dev] as VnMessage).VnData == hubAddress)
                                    returnData.Add((byte) (dev - i));
                            }
                        }
                } // command

            // Returns an empty list when the send did not start or the reply fails any check.
            return returnData;
        }

        /// <summary>
        /// Returns null on any mismatch. Version 1 yields only a major number from the second
        /// token. Version 2 needs six tokens and fills all four parts from tokens 2 to 5.
        /// </summary>
        public Version SyncFlashVersionPoll(UInt32 address)
        {
            Version v = null;

            switch (this.VNetVersion)
            {
                case 1:
                    {
                        // Version 1 sends the flash version report command and expects an EXTEND2
                        // reply token followed by one data token.
                        if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec.Ext1Encode),
                                           SerialDefines.VN_CMD1_FLASH_VERSION_REPORT, vn1VoidParam, vn1VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncFlashVersionPoll..");
                            this.autoEvent.WaitOne();

                            if (this.commCodec.Tokens.Count == 2)
                                if (((commCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_EXTEND2) &&
                                    ((commCodec.Tokens[0] as VnMessage).VnData == SerialDefines.VN_RSP2_FLASH_VERSION_REPORT))
                                    if ((commCodec.Tokens[1] as VnMessage).VnType == SerialDefines.VN_TYPE_DATA)
                                        v = new Version((commCodec.Tokens[1] as VnMessage).VnData, 0, 0, 0);
                        }
                        break;
                    }
                case 2:
                    {
                        // Version 2 uses the generic control-token encoder with the version report
                        // command.
                        if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
                                           SerialDefines2.VN2_CTKN_VERSION_REPORT, vn2VoidParam, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncFlashVersionPoll..");
                            this.autoEvent.WaitOne();

                            // Six tokens, the first RTKN and the second with command 128. Tokens 2
                            // to 5 then go into System.Version's major, minor, build and revision
                            // parameters in that order.
                            if (this.commCodec2.Tokens.Count == 6)
                                if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN &&
                                    (this.commCodec2.Tokens[1] as VnMessage).VnCommand == 128)

                                    // major.minor.revision.build
                                    v = new Version((this.commCodec2.Tokens[2] as VnMessage).VnData, 
                                                    (this.commCodec2.Tokens[3] as VnMessage).VnData, 
                                                    (this.commCodec2.Tokens[4] as VnMessage).VnData,
                                                    (this.commCodec2.Tokens[5] as VnMessage).VnData);
                        }
                        break;
                    }
                default: break;
            }

            return v;
        }


        /// <summary>
        /// Mirrors SyncFlashVersionPoll but uses doCommand2, so the serial layer sizes the reply
        /// through DecodeHeader and events are raised synchronously. It returns null when no valid
        /// reply arrives.
        /// </summary>
        public Version SyncRomVersionPoll(UInt32 address)
        {
            Version v = null;

            switch (this.VNetVersion)
            {
                case 1:
                    {
                        // For version 1 the reply needs two tokens, and only the second token's
                        // type is checked before it becomes the major number.
                        if (this.doCommand2(address, 0, timeOutLong, new CoDecFunction(this.commCodec.Ext1Encode),
										   SerialDefines.VN_CMD1_ROM_VERSION_REPORT, vn1VoidParam, vn1VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncRomVersionPoll..");
                            this.autoEvent.WaitOne();

                            // major only
                            if (this.commCodec.Tokens.Count == 2)
                                if ((this.commCodec.Tokens[1] as VnMessage).VnType == SerialDefines.VN_TYPE_DATA)
                                {
                                    v = new Version((this.commCodec.Tokens[1] as VnMessage).VnData, 0, 0, 0);
                                }
                                    
                        }
                        break;
                    }
                case 2:
                    {
                        // Version 2 uses the boot version report command and the same six-token
                        // layout as the flash version poll.
                        if (this.doCommand2(address, 0, timeOutLong, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
										   SerialDefines2.VN2_CTKN_BOOT_VERSION_REPORT, vn2VoidParam, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncRomVersionPoll..");
                            this.autoEvent.WaitOne();

                            // major.minor.revision.build
                            if (this.commCodec2.Tokens.Count == 6)
                                if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN &&
                                    (this.commCodec2.Tokens[1] as VnMessage).VnCommand == 128)
                                    v = new Version((this.commCodec2.Tokens[2] as VnMessage).VnData, (this.commCodec2.Tokens[3] as VnMessage).VnData,
                                                    (this.commCodec2.Tokens[4] as VnMessage).VnData, (this.commCodec2.Tokens[5] as VnMessage).VnData);
                        }
                        break;
                    }
                default: break;
            }

            return v;

        }

        /// <summary>
        /// Always uses the version 1 encoder, whatever VNetVersion is, and succeeds only on a
        /// single EXTEND1 token carrying the ROM-execution response.
        /// </summary>
        public Boolean SyncRomExecute(UInt32 address)
        {
            Boolean rv = false;

            if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec.Ext1Encode),
                               SerialDefines.VN_CMD1_ROM_EXECUTE, vn1VoidParam, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after SyncRomExecute..");
                this.autoEvent.WaitOne();

                if (this.commCodec.Tokens.Count == 1)
                    if ((this.CommCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_EXTEND1 &&
                        (this.commCodec.Tokens[0] as VnMessage).VnData == SerialDefines.VN_RSP1_ROM_EXECUTION)
                        rv = true;
                    
            }

            return rv;
        }

        /// <summary>
        /// Erases one page at FlashPageBaseAddress plus flashPage. Success needs the device to
        /// confirm the page is blank and echo the same page number. With a base of 0x40 and page 3,
        /// the echoed value must be 0x43.
        /// </summary>
        public Boolean SyncFlashPageErase(UInt32 address, UInt32 flashPage)
        {
            Boolean rv = false;

            switch (this.VNetVersion)
            {
                case 1:
                    {

                        // Version 1 expects two tokens: a data token of command EXTEND2 carrying
                        // the blank-page response, then the echoed page number.
                        if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec.Ext2Encode),
                                          SerialDefines.VN_CMD2_FLASH_PAGE_ERASE, (this.FlashPageBaseAddress + flashPage), SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncFlashPageErase..");
                            this.autoEvent.WaitOne();

                            if (this.commCodec.Tokens.Count == 2)
                                if (((this.commCodec.Tokens[0] as VnMessage).VnType == SerialDefines.VN_TYPE_DATA) &&
                                    ((this.commCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_EXTEND2))
                                    if (SerialDefines.VN_RSP2_FLASH_PAGE_BLANK == (this.commCodec.Tokens[0] as VnMessage).VnData)
                                        if ((this.commCodec.Tokens[1] as VnMessage).VnData == (this.FlashPageBaseAddress + flashPage))
                                            rv = true;
                        }
                        break;
                    }
                case 2:
                    {
                        if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
                                           SerialDefines2.VN2_CTKN_FLASH_PAGE_ERASE, (this.FlashPageBaseAddress + flashPage), vn2VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncFlashPageErase..");
                            // Version 2 may first answer with a lone interim token. The loop below
                            // keeps reading further messages on this thread until a different
                            // reply shape appears.
                            this.autoEvent.WaitOne();

                            // we may need to read more messages
                            while (this.commCodec2.Tokens.Count == 1)
                            {
                                // A single token with command 0 counts as interim: the tokens are
                                // cleared and the next message is read with getReceivedMessages. A
                                // failed read leaves no tokens, which ends the loop.
                                if ((this.commCodec2.Tokens[0] as VnMessage).VnCommand == 0)
                                {
                                    this.commCodec2.Tokens.Clear();
                                    // This read runs on the caller's thread with the ExtraLong
                                    // per-byte delay, and it overwrites vMessage with the new
                                    // reply.
                                    this.getReceivedMessages();
                                }
                                else break;
                            }

                            // check total
                            if (this.commCodec2.Tokens.Count == 3)
                                if (((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN) &&
                                    ((this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA) &&
                                    ((this.commCodec2.Tokens[1] as VnMessage).VnData == SerialDefines2.VN2_RTKN_FLASH_PAGE_BLANK))
                                    // returned correct flash page erase operation
                                    if ((this.commCodec2.Tokens[2] as VnMessage).VnData == (this.FlashPageBaseAddress + flashPage))
                                        rv = true;
                        }
                        break;
                    }
                default: break;
            }

            return rv;
        }

        /// <summary>
        /// Uses the CCITT_standard CRC when the caller does not choose one.
        /// </summary>
        public Boolean SyncFlashPageDownload(UInt32 address, UInt32 flashPage)
        {
            return SyncFlashPageDownload(address, flashPage, GalbeTo.CRCType.CCITT_standard);
        }

        /// <summary>
        /// The page data must already be in VNetRespond.DataExchangeBuffer. It is encoded with a
        /// CRC of the chosen type before sending. An encoding failure returns false without
        /// anything being sent.
        /// </summary>
        public Boolean SyncFlashPageDownload(UInt32 address, UInt32 flashPage, GalbeTo.CRCType crcType)
        {
            Boolean rv = false;

            switch (this.VNetVersion)
            {
                case 1:
                    {
                        // The buffer is passed by ref, so the codec may replace the list that
                        // VNetRespond holds.
                        if (this.commCodec.EncodeFlashPage(ref this.VNetRespond.DataExchangeBuffer, crcType) == false)
                            return false;

                        Logger.Log("SyncFlashPageDownload (VNet1 version) is sending: " +
                                   "dev address - " + address.ToString() + ", flash base address - " + this.FlashPageBaseAddress.ToString() + ", page number - " + flashPage.ToString());

                        // Version 1 sends the multi-byte page download and succeeds on one EXTEND1
                        // token carrying the block-download-OK response.
                        if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec.ExtMEncode),
                                           SerialDefines.VN_CMDM_FLASH_PAGE_DOWNLOAD, (this.FlashPageBaseAddress + flashPage), SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncFlashPageDownload..");
                            this.autoEvent.WaitOne();

                            if (this.commCodec.Tokens.Count == 1)
                                if ((this.commCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_EXTEND1 &&
                                    (this.commCodec.Tokens[0] as VnMessage).VnData == SerialDefines.VN_RSP1_BLOCK_DOWNLOAD_OK)
                                    rv = true;
                        }
                        break;
                    }
                case 2:
                    {
                        // encode with client chosen CRC type
                        if (this.commCodec2.EncodeFlashPage(ref this.VNetRespond.DataExchangeBuffer, crcType) == false)
                            return false;

                        Logger.Log("SyncFlashPageDownload (VNet2 version) is sending: " +
                                   "dev address - " + address.ToString() + ", flash base address - " + this.FlashPageBaseAddress.ToString() + ", page number - " + flashPage.ToString());

                        // Version 2's page download encoder takes the full page address as its
                        // command argument, with void values in the other slots.
                        if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec2.FlashPageDownloadEncode),
                                           (this.FlashPageBaseAddress + flashPage), vn2VoidParam, vn2VoidParam, vn2VoidParam) == true)
                        {
                            Logger.Log("Waiting after SyncFlashPageDownload..");
                            this.autoEvent.WaitOne();

                            // Success needs an RTKN token followed by a data token carrying the
                            // download-complete code.
                            if (this.commCodec2.Tokens.Count == 2)
                                if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN &&
                                    (this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA)
                                    if ((this.commCodec2.Tokens[1] as VnMessage).VnData == SerialDefines2.VN2_RTKN_DOWNLOAD_COMPLETE)
                                        rv = true;
                        }
                        break;
                    }
                default: break;
            }

            return rv;
        }

        /// <summary>
        /// Asks the device whether a page is valid or blank. status receives the device's code on
        /// success and, for version 2, on a page error too. Otherwise status is left unchanged.
        /// </summary>
        public Boolean SyncFlashPageVerify(UInt32 address, UInt32 flashPage, ref byte status)
        {
            Boolean rv = false;

            switch (this.VNetVersion)
            {
                case 1:
                    {
                        if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec.Ext2Encode),
                                           SerialDefines.VN_CMD2_FLASH_PAGE_VERIFY, (this.FlashPageBaseAddress + flashPage), vn1VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncFlashPageVerify..");
                            this.autoEvent.WaitOne();

                            // Version 1 checks the decoded message type and then reads tokens[0]
                            // without a count check. VALID or BLANK sets status and returns true.
                            if (this.VNetRespond.VnType == SerialDefines.VN_TYPE_DATA)
                                if ((this.commCodec.Tokens[0] as VnMessage).VnData == SerialDefines.VN_RSP2_FLASH_PAGE_VALID ||
                                    (this.commCodec.Tokens[0] as VnMessage).VnData == SerialDefines.VN_RSP2_FLASH_PAGE_BLANK)
                                {
                                    status = (this.commCodec.Tokens[0] as VnMessage).VnData;
                                    rv = true;
                                }
                        }
                        break;
                    }
                case 2:
                    {
                        if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
                                           SerialDefines2.VN2_CTKN_FLASH_PAGE_VERIFY, (this.FlashPageBaseAddress + flashPage), vn2VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncFlashPageVerify..");

                            // wait to read all relevant response bytes
                            this.autoEvent.WaitOne();

                            // we may need to read more messages
                            while (this.commCodec2.Tokens.Count == 1)
                            {
                                // Same interim-token loop as in SyncFlashPageErase: a lone
                                // command-0 token is dropped and the next message is read.
                                if ((this.commCodec2.Tokens[0] as VnMessage).VnCommand == 0)
                                {
                                    this.commCodec2.Tokens.Clear();
                                    this.getReceivedMessages();              
                                }
                                else break;
                            }

                            // check total
                            if (this.commCodec2.Tokens.Count == 3)
                                if (((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN) &&
                                     ((this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA) &&
                                     (this.commCodec2.Tokens[2] as VnMessage).VnData == (this.FlashPageBaseAddress + flashPage))
                                    // valid crc check
                                    if (SerialDefines2.VN2_RTKN_FLASH_PAGE_VALID == (this.commCodec2.Tokens[1] as VnMessage).VnData ||
                                        SerialDefines2.VN2_RTKN_FLASH_PAGE_BLANK == (this.commCodec2.Tokens[1] as VnMessage).VnData)
                                    {
                                        // VALID and BLANK are both reported as success, and the
                                        // caller tells them apart through status.
                                        status = (this.commCodec2.Tokens[1] as VnMessage).VnData;
                                        rv = true;
                                    }
                                    else if(SerialDefines2.VN2_RTKN_FLASH_PAGE_ERROR == (this.commCodec2.Tokens[1] as VnMessage).VnData)
                                    {
                                        // A page error is passed out through status while the
                                        // method still returns false.
                                        status = (this.commCodec2.Tokens[1] as VnMessage).VnData;
                                    }
                        }
                        break;
                    }
                default: break;
            }

            return rv;
        }

        /// <summary>
        /// Convenience overload that discards the status code.
        /// </summary>
        public Boolean SyncFlashPageVerify(UInt32 address, UInt32 flashPage)
        {
            byte status = 0x00;
            return SyncFlashPageVerify(address, flashPage,ref status);
        }
        

        /// <summary>
        /// Returns the page CRC the device computes, or ushort.MaxValue (0xFFFF) when the exchange
        /// or any reply check fails.
        /// </summary>
        public UInt16 SyncFlashPageCRCRequest(UInt32 address, UInt32 flashPage)
        {
            UInt16 crc = ushort.MaxValue;

            switch (this.VNetVersion)
            {
                case 1:
                    {
                        // Version 1 uses timeOutExtraLong (4000), while the version 2 branch uses
                        // timeOutLong (1000).
                        if (doCommand3(address, 0, timeOutExtraLong, new CoDecFunction(this.commCodec.Ext2Encode),
                                      SerialDefines.VN_CMD2_FLASH_PAGE_CRC_REQUEST, (this.FlashPageBaseAddress + flashPage), vn1VoidParam, vn1VoidParam)==true)
                            {
                                Logger.Log("Waiting after SyncFlashPageCRCRequest..");
                                this.autoEvent.WaitOne();

                                // Three tokens: EXTEND3 with the CRC response code, then two data
                                // tokens holding the CRC.
                                if (this.commCodec.Tokens.Count == 3)
                                    if ((this.commCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_EXTEND3 &&
                                        SerialDefines.VN_RSP3_FLASH_PAGE_CRC == (this.commCodec.Tokens[0] as VnMessage).VnData)
                                            if ((this.commCodec.Tokens[1] as VnMessage).VnType == SerialDefines.VN_TYPE_DATA &&
                                                (this.commCodec.Tokens[2] as VnMessage).VnType == SerialDefines.VN_TYPE_DATA)
                                            {
                                                // The second token is the low byte and the third the
                                                // high byte. Tokens holding 0x34 and 0x12 give
                                                // 0x1234.
                                                crc = (this.commCodec.Tokens[2] as VnMessage).VnData;
                                                crc <<= 8;
                                                crc += (this.commCodec.Tokens[1] as VnMessage).VnData;
                                            }
                            }

                            break;
                    }
                case 2:
                // default shares the version 2 code, so any version other than 1 sends the version
                // 2 CRC request.
                default:
                    {
                        // The reply may be preceded by interim tokens, which the loop below skips
                        // as in SyncFlashPageErase.
                        if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
                                           SerialDefines2.VN2_CTKN_FLASH_PAGE_CRC_REQUEST, (this.FlashPageBaseAddress + flashPage), vn1VoidParam, vn1VoidParam) == true)
                        {
                            Logger.Log("Waiting after SyncFlashPageCRCRequest..");
                            this.autoEvent.WaitOne();

                            // we may need to read more messages
                            while (this.commCodec2.Tokens.Count == 1)
                            {
                                if ((this.commCodec2.Tokens[0] as VnMessage).VnCommand == 0)
                                {
                                    this.commCodec2.Tokens.Clear();
                                    this.getReceivedMessages();
                                }
                                else break;
                            }

                            // check total
                            if (this.commCodec2.Tokens.Count == 5)
                                if (((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN) &&
                                    ((this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA) && 
                                    (this.commCodec2.Tokens[1] as VnMessage).VnData == SerialDefines2.VN2_RTKN_FLASH_PAGE_CRC_REPORT)
                            // CRC report calculated
                                if (this.FlashPageBaseAddress + flashPage == (this.commCodec2.Tokens[2] as VnMessage).VnData)
                                {
                                    // Five tokens: RTKN, the report code, the echoed page, then
                                    // the CRC low byte in token 3 and high byte in token 4. Token
                                    // 3 of 0xCD and token 4 of 0xAB give 0xABCD.
                                    crc = (this.commCodec2.Tokens[4] as VnMessage).VnData;
                                    crc <<= 8;
                                    crc += (this.commCodec2.Tokens[3] as VnMessage).VnData;
                                }
                        }
                        break;
                    }
            }

            return crc;
        }

        /// <summary>
        /// Asks the device to start its flash image. Version 2 does this by sending the reset
        /// command.
        /// </summary>
        public Boolean SyncFlashExecute(UInt32 address)
        {
            Boolean rv = false;

            switch (this.VNetVersion)
            {
                case 1:
                    {
                        if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec.Ext1Encode),
                                           SerialDefines.VN_CMD1_FLASH_EXECUTE, vn1VoidParam, vn1VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncFlashExecute..");
                            this.autoEvent.WaitOne();

                            // Version 1 accepts a single token that is either a plain ACK or an
                            // EXTEND1 carrying the flash-execution response.
                            if (this.commCodec.Tokens.Count == 1)
                                if ((this.commCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_ACK)
                                    rv = true;
                                else if ((this.commCodec.Tokens[0] as VnMessage).VnData == SerialDefines.VN_RSP1_FLASH_EXECUTION &&
                                        (this.commCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_EXTEND1)
                                    rv = true;
                        }
                        break;
                    }
                case 2:
                    {
                        // Version 2 sends VN2_CTKN_RESET and expects RTKN followed by a data ACK.
                        if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
                                           SerialDefines2.VN2_CTKN_RESET, vn2VoidParam, vn2VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncFlashExecute..");
                            this.autoEvent.WaitOne();

                            // generic control sequence has occurred
                            if (this.commCodec2.Tokens.Count == 2)
                                if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN &&
                                    (this.commCodec2.Tokens[1] as VnMessage).VnData == SerialDefines2.VN2_RTKN_ACK)
                                        rv = true;
                        }
                        break;
                    }
                default: break;
            }

            return rv;
        }

        // requests the hub address
        public byte SyncGetHubAddress()
        {
            // 127 is returned when the exchange fails or the reply does not match.
            byte hubAddress = 127;

            // Sent to the version 2 direct address, so no device address is needed from the
            // caller.
            if (this.doCommand3(SerialDefines2.VN2_ADDRESS_DRCT, 0, timeOutLong, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
                                           SerialDefines2.VN2_CTKN_WHAT_IS_YOUR_VNET_ADDRESS, vn2VoidParam, vn2VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after SyncGetHubAddress..");
                this.autoEvent.WaitOne();

                // Only the count and the second token's code are checked. The third token's value
                // becomes the returned address.
                if (this.commCodec2.Tokens.Count == 3)
                    if (SerialDefines2.VN2_RTKN_VNET_ADDRESS == (this.commCodec2.Tokens[1] as VnMessage).VnData)
                        hubAddress = (this.commCodec2.Tokens[2] as VnMessage).VnData;
            }

            return hubAddress;
        }

        /// <summary>
        /// Runs the version 2 autoscan through doCommand2 and collects positions, counted from
        /// token 3, of tokens whose value equals minDevAddress (1). The reply is validated as in
        /// SyncNetworkScan.
        /// </summary>
        public List<byte> SyncGetDeviceAddresses(bool fullRange)
        {
            List<byte> deviceAddresses = new List<byte>();

            // Without fullRange the scan stops one below the version 1 direct address. With
            // fullRange it runs up to 126.
            byte maxDevAddress = (byte)(SerialDefines.VN_ADDRESS_DRCT - 1);
            byte minDevAddress = 1;

            if (fullRange == true)
                maxDevAddress = 126;

            // The parameters are the start address, 1, and the end address of the scan range.
            if (this.doCommand2(SerialDefines2.VN2_ADDRESS_DRCT, 0, timeOutLong, new CoDecFunction(this.commCodec2.CtknMessageEncode2), SerialDefines2.VN2_CTKN_AUTOSCAN_NETWOK,
                                minDevAddress, 1, maxDevAddress) == true)
            {
                Logger.Log("Waiting after SyncGetDeviceAddresses..");

                this.autoEvent.WaitOne();

                // The reply layout and the length check (count value + 7 == Count - 2) match
                // SyncNetworkScan. Tokens are read from currentCodec, so VNetVersion must be 2.
                if (this.currentCodec.Tokens.Count >= 3)
                    if ((this.currentCodec.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN &&
                       (this.currentCodec.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA && (this.currentCodec.Tokens[1] as VnMessage).VnData == SerialDefines2.VN2_RTKN_NETWORK_SCAN_RESULTS &&
                       (this.currentCodec.Tokens[2] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA && ((this.currentCodec.Tokens[2] as VnMessage).VnData + 7) == (this.currentCodec.Tokens.Count - 2))
                    {
                        int numberOfDevicesFound = (this.currentCodec.Tokens[2] as VnMessage).VnData + 7;

                        for (int dev = 3; dev < numberOfDevicesFound; dev++)
                        {
                            // Each token equal to 1 contributes its position: a match at index 4
                            // adds 1.
                            if ((this.currentCodec.Tokens[dev] as VnMessage).VnData == minDevAddress)
                                deviceAddresses.Add((byte)(dev - 3));
                        }
                    }
            }
            
            return deviceAddresses;
        }
        
        /// <summary>
        /// Sends the learner zpad download command to the version 1 direct address through
        /// doCommand2. It succeeds whenever the decoded message type is RTKN, regardless of the
        /// token count.
        /// </summary>
        public Boolean SyncLearnerDownloadZpad()
        {
            Boolean rv = false;

            if (this.doCommand2(SerialDefines.VN_ADDRESS_DRCT, 0, timeOutLong, new CoDecFunction(this.commCodec.Ext1Encode),
                               SerialDefines.VN_CMD1_LRN_DOWNLOAD_ZPAD, vn1VoidParam, vn1VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after SyncLearnerDownloadZpad..");
                this.autoEvent.WaitOne();

                if (this.VNetRespond.VnType == SerialDefines.VN_TYPE_RTKN)
                    rv = true;
                    
            }
            
            return rv;
        }

        // returns 255 if device poll is invalid
        public Byte SyncDevicePoll(UInt32 address, ref VnMessage vnMessage)
        {
            // 255 marks a failed or unrecognised poll. On success the returned byte is the
            // device's report data and vnMessage also receives a copy.
            Byte deviceCoding = 255;

            switch (this.VNetVersion)
            {
                case 1:
                    {
                        // Both branches use timeOutShort (20), so a device that answers slowly
                        // counts as absent.
                        if (this.doCommand3(address, 0, timeOutShort, new CoDecFunction(this.commCodec.Ext1Encode),
                                           SerialDefines.VN_CMD1_DEVICE_REPORT, vn1VoidParam, vn1VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after DevicePoll..");
                            this.autoEvent.WaitOne();

                            if (this.commCodec.Tokens.Count == 2)
                                if ((commCodec.Tokens[0] as VnMessage).VnData == SerialDefines.VN_RSP2_DEVICE_REPORT &&
                                    (commCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_EXTEND2)
                                    if ((commCodec.Tokens[1] as VnMessage).VnType == SerialDefines.VN_TYPE_DATA)
                                    {
                                        // The report token is appended into the caller's message
                                        // with copyVNetStructure, which does not clear vnMessage's
                                        // buffer first.
                                        copyVNetStructure(commCodec.Tokens[1] as VnMessage, vnMessage);
                                        deviceCoding = (commCodec.Tokens[1] as VnMessage).VnData;
                                    }
                        }

                        return deviceCoding;
                    }
                case 2:
                    {
                        if (this.doCommand3(address, 0, timeOutShort, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
                                           SerialDefines2.VN2_CTKN_DEVICE_REPORT, vn2VoidParam, vn2VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after DevicePoll..");
                            this.autoEvent.WaitOne();

                            // Version 2 needs three tokens: RTKN, a data token with the
                            // device-report code, and the report value itself.
                            if (this.commCodec2.Tokens.Count == 3)
                                if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN)
                                {
                                    if ((this.commCodec2.Tokens[1] as VnMessage).VnData == SerialDefines2.VN2_RTKN_DEVICE_REPORT &&
                                         (this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA)
                                        if ((this.commCodec2.Tokens[2] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA)
                                        {
                                            copyVNetStructure(commCodec2.Tokens[2] as VnMessage, vnMessage);
                                            deviceCoding = (this.commCodec2.Tokens[2] as VnMessage).VnData;
                                        }
                                }
                        }

                        return deviceCoding;
                    }
                default: break;
            }

            return deviceCoding;

        }

        /// <summary>
        /// Polls with timeOutShort (20).
        /// </summary>
        public Byte SyncDevicePoll(UInt32 address)
        {
            return SyncDevicePoll(address, timeOutShort);
        }

        /// <summary>
        /// Same exchange as the overload that takes a VnMessage, but with a caller-chosen timeout
        /// and without copying the report anywhere.
        /// </summary>
        public Byte SyncDevicePoll(UInt32 address, UInt32 timeout)
        {
            Byte deviceCoding = 255;

            switch (this.VNetVersion)
            {
                case 1:
                    {
                        if (this.doCommand3(address, 0, timeout, new CoDecFunction(this.commCodec.Ext1Encode),
                                           SerialDefines.VN_CMD1_DEVICE_REPORT, vn1VoidParam, vn1VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after DevicePoll_3..");
                            this.autoEvent.WaitOne();

                            if (this.commCodec.Tokens.Count == 2)
                                if ((commCodec.Tokens[0] as VnMessage).VnData == SerialDefines.VN_RSP2_DEVICE_REPORT &&
                                    (commCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_EXTEND2)
                                    if ((commCodec.Tokens[1] as VnMessage).VnType == SerialDefines.VN_TYPE_DATA)
                                        deviceCoding = (commCodec.Tokens[1] as VnMessage).VnData;
                        }

                        return deviceCoding;
                    }
                case 2:
                    {
                        if (this.doCommand3(address, 0, timeout, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
                                           SerialDefines2.VN2_CTKN_DEVICE_REPORT, vn2VoidParam, vn2VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after DevicePoll..");
                            this.autoEvent.WaitOne();

                            if (this.commCodec2.Tokens.Count == 3)
                                if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN)
                                {
                                    if ((this.commCodec2.Tokens[1] as VnMessage).VnData == SerialDefines2.VN2_RTKN_DEVICE_REPORT &&
                                         (this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA)
                                        if ((this.commCodec2.Tokens[2] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA)
                                            deviceCoding = (this.commCodec2.Tokens[2] as VnMessage).VnData;
                                }
                        }

                        break;
                    }
                default: break;
            }

            return deviceCoding;

        }

        // provides the device sub id of the device at the given address
        public Byte SyncGetDeviceSubID(UInt32 address)
        {
            // 0 is returned for version 1, which sends nothing, and also when a version 2 exchange
            // fails.
            byte devSubID = 0x00;

            switch (this.VNetVersion)
            {
                case 1:
                    break;

                case 2:
                    // Uses timeOutMedium (400). The reply must be RTKN, then the sub-ID report
                    // code, then the value.
                    if (this.doCommand3(address, 0, timeOutMedium, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
                                       SerialDefines2.VN2_CTKN_DEVICE_SUB_ID_REQUEST, vn2VoidParam, vn2VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
                    {
                        Logger.Log("Waiting after GetDeviceSubID..");
                        this.autoEvent.WaitOne();

                        if (this.commCodec2.Tokens.Count == 3)
                            if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN)
                            {
                                if ((this.commCodec2.Tokens[1] as VnMessage).VnData == SerialDefines2.VN2_RTKN_DEVICE_SUB_ID_REPORT &&
                                        (this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA)
                                    if ((this.commCodec2.Tokens[2] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA)
                                        devSubID = (this.commCodec2.Tokens[2] as VnMessage).VnData;
                            }
                    }
                    break;

                default: break;
            }

            return devSubID;
        }

        /// <summary>
        /// Returns the reply code on success or 255 otherwise, and sets capabilities from four data
        /// tokens.
        /// </summary>
        public Byte SyncDeviceCapabilityReport(UInt32 address, uint timeout, out SerialDefines2.DeviceCapabilities capabilities)
        {
            Byte deviceSubcode = 255;
            capabilities = SerialDefines2.DeviceCapabilities.None;

            // The check throws before anything is sent, so callers must have selected version 2.
            if (VNetVersion != 2)
            {
                throw new InvalidOperationException("CTKN ID 0x0A = WHAT ARE YOUR CAPABILITIES is not valid for VIANet 1 devices");
            }
            if (doCommand3(address, 0, timeout, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
                                           SerialDefines2.VN2_CTKN_WHAT_ARE_YOUR_CAPABILITIES, vn2VoidParam, vn2VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after DeviceCapabilityReport..");
                autoEvent.WaitOne();

                // Six tokens are needed: RTKN, the capability reply code, then four bytes of
                // capability flags.
                if (this.commCodec2.Tokens.Count == 6)
                    if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN)
                    {
                        if ((this.commCodec2.Tokens[1] as VnMessage).VnData == SerialDefines2.VN2_RTKN_DEVICE_CAPABILITY_REPLY && (this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA)
                        {
                            // Since the code was just compared with
                            // VN2_RTKN_DEVICE_CAPABILITY_REPLY, a successful call returns that
                            // constant.
                            deviceSubcode = (this.commCodec2.Tokens[1] as VnMessage).VnData;
                            int capas = 0;

                            // Builds a 32-bit value with token 5 as the highest byte and token 2
                            // as the lowest. Tokens 5, 4, 3, 2 of 0x01, 0x00, 0x00, 0x02 give
                            // 0x01000002.
                            for (int i = 5; i > 2; --i)
                            {
                                capas += (this.commCodec2.Tokens[i] as VnMessage).VnData;
                                capas <<= 8;
                            }
                            capas += (this.commCodec2.Tokens[2] as VnMessage).VnData;

                            // The int is cast straight to the flags enum, so bits with no named
                            // member are kept.
                            capabilities = (SerialDefines2.DeviceCapabilities)capas;
                        }
                    }
            }

            return deviceSubcode;
        }

        // returns a raw string from a raw serial port data transmission
        // overrides the existing baudRate for this transaction
        public string SyncRawStringSend(string command, int baudRate)
        {
            // This baud rate applies to the exchange. The helper calls RestoreDefaultSettings on
            // the serial object afterwards.
            this.commSerial.BaudRate = baudRate;

            this.commCodec0.OutBuffer.Clear();

            // Each char is stored as its low byte, so only characters up to 0xFF go out unchanged.
            char[] defaultChars = command.ToCharArray();
            
            for (int i = 0; i < defaultChars.Length; i++)
            {
                this.commCodec0.OutBuffer.Add((byte)defaultChars[i]);
            }
            
            // The helper sends currentCodec.OutBuffer, so this path relies on VNetVersion 0 having
            // made commCodec0 current.
            return syncRawByteListSendHelper();
        }

        public string SyncRawByteListSend(List<byte> bytes)
        {
            // The byte-list overloads set 19200 rather than taking a baud rate.
            this.commSerial.BaudRate = 19200;
            this.commCodec0.OutBuffer.Clear();

            foreach(byte b in bytes)
            this.commCodec0.OutBuffer.Add(b);

            return syncRawByteListSendHelper();
        }

        public string SyncRawByteListSend(List<byte> bytes, ushort transferBufferSize)
        {
            this.commSerial.BaudRate = 19200;
            this.commCodec0.OutBuffer.Clear();

            foreach (byte b in bytes)
                this.commCodec0.OutBuffer.Add(b);

            // The packet size is passed through to the serial layer's variable-buffer send.
            return syncRawByteListSendHelperVariableTransferBuffer(transferBufferSize);
        }

        // returns a raw string from a raw serial port data transmission
        // uses the default baud rate = 115200
        public string SyncRawStringSend(string command)
        {
            // Uses 115200 baud when the caller does not give one.
            return SyncRawStringSend(command, 115200);
        }

        // sends an ascii string
        private string syncRawByteListSendHelper()
        {
            // An empty string is returned when nothing came back or the reply was not a type-0
            // message with data.
            string rv = "";

            // Address 0 always passes startCheck, because the address is unsigned and 0 is the
            // smallest value. The command arguments are all void values.
            if (this.doCommand0(0, 0, timeOutMedium, new CoDecFunction(this.commCodec0.CtknMessageEncode2), 
                               vn2VoidParam, vn2VoidParam, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after SyncRawStringSend..");
                this.autoEvent.WaitOne();

                // Only the first token's bytes are returned. With the raw codec the reply is
                // expected as one type-0 message holding everything received.
                if (this.commCodec0.Tokens.Count > 0)
                    if ((this.commCodec0.Tokens[0] as VnMessage).VnType == 0 &&
                        (this.commCodec0.Tokens[0] as VnMessage).DataExchangeBuffer.Count > 0)
                    {
                        ASCIIEncoding ascii = new ASCIIEncoding();
                        byte[] buffer = new byte[(this.commCodec0.Tokens[0] as VnMessage).DataExchangeBuffer.Count];

                        (this.commCodec0.Tokens[0] as VnMessage).DataExchangeBuffer.CopyTo(buffer);
                        // ASCIIEncoding turns each byte above 0x7F into '?'.
                        rv = ascii.GetString(buffer);
                    }
            }

            // Runs whether or not the exchange succeeded, so the baud override from
            // SyncRawStringSend does not carry into later commands.
            this.commSerial.RestoreDefaultSettings();

            return rv;
        }

        // sends an ascii string
        private string syncRawByteListSendHelperVariableTransferBuffer(ushort bufferSize)
        {
            string rv = "";

            // The variable-buffer raw send waits with timeOutLong (1000), against timeOutMedium
            // (400) for the plain raw helper.
            if (this.doCommand0VariableTransferBuffer(0, 0, timeOutLong, bufferSize, new CoDecFunction(this.commCodec0.CtknMessageEncode2),
                               vn2VoidParam, vn2VoidParam, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after SyncRawStringSend..");
                this.autoEvent.WaitOne();

                if (this.commCodec0.Tokens.Count > 0)
                    if ((this.commCodec0.Tokens[0] as VnMessage).VnType == 0 &&
                        (this.commCodec0.Tokens[0] as VnMessage).DataExchangeBuffer.Count > 0)
                    {
                        ASCIIEncoding ascii = new ASCIIEncoding();
                        byte[] buffer = new byte[(this.commCodec0.Tokens[0] as VnMessage).DataExchangeBuffer.Count];

                        (this.commCodec0.Tokens[0] as VnMessage).DataExchangeBuffer.CopyTo(buffer);
                        rv = ascii.GetString(buffer);
                    }
            }

            this.commSerial.RestoreDefaultSettings();

            return rv;
        }

        public Byte SyncFlashAlterUnlock(UInt32 address)
        {
            // 0xff is returned when no matching reply arrives.
            Byte isDeviceUnlocked = 0xff;

            switch (this.VNetVersion)
            {
                case 1:
                    {
                        // Version 1 needs a single RTKN ACK token. Its data byte is returned as
                        // the unlock result.
                        if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec.Ext1Encode),
                                           SerialDefines.VN_CMD1_FLASH_ALTER_UNLOCK, vn1VoidParam, vn1VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncFlashAlterUnlock..");
                            this.autoEvent.WaitOne();

                            if (this.commCodec.Tokens.Count == 1)
                                if ((this.commCodec.Tokens[0] as VnMessage).VnType == SerialDefines.VN_TYPE_RTKN &&
                                    (this.commCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_ACK)
                                        isDeviceUnlocked = (this.commCodec.Tokens[0] as VnMessage).VnData;
                        }

                        break;
                    }
                case 2:
                    {
                        if (this.doCommand3(address, 0, timeOutLong, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
                                           SerialDefines2.VN2_CTKN_FLASH_UNLOCK, vn2VoidParam, vn2VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
                        {
                            Logger.Log("Waiting after SyncFlashAlterUnlock..");
                            this.autoEvent.WaitOne();

                            // Version 2 needs RTKN followed by a data token, and the data token's
                            // value is returned.
                            if (this.commCodec2.Tokens.Count == 2)
                                if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN)
                                    if ((this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA)
                                        isDeviceUnlocked = (this.commCodec2.Tokens[1] as VnMessage).VnData;
                        }

                        break;
                    }
                default: break;
            }

            // A pending cancel replaces whatever the device answered, so callers can tell a
            // cancelled unlock from a device reply.
            if (this.ReadWriteCancelPending == true)
                isDeviceUnlocked = SerialDefines.VN_CANCEL_REQUEST;

            return isDeviceUnlocked;

        }

        // memory block crc request
        public Byte SyncMemoryCRCRequest(UInt32 VianetAddress, UInt32 MemoryAddress, UInt32 BlockSize, ref UInt16 crc)
        {
            // 255 is returned for versions other than 2, for a failed send, and for replies of
            // zero or one token.
            Byte retVal = 255; 
            
            if (VNetVersion != 2)
                return retVal;

            // Uses timeOutExtraLong (4000). The memory address and block size go into the
            // encoder's first two parameters.
            if (this.doCommand3(VianetAddress, 0, timeOutExtraLong, new CoDecFunction(commCodec2.MemoryBlockCRCRequestEncode),
                                MemoryAddress, BlockSize, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after MemoryCRCRequest..");
                autoEvent.WaitOne();

                // Four tokens carry a CRC, high byte first in tokens 2 then 3; other counts only
                // return the status byte, and a single token (a plain acknowledgement) has none.
                switch (commCodec2.Tokens.Count)
                {
                    case 0:
                    case 1:
                        break;

                    case 4:
                        if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN)
                            if ((this.commCodec2.Tokens[1] as VnMessage).VnData == SerialDefines2.VN2_RTKN_MEMORY_CRC_REPLY)    // memory crc
                                {
                                crc = (this.commCodec2.Tokens[2] as VnMessage).VnData;
                                crc = (ushort)(crc << 8);
                                crc = (ushort)(crc + (this.commCodec2.Tokens[3] as VnMessage).VnData);

                                }
                        // The second token's value is returned for any four-token reply, even when
                        // the CRC checks above fail. crc is written only when they pass.
                        retVal = (this.commCodec2.Tokens[1] as VnMessage).VnData;

                        break;

                    // Two, three, five or more tokens. The second token's value is returned when
                    // the first is RTKN and the second is data.
                    default:
                        if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN)
                            if ((this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA)
                                retVal = (this.commCodec2.Tokens[1] as VnMessage).VnData;
                        break;
                }
            }

            return retVal;
        }


        // memory block erase
        public Byte SyncMemoryBlockErase(UInt32 VianetAddress, UInt32 MemoryAddress, UInt32 BlockSize)
        {
            // 255 is returned for versions other than 2 or when no two-token RTKN and data reply
            // arrives.
            Byte retVal = 255; 
            
            if (VNetVersion != 2)
                return retVal;

            if (this.doCommand3(VianetAddress, 0, timeOutExtraLong, new CoDecFunction(commCodec2.MemoryBlockEraseEncode),
                                MemoryAddress, BlockSize, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after MemoryBlockErase..");
                autoEvent.WaitOne();

                if (this.commCodec2.Tokens.Count == 2)
                    if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN)
                        if ((this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA)
                            retVal = (this.commCodec2.Tokens[1] as VnMessage).VnData;
            }

            return retVal;
        }

        // memory block download
        public Byte SyncMemoryBlockDownload(UInt32 VianetAddress, UInt32 MemoryAddress, UInt32 blockSize, Boolean AddCrc)
        {
            // The block data must already be in VNetRespond.DataExchangeBuffer. 255 is returned
            // for versions other than 2 or an unmatched reply.
            Byte retVal = 255; 
            
            if (VNetVersion != 2)
                return retVal;

            // With AddCrc the codec appends its CRC to the exchange buffer. Otherwise
            // SetUpOutBuffer copies the data unchanged into the codec's buffers.
            if (AddCrc == true)
                this.commCodec2.AddCrcToMemoryBlock(ref this.VNetRespond.DataExchangeBuffer);
            else
                SetUpOutBuffer(this.VNetRespond.DataExchangeBuffer);
            
            if (this.doCommand3(VianetAddress, 0/*this is ignored*/, timeOutExtraLong, new CoDecFunction(commCodec2.MemoryBlockDownloadEncode),
                                MemoryAddress, blockSize, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after MemoryBlockDownload..");
                autoEvent.WaitOne();

                // Success is reported as the device's status byte in the second token.
                if (this.commCodec2.Tokens.Count == 2)
                    if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN)
                        if ((this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA)
                            retVal = (this.commCodec2.Tokens[1] as VnMessage).VnData;
            }

            return retVal;
        }

        // adds the memory block crc to the buffer
        public void SetVNet2TypeCRC(ref ArrayList buffer)
        {
            // After the codec adds the CRC, the caller's list is refilled from
            // commCodec2.DataBuffer, so it ends up holding whatever the codec keeps there.
            this.commCodec2.AddCrcToMemoryBlock(ref buffer);
            buffer.Clear();
            
            for(int i=0;i<this.commCodec2.DataBuffer.Count;i++)
                 buffer.Add(this.commCodec2.DataBuffer[i]);
        }

        /// <summary>
        /// Replaces the contents of both OutBuffer and DataBuffer with the caller's entries. The
        /// entries are the same boxed objects, not converted.
        /// </summary>
        private void SetUpOutBuffer(ArrayList buffer)
        {
            this.commCodec2.OutBuffer.Clear();
            this.commCodec2.DataBuffer.Clear();

            for (int i = 0; i < buffer.Count; i++)
            {
                this.commCodec2.OutBuffer.Add(buffer[i]);
                this.commCodec2.DataBuffer.Add(buffer[i]);
            }
        }

        public Byte SyncCompressedMemoryBlockDownload(UInt32 VianetAddress, UInt32 MemoryAddress, UInt32 blockSize, GalbeTo.GenericData.CompressionType compressionType)
        {
            // Adds the pre-compression CRC by default.
            return SyncCompressedMemoryBlockDownload(VianetAddress,MemoryAddress,blockSize,compressionType,true);
        }

        // compressed memory block download
        public Byte SyncCompressedMemoryBlockDownload(UInt32 VianetAddress, UInt32 MemoryAddress, UInt32 blockSize, GalbeTo.GenericData.CompressionType compressionType, Boolean addCRC)
        {
            // 255 is returned for versions other than 2, when the exchange buffer holds a non-byte
            // entry, or when the reply does not match.
            Byte retVal = 255;

            if (VNetVersion != 2)
                return retVal;

            byte[] buffer = new byte[this.VNetRespond.DataExchangeBuffer.Count];

            int i = 0;
            try
            {
                // Each entry is unboxed as a byte. A boxed Int32, such as a progress count, throws
                // and is caught below.
                for (i = 0; i < buffer.Length; i++)
                    buffer[i] = (byte)this.VNetRespond.DataExchangeBuffer[i];
            }
            catch (Exception ex)
            {
                // The log names the index where copying stopped, and nothing is sent.
                Logger.Log(ex.Message + ": COULD NOT COPY ExchangeBuffer to buffer, I=" + i);
                return retVal;
            }

            // add the crc before the compression is performed
            if (addCRC)
            {
                // The CRC covers every byte except the last two, which are overwritten. For a
                // 10-byte buffer, the CRC of bytes 0 to 7 is written as 0xAB at index 8 and 0xCD
                // at index 9 for a CRC of 0xABCD.
                UInt16 crc = this.CalculateCRC(buffer, buffer.Length - 2, GalbeTo.CRCType.CCITT_standard);
                buffer[buffer.Length - 2] = (byte)(crc >> 8);
                buffer[buffer.Length - 1] = (byte)crc;
            }

            // compress buffer
            byte[] compressed = GalbeTo.GenericData.CompressionHelper.CompressBytes(buffer, compressionType);
            // Compression runs after the CRC step, so the inner CRC is compressed together with
            // the data.
            Logger.Log("COMPRESSED BUFFER SIZE = " + compressed.Length);
            
            this.VNetRespond.Clear();
            this.VNetRespond.DataExchangeBuffer.AddRange(compressed);

            // Two 0xFF bytes are appended after the compressed data before AddCrcToMemoryBlock
            // runs on the combined buffer.
            this.VNetRespond.DataExchangeBuffer.Add((byte)0xff);
            this.VNetRespond.DataExchangeBuffer.Add((byte)0xff);

            // add memory crc onto the compressed buffer
            this.commCodec2.AddCrcToMemoryBlock(ref this.VNetRespond.DataExchangeBuffer);

            // The third parameter is the compressed length plus the two appended bytes. A 50-byte
            // compressed result is announced as 52.
            if (this.doCommand3(VianetAddress, 0, timeOutExtraLong, new CoDecFunction(this.commCodec2.CompressedMemoryBlockDownloadEncode),
                                MemoryAddress, blockSize, compressed.Length + 2, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after CompressedMemoryBlockDownload..");
                autoEvent.WaitOne();

                if (this.commCodec2.Tokens.Count == 2)
                    if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN)
                        if ((this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA) 
                            retVal = (this.commCodec2.Tokens[1] as VnMessage).VnData;
            }

            return retVal;
        }

        // memory block verify
        public Byte SyncMemoryBlockVerify(UInt32 VianetAddress, UInt32 MemoryAddress, UInt32 BlockSize)
        {
            // 255 is returned for versions other than 2 or an unmatched reply.
            Byte retVal = 255;

            if (VNetVersion != 2)
                return retVal;
            
            // doCommand4 gives 12000 both as the respond timeout and as the per-byte read delay in
            // the callback.
            if (this.doCommand4(VianetAddress, 0, (UInt32)12000, new CoDecFunction(commCodec2.MemoryBlockVerifyEncode),
                                MemoryAddress, BlockSize, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after MemoryBlockVerify..");
                autoEvent.WaitOne();

                if (this.commCodec2.Tokens.Count == 2)
                    if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN)
                        if ((this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA)
                            retVal = (this.commCodec2.Tokens[1] as VnMessage).VnData;
            }
            
            return retVal;
        }
        
        public Byte SyncDeviceReset(UInt32 address)
        {
            // Resets with timeOutShort (20).
            return SyncDeviceReset(address, timeOutShort);
        }

        public Byte SyncDeviceReset(UInt32 address, uint timeout)
        {
            // Version 2 only. The device's status byte from the second token is returned, or 255
            // when there is no matching reply.
            Byte retVal = 255; 
            
            if (VNetVersion != 2)
                return retVal;
            
            if (this.doCommand3(address, 0, timeout, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
                                SerialDefines2.VN2_CTKN_RESET, vn2VoidParam, vn2VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after DeviceReset..");
                autoEvent.WaitOne();

                if (this.commCodec2.Tokens.Count == 2)
                    if ((this.commCodec2.Tokens[0] as VnMessage).VnType == SerialDefines2.VN2_TYPE_RTKN)
                        if ((this.commCodec2.Tokens[1] as VnMessage).VnType == SerialDefines2.VN2_TYPE_DATA)
                            retVal = (this.commCodec2.Tokens[1] as VnMessage).VnData;
            }

            return retVal;

        }
        // continuation board (learner)
        public Byte SyncLearnerDevicePoll(UInt32 port)
        {
            // Sends to the version 1 direct address and returns 255 unless the reply is EXTEND2
            // carrying the learner device-report code followed by a data token.
            Byte deviceCoding = 255;

            if (this.doCommand3(SerialDefines.VN_ADDRESS_DRCT, port, timeOutLong, new CoDecFunction(this.commCodec.Ext1Encode),
                                SerialDefines.VN_CMD1_LRN_DEVICE_REPORT, vn1VoidParam, vn1VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after SyncLearnerDevicePoll..");
                this.autoEvent.WaitOne();

                if (this.commCodec.Tokens.Count == 2)
                    if ((this.commCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_EXTEND2 &&
                        (this.commCodec.Tokens[0] as VnMessage).VnData == SerialDefines.VN_RSP2_LRN_DEVICE_REPORT)
                        if ((this.commCodec.Tokens[1] as VnMessage).VnType == SerialDefines.VN_TYPE_DATA)
                            deviceCoding = (this.commCodec.Tokens[1] as VnMessage).VnData;
            }

            return deviceCoding;
        }

        // continuation board (learner)
        public Byte SyncLearnerDevicePoll(UInt32 port, ref VnMessage vnMessage)
        {
            Byte deviceCoding = 255;

            // This overload waits timeOutShort (20), while the overload without vnMessage waits
            // timeOutLong (1000).
            if (this.doCommand3(SerialDefines.VN_ADDRESS_DRCT, port, timeOutShort, new CoDecFunction(this.commCodec.Ext1Encode),
                                SerialDefines.VN_CMD1_LRN_DEVICE_REPORT, vn1VoidParam, vn1VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after SyncLearnerDevicePoll..");
                this.autoEvent.WaitOne();

                if (this.commCodec.Tokens.Count == 2)
                    if ((this.commCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_EXTEND2 &&
                        (this.commCodec.Tokens[0] as VnMessage).VnData == SerialDefines.VN_RSP2_LRN_DEVICE_REPORT)
                        if ((this.commCodec.Tokens[1] as VnMessage).VnType == SerialDefines.VN_TYPE_DATA)
                        {
                            // Returns the report value directly after appending it to the caller's
                            // message.
                            copyVNetStructure(commCodec.Tokens[1] as VnMessage, vnMessage);
                            return (this.commCodec.Tokens[1] as VnMessage).VnData;
                        }
            }
            return deviceCoding;
        }

        // continuation board learner / infrared specific:
        public Boolean SyncLearnerIRCapture()
        {
            Boolean rv = false;

            // need extra timeout to read full captured IR buffer
            readingBufferTimeoutExtraLong = true;

            // While the flag is set, each reply byte may wait VeryLongResponse in
            // getReceivedMessages.
            if (this.doCommand3(SerialDefines.VN_ADDRESS_DRCT, 0, timeOutLong, new CoDecFunction(this.commCodec.Ext1Encode),
                                SerialDefines.VN_CMD1_IR_BUFFER_CAPTURE, vn1VoidParam, vn1VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after SyncLearnerIRCapture..");
                this.autoEvent.WaitOne();

                // Only the first token is checked, so extra tokens after an EXTEND1 capture-OK
                // reply are accepted.
                if (this.commCodec.Tokens.Count > 0)
                    if ((this.commCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_EXTEND1 &&
                        (this.commCodec.Tokens[0] as VnMessage).VnData == SerialDefines.VN_RSP1_CAPTURE_OK)
                        rv = true;

                // declared decoded GUI call back to inform class consumer
                this.DataTransferComplete.FireSyncEvent(this, vMessage);
            }

            // Cleared after the exchange so later commands go back to the ExtraLong per-byte
            // delay.
            readingBufferTimeoutExtraLong = false;

            return rv;
        }

        // reads captured data
        // continuation board learner / infrared specific:
        public Boolean SyncLearnerUploadIRBuffer()
        {
            // The flag is raised around the upload so a long IR buffer can arrive slowly, and it
            // is lowered again afterwards.
            Boolean rv = false;

            // need extra timeout to read full captured IR buffer
            readingBufferTimeoutExtraLong = true;

            if (this.doCommand3(SerialDefines.VN_ADDRESS_DRCT, 0, timeOutLong, new CoDecFunction(this.commCodec.Ext1Encode),
                                SerialDefines.VN_CMD1_IR_BUFFER_UPLOAD, vn1VoidParam, vn1VoidParam, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after SyncLearnerUploadIRBuffer..");
                this.autoEvent.WaitOne();

                if (this.commCodec.Tokens.Count > 0 &&
                    (this.commCodec.Tokens[0] as VnMessage).VnCommand == SerialDefines.VN_RTKN_EXTENDM &&
                    (this.commCodec.Tokens[0] as VnMessage).VnType == SerialDefines.VN_RSPM_IR_BUFFER_UPLOAD)
                    rv = true;
            }

            readingBufferTimeoutExtraLong = false;

            return rv;
        }
        
        // continuation board learner / infrared specific:
        public Boolean SyncLearnerDownloadIRBuffer(List<byte> data)
        {
            // The data is put into commCodec.OutBuffer and passed to EncodeByteBuffer before the
            // download command is encoded.
            Boolean rv = false;
   
            this.commCodec.OutBuffer.Clear();

            for(int i=0;i<data.Count;i++)
                this.commCodec.OutBuffer.Add(data[i]);

            // This runs before the count below is read, so the length passed to ExtMEncode
            // reflects OutBuffer as EncodeByteBuffer left it.
            this.commCodec.EncodeByteBuffer(data);

            // The third parameter carries the current OutBuffer length to the encoder.
            if (this.doCommand3(SerialDefines.VN_ADDRESS_DRCT, 0, timeOutLong, new CoDecFunction(this.commCodec.ExtMEncode),
                                SerialDefines.VN_CMDM_IR_BUFFER_DOWNLOAD, vn1VoidParam, this.commCodec.OutBuffer.Count, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after SyncLearnerDownloadIRBuffer..");
                this.autoEvent.WaitOne();

                // Success needs exactly one token carrying the block-download-OK response.
                if (this.commCodec.Tokens.Count == 1)
                    if ((this.commCodec.Tokens[0] as VnMessage).VnData == SerialDefines.VN_RSP1_BLOCK_DOWNLOAD_OK)
                        rv = true;
            }


            return rv;
        }

        // continuation board learner / infrared specific:
        public Boolean SyncLearnerIRTransmit()
        {
            // Sends the IR transmit command to the version 1 direct address and succeeds on one
            // token carrying the transmit response.
            Boolean rv = false;

            if (this.doCommand3(SerialDefines.VN_ADDRESS_DRCT, 0, timeOutLong, new CoDecFunction(this.commCodec.Ext1Encode),
                                SerialDefines.VN_CMD1_IR_BUFFER_TRANSMIT, vn1VoidParam, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM) == true)
            {
                Logger.Log("Waiting after SyncLearnerIRTransmit..");
                this.autoEvent.WaitOne();

                if (this.commCodec.Tokens.Count == 1)
                    if ((this.commCodec.Tokens[0] as VnMessage).VnData == SerialDefines.VN_RSP1_IR_BUFFER_TRANSMIT)
                        rv = true;
            }

            return rv;
        }

        /// <summary>
        /// Non-blocking poll: returns true once the send starts. The reply arrives later through
        /// DataTransferComplete and VNetRespond.
        /// </summary>
        public Boolean ReadyPoll(UInt32 address, UInt32 port, UInt32 timeout)
        {
            // The caller's timeout is replaced, so every ready poll waits timeOutShort (20).
            timeout = timeOutShort;

            switch (this.VNetVersion)
            {
                case 1: return this.doCommand(address, port, timeout, new CoDecFunction(this.commCodec.CtknMessageEncode),
                                              SerialDefines.VN_CTKN_READY, vn1VoidParam, 
                                              SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM);

                case 2: return this.doCommand(address, port, timeout, new CoDecFunction(this.commCodec2.CtknMessageEncode2),
                                              SerialDefines2.VN2_CTKN_ARE_YOU_THERE, vn2VoidParam, 
                                              vn2VoidParam, vn2VoidParam);

                // Versions other than 1 and 2 return false without sending.
                default: return false;
            }
        }

        /// <summary>
        /// Version 1 service poll, sent with timeOutShort. The result only reports that the send
        /// started.
        /// </summary>
        public Boolean ServicePoll(UInt32 address, UInt32 port, UInt32 timeout)
        {
            timeout = timeOutShort;

            return this.doCommand(address, port, timeout, new CoDecFunction(this.commCodec.CtknMessageEncode),
                                  SerialDefines.VN_CTKN_SERVICE, vn1VoidParam, 
                                  SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM);
        }

        /// <summary>
        /// Version 1 execution report request. The timeout argument is replaced by timeOutShort.
        /// </summary>
        public Boolean ExecutionPoll(UInt32 address, UInt32 port, UInt32 timeout)
        {
            timeout = timeOutShort;

            return this.doCommand(address, port, timeout, new CoDecFunction(this.commCodec.Ext1Encode),
                                  SerialDefines.VN_CMD1_EXECUTION_REPORT, vn1VoidParam, 
                                  vn1VoidParam, SerialDefines.VN1_VOID_PARAM);
        }

        /// <summary>
        /// Non-blocking form of SyncRomExecute, sent with timeOutShort instead of timeOutLong.
        /// </summary>
        public Boolean RomExecute(UInt32 address, UInt32 port, UInt32 timeout)
        {
            timeout = timeOutShort;

            return this.doCommand(address, port, timeout, new CoDecFunction(this.commCodec.Ext1Encode), 
                                  SerialDefines.VN_CMD1_ROM_EXECUTE, vn1VoidParam, 
                                  vn1VoidParam, SerialDefines.VN1_VOID_PARAM);
        }

        /// <summary>
        /// Non-blocking flash execute for version 1, sent with timeOutShort.
        /// </summary>
        public Boolean FlashExecute(UInt32 address, UInt32 port, UInt32 timeout)
        {
            timeout = timeOutShort;

            return this.doCommand(address, port, timeout, new CoDecFunction(this.commCodec.Ext1Encode), 
                                  SerialDefines.VN_CMD1_FLASH_EXECUTE, vn1VoidParam, 
                                  vn1VoidParam, SerialDefines.VN1_VOID_PARAM);
        }

        /// <summary>
        /// Non-blocking device report. It picks the encoder by version and returns false for
        /// versions other than 1 and 2.
        /// </summary>
        public Boolean DevicePoll(UInt32 address, UInt32 port, UInt32 timeout)
        {
            timeout = timeOutShort;

            switch (this.VNetVersion)
            {
                case 1: return this.doCommand(address, port, timeout, new CoDecFunction(this.commCodec.Ext1Encode), 
                                              SerialDefines.VN_CMD1_DEVICE_REPORT, vn1VoidParam, 
                                              vn1VoidParam, SerialDefines.VN1_VOID_PARAM);

                case 2: return this.doCommand(address, port, timeout, new CoDecFunction(this.commCodec2.CtknMessageEncode2), 
                                              SerialDefines2.VN2_CTKN_DEVICE_REPORT, vn2VoidParam, 
                                              vn2VoidParam, vn2VoidParam);
                    
                default: return false;
            }
        }

        /// <summary>
        /// Version 1 ROM version request, sent with timeOutShort whatever timeout is passed.
        /// </summary>
        public Boolean RomVersionPoll(UInt32 address, UInt32 port, UInt32 timeout)
        {
            timeout = timeOutShort;

            return this.doCommand(address, port, timeout, new CoDecFunction(this.commCodec.Ext1Encode), 
                                  SerialDefines.VN_CMD1_ROM_VERSION_REPORT, vn1VoidParam, 
                                  vn1VoidParam, SerialDefines.VN1_VOID_PARAM);
        }

        /// <summary>
        /// Version 1 flash version request. The reply is delivered through DataTransferComplete.
        /// </summary>
        public Boolean FlashVersionPoll(UInt32 address, UInt32 port, UInt32 timeout)
        {
            timeout = timeOutShort;

            return this.doCommand(address, port, timeout, 
                                  new CoDecFunction(this.commCodec.Ext1Encode), 
                                  SerialDefines.VN_CMD1_FLASH_VERSION_REPORT, 
                                  vn1VoidParam, 
                                  vn1VoidParam, 
                                  SerialDefines.VN1_VOID_PARAM);
        }

        // continuation board specific
        public Boolean LearnerDevicePoll(UInt32 port, UInt32 timeout)
        {
            // The learner commands below go to the version 1 direct address. This one uses
            // timeOutMedium (400), and the zpad and via transfers use timeOutLong (1000).
            timeout = timeOutMedium;

            return this.doCommand(SerialDefines.VN_ADDRESS_DRCT, port, timeout, 
                                  new CoDecFunction(this.commCodec.Ext1Encode), 
                                  SerialDefines.VN_CMD1_LRN_DEVICE_REPORT, vn1VoidParam, 
                                  vn1VoidParam, SerialDefines.VN1_VOID_PARAM);
        }

        /// <summary>
        /// Starts the learner zpad download without waiting for the reply.
        /// </summary>
        public Boolean LearnerDownloadZpad(UInt32 port, UInt32 timeout)
        {
            timeout = timeOutLong;

            return this.doCommand(SerialDefines.VN_ADDRESS_DRCT, port, timeout, 
                                  new CoDecFunction(this.commCodec.Ext1Encode), 
                                  SerialDefines.VN_CMD1_LRN_DOWNLOAD_ZPAD, vn1VoidParam, 
                                  vn1VoidParam, SerialDefines.VN1_VOID_PARAM);
        }

        /// <summary>
        /// Starts the learner zpad upload. The data comes back in VNetRespond when the callback
        /// runs.
        /// </summary>
        public Boolean LearnerUploadZpad(UInt32 port, UInt32 timeout)
        {
            timeout = timeOutLong;

            return this.doCommand(SerialDefines.VN_ADDRESS_DRCT, port, timeout, 
                                  new CoDecFunction(this.commCodec.Ext1Encode), 
                                  SerialDefines.VN_CMD1_LRN_UPLOAD_ZPAD, vn1VoidParam, 
                                  vn1VoidParam, SerialDefines.VN1_VOID_PARAM);
        }

        public Boolean LearnerDownloadVia(UInt32 port, UInt32 timeout)
        {
            timeout = timeOutLong;

            return this.doCommand(SerialDefines.VN_ADDRESS_DRCT, port, timeout,
                                  new CoDecFunction(this.commCodec.Ext1Encode), 
                                  SerialDefines.VN_CMD1_LRN_DOWNLOAD_VIA, vn1VoidParam, 
                                  vn1VoidParam, SerialDefines.VN1_VOID_PARAM);
        }

        public Boolean LearnerUploadVia(UInt32 port, UInt32 timeout)
        {
            timeout = timeOutLong;

            return this.doCommand(SerialDefines.VN_ADDRESS_DRCT, port, timeout, 
                                  new CoDecFunction(this.commCodec.Ext1Encode), 
                                  SerialDefines.VN_CMD1_LRN_UPLOAD_VIA, vn1VoidParam, 
                                  vn1VoidParam, SerialDefines.VN1_VOID_PARAM);
        }

        /// <summary>
        /// Non-blocking form of SyncFlashAlterUnlock for version 1, sent with timeOutShort.
        /// </summary>
        public Boolean FlashAlterUnlock(UInt32 address, UInt32 port, UInt32 timeout)
        {
            timeout = timeOutShort;

            return this.doCommand(address, port, timeout, new CoDecFunction(this.commCodec.Ext1Encode), 
                                  SerialDefines.VN_CMD1_FLASH_ALTER_UNLOCK, vn1VoidParam, 
                                  vn1VoidParam, SerialDefines.VN1_VOID_PARAM);
        }

        /// <summary>
        /// Asks for the page at FlashPageBaseAddress plus flashPage to be uploaded, with
        /// timeOutShort.
        /// </summary>
        public Boolean FlashPageUpload(UInt32 address, UInt32 flashPage, UInt32 port, UInt32 timeout)
        {
            timeout = timeOutShort;

            return this.doCommand(address, port, timeout, new CoDecFunction(this.commCodec.Ext2Encode), 
                                  SerialDefines.VN_CMD2_MEMORY_PAGE_UPLOAD, 
                                  (this.FlashPageBaseAddress + flashPage), 
                                  vn1VoidParam, SerialDefines.VN1_VOID_PARAM);
        }

        public Boolean FlashPageDownload(UInt32 address, UInt32 flashPage, UInt32 port, UInt32 timeout)
        {
            timeout = timeOutShort;

            // The page data must be in VNetRespond.DataExchangeBuffer. An encoding failure returns
            // false before anything is sent.
            if (this.commCodec.EncodeFlashPage(this.VNetRespond.DataExchangeBuffer) == false)
                return false;

            return this.doCommand(address, port, timeout, new CoDecFunction(this.commCodec.ExtMEncode), 
                                  SerialDefines.VN_CMDM_FLASH_PAGE_DOWNLOAD, 
                                  (this.FlashPageBaseAddress + flashPage), SerialDefines.VN1_VOID_PARAM, 
                                  SerialDefines.VN1_VOID_PARAM);
        }

        public Boolean FlashPageErase(UInt32 address, UInt32 flashPage, UInt32 port, UInt32 timeout)
        {
            // PAGE ERASE takes longer than the normal timeout operation
            timeout = timeOutLong;   

            // Page address is formed as in SyncFlashPageErase. The reply is only handled by
            // getRespond and the events.
            return this.doCommand(address, port, timeout, 
                                  new CoDecFunction(this.commCodec.Ext2Encode), 
                                  SerialDefines.VN_CMD2_FLASH_PAGE_ERASE, 
                                  (this.FlashPageBaseAddress + flashPage), 
                                  vn1VoidParam, SerialDefines.VN1_VOID_PARAM);
        }

        /// <summary>
        /// Page verify with timeOutLong, not waiting for the result.
        /// </summary>
        public Boolean FlashPageVerify(UInt32 address, UInt32 flashPage, UInt32 port, UInt32 timeout)
        {
            timeout = timeOutLong;   

            return this.doCommand(address, port, timeout, 
                                  new CoDecFunction(this.commCodec.Ext2Encode),   
                                  SerialDefines.VN_CMD2_FLASH_PAGE_VERIFY, 
                                  (this.FlashPageBaseAddress + flashPage), 
                                  vn1VoidParam, SerialDefines.VN1_VOID_PARAM);
        }

        // memory block download
        public Boolean MemoryBlockDownload(UInt32 VianetAddress, UInt32 MemoryAddress, UInt32 blockSize, Boolean AddCrc)
        {
            // Non-blocking memory block download with timeOutMedium (400). It returns false for
            // versions other than 2.
            UInt32 timeout = timeOutMedium;

            
            if (VNetVersion != 2)
                return false;

            // The buffer is prepared the same way as in SyncMemoryBlockDownload.
            if (AddCrc == true)
                this.commCodec2.AddCrcToMemoryBlock(ref this.VNetRespond.DataExchangeBuffer);
            else
                SetUpOutBuffer(this.VNetRespond.DataExchangeBuffer);

            return this.doCommand(VianetAddress, 0, timeout, new CoDecFunction(commCodec2.MemoryBlockDownloadEncode),
                                  MemoryAddress, blockSize, vn2VoidParam, 
                                  vn2VoidParam);
        }

        // memory block verify
        public Boolean MemoryBlockVerify(UInt32 VianetAddress, UInt32 MemoryAddress, UInt32 BlockSize)
        {
            // Non-blocking verify with timeOutLong (1000). It returns false for versions other
            // than 2.
            UInt32 timeout = timeOutLong;

            
            if (VNetVersion != 2)
                return false;

            return this.doCommand(VianetAddress, 0, timeout, new CoDecFunction(commCodec2.MemoryBlockVerifyEncode),
                                  MemoryAddress, BlockSize, vn2VoidParam, 
                                  vn2VoidParam);
        }
 
        /// <summary>
        /// Requests cancellation and returns at once. SyncCancelReadWrite waits for the serial
        /// layer to confirm.
        /// </summary>
        public void CancelReadWrite()
        {
            this.commSerial.CancelSendReceive();
        }

		// restores cancel pending to default for communication to proceed
        public void ResetCancel()
        {
            this.commSerial.ResetCancel();
        }

        /// <summary>
        /// Requests cancellation and waits for the serial layer's cancel-status report. A timeOut
        /// of 0 waits without limit and returns true. Any other value returns false if no report
        /// arrives within timeOut.
        /// </summary>
        public Boolean SyncCancelReadWrite(int timeOut)
        {
            Boolean success = false;

            // A signal left from an earlier start or end is dropped, so only the cancel's own
            // report releases the wait below.
            this.cancelAutoEvent.Reset();
            this.commSerial.CancelSendReceive();
            
            if (0 == timeOut)
            {
                Logger.Log(MethodBase.GetCurrentMethod() + ": waiting for Read/Write is done");

                // Released only by commSerial_CancelStatusChanged setting cancelAutoEvent.
                this.cancelAutoEvent.WaitOne();
                success = true;
            }
            else
            {
                Logger.Log(MethodBase.GetCurrentMethod() + ": waiting for Read/Write is done with timeOut = " + timeOut);

                // WaitOne(timeOut, true) returns false on timeout, which leaves success false.
                if(this.cancelAutoEvent.WaitOne(timeOut,true))
                success = true;
            }

            Logger.Log(MethodBase.GetCurrentMethod() + ": cancel result is - " + success);

            return success;
        }
                
        /// <summary>
        /// Waits without a time limit.
        /// </summary>
        public Boolean SyncCancelReadWrite()
        {
            return SyncCancelReadWrite(0);
        }

        /// <summary>
        /// Delegates to SystemTools.GetCRC for versions 1 and 2 and returns 0 for any other
        /// version. size is the number of leading bytes covered.
        /// </summary>
        public UInt16 CalculateCRC(byte[] buffer, int size, GalbeTo.CRCType crcType)
        {
            if (this.VNetVersion == 1 || this.VNetVersion == 2)
                return GalbeTo.SystemTools.GetCRC(buffer, size, crcType);
            else
            return 0;
        }

        //Delegate_________________________________________________________

        private void commSerial_CancelStatusChanged(Object ob, Boolean status, Boolean prevStatus)
        {
            // prevStatus selects the log text and is stored as the cancelled flag. status is only
            // passed through by the serial layer.
            if(prevStatus)
                Logger.Log(MethodBase.GetCurrentMethod() + ": Read/Write operation cancelled");
            else
                Logger.Log(MethodBase.GetCurrentMethod() + ": Read/Write operation either started or ended normally");

            this.readWriteCancelled = prevStatus;

            // Signalled on every status change, including normal starts and ends. This is why
            // SyncCancelReadWrite resets the event before cancelling.
            this.cancelAutoEvent.Set();
        }

        private void commSerial_DataProgress(Object ob, int bytesReceived)
        {
            // The latest received count is kept at index 0 of the shared exchange buffer as a
            // boxed int. The entry is added when the buffer is empty and overwritten otherwise.
            if (0 == this.vMessage.DataExchangeBuffer.Count)
                this.vMessage.DataExchangeBuffer.Add(bytesReceived);
            else
                this.vMessage.DataExchangeBuffer[0] = bytesReceived;

            // TransferDataCurrent pairs with the TransferDataLimit set in the doCommand variants.
            this.vMessage.TransferDataCurrent = bytesReceived;

            // declared decoded GUI call back to inform class consumer
            this.DataTransferInProgress.FireSyncEvent(this, vMessage);
        }

        /// <summary>
        /// Disposes the serial transport that every exchange uses, so no further commands can be
        /// sent through this instance afterwards.
        /// </summary>
        public void Dispose()
        {
            this.commSerial.Dispose();
        }

        /// <summary>
        /// Closes the port through the serial object. The codecs and events stay as they are.
        /// </summary>
        public void CloseCurrentPort()
        {
            this.commSerial.CloseCurrentPort();
        }

    } // End class BrivelorCommObject
} // end namespace PelriRen
