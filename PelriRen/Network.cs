/*
 * Network is a client for devices reached over TCP and HTTP. It keeps one TransferProxy per device
 * IP address in transProxyTable, and each public transfer method looks up or creates that proxy
 * and forwards the call to it. TransferProxy writes HTTP-style requests by hand on raw sockets to
 * read, erase and write flash blocks. It uses HttpWebRequest for commands and file uploads, and
 * each reply is parsed into a DeviceResponse. The proxy records its current socket or web request,
 * so CancelTransfer can close or abort it from another call. Search and transfer progress go out
 * as events through BrivelorEventHelper.FireSyncEvent.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using GalbeTo;
using GalbeTo.ElanEvents;
using GalbeTo.BrivelorEvents;
using GalbeTo.GenericData;

namespace PelriRen
{
	/// <summary>
	/// The constructor is private and Create hands out at most one instance, because the static
	/// instance flag is set on the first call.
	/// </summary>
	public class Network
	{
		private bool timeOut = false;
		/// <summary>
		/// fireSearchBegunEvent and fireSearchInProgressEvent report seekTime/100 as ParentObject,
		/// so the default 300000 is sent as 3000.
		/// </summary>
		private int seekTime = 300000;

		/// <summary>
		/// Set by the first Create call and not cleared anywhere in this class, so every later
		/// Create returns null.
		/// </summary>
		private static bool instance = false;

		//DEVICE RESPONSES
		private const string successRespond = "200";

		#region MEMBERS AND PROPERTIES

		#region TRANSFER WEB PRIVATE MEMBERS AND PROPERTIES		
		//HTTP RELATED
		private const string userAgent = "Automation_Link_Client";
		/// <summary>
		/// contentType, readWriteTimeOut and userAgent are applied to every HttpWebRequest in
		/// pSetUpUploader; ReadWriteTimeout is in milliseconds.
		/// </summary>
		private const string contentType = "text/plain; charset=utf-8";
		private const int requestTimeOut = 300000;
		private const int readWriteTimeOut = 100000;

		//HTTP RELATED
		private string httpHeaderGet = " $GetArray.dat HTTP/1.1\r\nContent-Length:0\r\n\r\n";
		/// <summary>
		/// Each header starts with a space so it can follow the method name directly, as in "GET" +
		/// httpHeaderGet. EraseBlock sends httpHeaderPutErase after POST, and the segment
		/// WriteBlock sends it after PUT.
		/// </summary>
		private string httpHeaderPutErase = " $LoadArray.dat HTTP/1.1\r\nContent-Length:0\r\n\r\n";
		/// <summary>
		/// Used only by WriteBlock(ipAddr, command, content), which appends a space, the content
		/// length and two line breaks to it.
		/// </summary>
		private string httpHeader = "HTTP/1.1\r\nContent-Length:";

		// PORTS
		private int portIn = 4113;
		private int portOut = 4111;

		private string singleCR = "\r\n";

		/// <summary>
		/// getEraseString joins these pieces. For blockNumber 3 the body is flashblock=3 followed
		/// by flashCommand, defaultServerName and a CRLF.
		/// </summary>
		private string flashBlock = "flashblock=";
		private string flashCommand = "&command=FLASH%5FERASE&server=";
		private string postCommand = "POST";
		private string getCommand = "GET";
		private string putCommand = "PUT";

		/// <summary>
		/// "L: " and "S: " start the load and size lines of the GetBlock and segment WriteBlock
		/// requests. hexStringFormatter4 gives four lowercase hex digits before TrimStart('0'): a
		/// size of 256 becomes "0100" and then "100", and a size of 0 becomes an empty string.
		/// </summary>
		private string loadDelimeter = "L: ";
		private string sizeDelimeter = "S: ";
		private string defaultServerName = "LS0001";
		private string hexStringFormatter4 = "{0:x4}";
		/// <summary>
		/// GetBlock looks for the first occurrence of this marker in the reply and takes block data
		/// from two characters after it.
		/// </summary>
		private string dataDelimeter = "D:";

		private const string broadcastIPAddress = "255.255.255.255";
		private const int crcSize = 4;
		/// <summary>
		/// getDeviceResponse and pDeviceResponse(Socket) do a single Receive into a buffer of this
		/// size, so at most the first 200 bytes of a socket reply are parsed.
		/// </summary>
		private const int respondBufferSize = 200;
		private const string srcSubstring = "crc=";
		//36 to 52 inclusive
		//36 == $ : ; < = > ? @ A B C D E F G H I J K L M N O P Q R
		private const byte hex_A = 0x41; //A
		private const byte hex_HexBase = 0x37; //A - 10 = 0x37
		private const byte hex_DecBase = 0x30; //0

		private const int tInterval = 100;
		private const int NO_IPERROR = 0;

        // firmware version
        private const string transfer_time_left = "TRANSFER_TIME_LEFT";
        /// <summary>
        /// These literals are returned unchanged by the read-only properties below, for example
        /// FirmwareVersion and TransferStart.
        /// </summary>
        private const string transfer_start = "TRANSFER_START";
        private const string transfer_end = "TRANSFER_END";
        private const string application_version = "APPLICATION_VERSION";        
        private const string application = "$APPLICATION";
        private const string configuration = "$CONFIGURATION";

		/// <summary>
		/// Maps an IP address string to its TransferProxy. Entries are added by getTransferProxy,
		/// read by CancelTransfer, and removed by a proxy's finalizer.
		/// </summary>
		private Hashtable transProxyTable;
		private TransferDataTable serverTable;
		#endregion

		private ASCIIEncoding encode;

		public TransferDataTable NetworkDevices
		{ 
			get{ return serverTable; }
		}

		//PUBLIC
		public int ServerPortOut
		{ 
			get{ return portOut ; }
			set{ portOut = value; }
		}

		public int ServerPortIn
		{ 
			get{ return portIn ; }
			set{ portIn = value; }
		}

		public int MaxTime
		{
			get{ return seekTime; }
			set{ seekTime = value; }
		}
		
		public bool NetworkScanTimeOut
		{ 
			get { return timeOut; }
			set { timeOut = value;} 
		}

		public string TransferTimeLeft
		{ 
			get { return transfer_time_left; }
		}

		public string FirmwareVersion
		{ 
			get{ return application_version; }
		}

		public string FirmwareDownload
		{ 
			get{ return application; }
		}

		public string ConfigurationDownload
		{ 
			get { return configuration; }
		}
		
		public string TransferStart
		{ 
			get { return transfer_start; }
		}

		public string TransferEnd
		{ 
			get{ return transfer_end; }
		}
		#endregion

		#region CLASS INITIALIZATION
		/// <summary>
		/// The first call returns the only instance; every later call returns null, so callers must
		/// keep the first result.
		/// </summary>
		public static Network Create()
		{
			if ( !instance )
			{
				instance = true;
				return new Network();
			}
			else
				return null;
		}

		private Network()
		{
			encode = new ASCIIEncoding();
			transProxyTable = new Hashtable(); 
		}

		/// <summary>
		/// Windows IP Helper call. It returns 0 on success, fills pMacAddr and sets PhyAddrLen to
		/// the number of address bytes written.
		/// </summary>
		[DllImport("iphlpapi.dll", ExactSpelling = true)]
		public static extern int SendARP( int DestIP, int SrcIP, [Out]Byte[] pMacAddr, ref int PhyAddrLen);
		#endregion

		private void prepareForNetworkScan()
		{
			
		}

		/// <summary>
		/// The first call for an address creates the proxy with the given portIn. Later calls
		/// return the stored proxy, and a different portIn on them is ignored.
		/// </summary>
		private TransferProxy getTransferProxy(string ipAddress, int portIn)
		{
			if( !transProxyTable.ContainsKey(ipAddress) )
			{	
				TransferProxy proxy = new TransferProxy(this);
				proxy.PortIn = portIn;
				transProxyTable.Add ( ipAddress, proxy);
				return proxy;	
			}
			else
			{				
				return transProxyTable[ipAddress] as TransferProxy;
			}
		}

		/// <summary>
		/// IPAddress.Address holds the IPv4 address in network byte order and is cast to int for
		/// SendARP. On success BufferSize is the real length, and BitConverter.ToString gives
		/// hyphen-separated hex pairs such as "00-1A-2B-3C-4D-5E". On failure the empty string is
		/// returned.
		/// </summary>
		public string GetMacAddress(IPAddress ipa )
		{
            string macAddress = "";
            int BufferSize = 6;            
			byte [] macAddr = new byte[ BufferSize ];
            if (0 == SendARP((int)ipa.Address, 0, macAddr, ref BufferSize))
            {
                macAddress = BitConverter.ToString(macAddr, 0, BufferSize);
            }            

			return macAddress;
		}

		private string getEraseString( int blockNumber )
		{
			return flashBlock + blockNumber + flashCommand +  defaultServerName + singleCR;
		}
		#region EVENTS
		public event ElanEventHandler SearchInProgress;
		public event ElanEventHandler SearchBegun;
		public event ElanEventHandler SearchIsComplete;

		public event ElanEventHandler NetworkDataTransferStarted;
		public event ElanEventHandler NetworkDataTransferInProgress;
		public event ElanEventHandler NetworkDataTransferStopped;
		
		public event ElanEventHandler Progress;
		#endregion

		/// <summary>
		/// The percentage uses integer division: upperBound 500 and currentValue 250 give
		/// 250/(500/100) = 50. Any upperBound below 100 reports 0 so the divisor is never zero.
		/// </summary>
		private void fireProgressEvent(int upperBound, int currentValue)
		{
			BrivelorEventArgs ev = new BrivelorEventArgs();
			if(upperBound/100 > 0 )
				ev.CurrentObject = currentValue/(upperBound/100);
			else
				ev.CurrentObject = 0;
			
			BrivelorEventHelper.FireSyncEvent(Progress,new object[]{this,ev});
		}
		//USED TO FIRE EVENT THAT RESULTS IN GIVING OUT SEARCH IS NOW IN PROGRESS
		//ALSO PASSES INFORMATION ABOUT HOW MUCH MAX TIME IN SECONDS AVAILABLE FOR SEARCH AND THE USED MS
		private void fireSearchInProgressEvent(int msecond)
		{
			BrivelorEventArgs ev = new BrivelorEventArgs();
			ev.ParentObject = seekTime/100;
			ev.CurrentObject = msecond;

			BrivelorEventHelper.FireSyncEvent(SearchInProgress,new object[]{this,ev});
		}
		//USED TO FIRE EVENT THAT RESULTS IN GIVING OUT THAT SEARCH BEGINS OR IT HAS BEGUN
		//ALSO PASSES INFORMATION ON SEEK TIME AVAILABLE IN SEC, BUT THE USED TIME IS SET TO 0
		private void fireSearchBegunEvent()
		{
			BrivelorEventArgs ev = new BrivelorEventArgs();
			ev.ParentObject = seekTime/100;
			ev.CurrentObject = 0;

			BrivelorEventHelper.FireSyncEvent(SearchBegun,new object[]{this,ev});
			
		}
		//USED TO FIRE EVENT THAT RESULTS IN GIVING OUT THAT SEARCH IS COMPLETE AND IF THERE IS ANY OTHER SERVER OUT THERE
		private void fireSearchIsCompleteEvent(bool found)
		{
			BrivelorEventArgs ev = new BrivelorEventArgs();
			ev.ParentObject = 0;
			ev.CurrentObject = found;	//SET TO TRUE IF FOUND OTHER SERVER
							//SET TO FALSE IF NONE EXIST
			BrivelorEventHelper.FireSyncEvent(SearchIsComplete,new object[]{this,ev});		
		}
		//USED TO FIRE EVENT THAT RESULTS IN GIVING OUT THAT UPLOAD/ DOWNLOAD HAS STARTED
		private void fireDataTransferStarted(int total)
		{
			BrivelorEventArgs ev = new BrivelorEventArgs();
			ev.ParentObject = total;

			BrivelorEventHelper.FireSyncEvent(NetworkDataTransferStarted,new object[]{this,ev});		
		}

		//USED TO FIRE EVENT THAT RESULTS IN GIVING OUT THAT UPLOAD/ DOWNLOAD IS IN PROGRESS
		private void fireDataTransferInProgress(int current)
		{
			BrivelorEventArgs ev = new BrivelorEventArgs();
			ev.CurrentObject = current;

			BrivelorEventHelper.FireSyncEvent(NetworkDataTransferInProgress,new object[]{this,ev});		
		}
		//USED TO FIRE EVENT THAT RESULTS IN GIVING OUT THAT UPLOAD/ DOWNLOAD IS STOPPED
		private void fireDataTransferStop(int total, int current)
		{
			BrivelorEventArgs ev = new BrivelorEventArgs();
			ev.ParentObject = total;
			ev.CurrentObject = current;

			BrivelorEventHelper.FireSyncEvent(NetworkDataTransferStopped,new object[]{this,ev});		
		}

		#region Network RELATED METHODS

		#region SOCKET BASED TRANSFER METHODS
		/// <summary>
		/// Each forwarding method here gets the proxy for the address, and portIn only takes effect
		/// the first time that address is seen.
		/// </summary>
		public DeviceResponse SendCommand(string ipAddress, int portIn, string command)
		{
            TransferProxy proxy = getTransferProxy(ipAddress, portIn);
			return proxy.SendCommand(ipAddress, command);
		}

		public byte[] GetBlock(string ipAddr, int portIn, char segment, int size)
		{
            TransferProxy proxy = getTransferProxy(ipAddr, portIn);
            return proxy.GetBlock(ipAddr, segment, size);
		}

		public bool EraseBlock(string ipAddr, int portIn, int blockNumber )
		{
            TransferProxy proxy = getTransferProxy(ipAddr, portIn);
            return proxy.EraseBlock(ipAddr, blockNumber);
		}

		public bool WriteBlock(string ipAddr, int portIn, int segment, byte[] content)
		{
            TransferProxy proxy = getTransferProxy(ipAddr, portIn);
            return proxy.WriteBlock(ipAddr, segment, content);
		}

		public bool WriteBlock(string ipAddr, int portIn, string command, byte[] content)
		{
            TransferProxy proxy = getTransferProxy(ipAddr, portIn);
            return proxy.WriteBlock(ipAddr, command, content);
		}

		#endregion

		#region HTTP WEB METHODS
		public bool WriteFile(string ipAddress, int portIn, string sourceFileName, string destinationFileName)
		{
            TransferProxy proxy = getTransferProxy(ipAddress, portIn);
            return proxy.WriteFile(ipAddress, sourceFileName, destinationFileName);
		}

		/// <summary>
		/// An address with no proxy in the table is ignored, so cancelling before any transfer does
		/// nothing.
		/// </summary>
		public void CancelTransfer(string IPAddress)
		{
			if( transProxyTable.ContainsKey(IPAddress))
			{
				TransferProxy proxy = transProxyTable[IPAddress] as TransferProxy;
				proxy.CancelTransfer();
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Performs the transfers for one device address. currentSocket and currentHTTPRequest are
		/// overwritten by each new transfer, so CancelTransfer reaches only the most recent one.
		/// </summary>
		public class TransferProxy
		{
			#region MEMBERS AND PROPERTIES
			private delegate void CancelHandler();
			private event CancelHandler cancelHandler;
		
			/// <summary>
			/// Starts unsignalled. connect resets it and waits on it, and AsyncConnect sets it when
			/// the connect attempt ends.
			/// </summary>
			private AutoResetEvent autoEvent;
		
			/// <summary>
			/// Socket timeouts of -1 mean infinite, so sends and receives on these sockets wait
			/// with no limit.
			/// </summary>
			private int sendTimeOut = -1;
			private int receiveTimeOut = -1;
		
			/// <summary>
			/// Set by GetBlock and both WriteBlock overloads (currentSocket), and by pGetUploader
			/// (currentHTTPRequest). CancelTransfer uses whichever is active.
			/// </summary>
			private Socket currentSocket;
			private HttpWebRequest currentHTTPRequest;
			private int portIn;
			private ASCIIEncoding encode;
			private Network baseNetwork;
			/// <summary>
			/// Recorded only by SendCommand. The finalizer needs it to remove this proxy's table
			/// entry.
			/// </summary>
			private string ipAddress;
			#endregion

			#region CLASS INITIALIZATION & FINALIZATION
			public TransferProxy(Network network)
			{
				encode = new ASCIIEncoding();
				baseNetwork = network;
				cancelHandler += new CancelHandler( CancelTransfer );
				autoEvent = new AutoResetEvent(false);
			}

			/// <summary>
			/// Runs on the finalizer thread. A proxy removes its table entry only if SendCommand
			/// has stored ipAddress.
			/// </summary>
			~TransferProxy()
			{
				if( baseNetwork != null && ipAddress != null )
				{
					baseNetwork.transProxyTable.Remove( ipAddress );
				}
			}
	        #endregion

			#region TRANSFER & COMMAND METHODS
			/// <summary>
			/// A connected socket takes priority. The web request is aborted only when there is no
			/// connected socket, and shutdown or close errors are logged, not thrown.
			/// </summary>
			public void CancelTransfer()
			{
				if (currentSocket != null && currentSocket.Connected)
				{
					try
					{
						currentSocket.Shutdown(SocketShutdown.Both);
						currentSocket.Close();
					}
					catch(Exception ex)
					{
						Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
					}
				}
				else if (currentHTTPRequest != null)
				{
					currentHTTPRequest.Abort();
				}
			}

			/// <summary>
			/// Posts "command=" + command as the request body. ASCIIEncoding turns each character
			/// into one byte, non-ASCII ones into '?', so concmd.Length equals the byte count given
			/// as ContentLength. Any failure is logged, and the DeviceResponse is returned with
			/// whatever was parsed so far.
			/// </summary>
			public DeviceResponse SendCommand(string ipAddress, string command)
			{
				this.ipAddress = ipAddress;
				DeviceResponse devResp = new DeviceResponse();
				string concmd = "command="+command;
				Stream requestStream = null;
                HttpWebRequest uploader = pGetUploader(ipAddress, baseNetwork.postCommand, concmd.Length);
				currentHTTPRequest = uploader;
                try
                {
                    requestStream = uploader.GetRequestStream();
                    requestStream.Write(encode.GetBytes(concmd), 0, concmd.Length);
                    // GetResponse inside pDeviceResponse completes the request. The request stream
                    // is closed only afterwards, below.
                    pDeviceResponse(uploader, ref devResp);
                }
                catch(Exception ex)
                {
                    Logger.Log(MethodBase.GetCurrentMethod() + "TransferProxy SendCommand is reporting - "
						+ ex.Message + "---- " + ipAddress);
					if( ex.InnerException != null) 
                    {
						Logger.Log(ex.InnerException.Message);
                    }						
                }
				if (requestStream != null)
					requestStream.Close();
				Logger.Log("TransferProxy SendCommand '" + command + "' returns - " + devResp.MainResp + " & " + devResp.ExtendedResp);
                return devResp;
			}

			/// <summary>
			/// Returns exactly size bytes of block data, or null on any failure. For segment 'A'
			/// and size 256 the request is GET + httpHeaderGet, then "L: A0000" and "S: 100", each
			/// ending with a CRLF.
			/// </summary>
			public byte[] GetBlock(string ipAddr, char segment, int size)
			{
				Logger.Log("ENTERED TransferProxy GetBlock with IP = " + ipAddr);
				byte[] retVal; 
				//HEAD EACH SECTION WITH THE HEAD AND FOLLOW WITH DATA
				IPEndPoint ep = new IPEndPoint( IPAddress.Parse( ipAddr ), portIn );
				Socket socket = new Socket( ep.AddressFamily, SocketType.Stream, ProtocolType.Tcp );	
				socket.SendTimeout = sendTimeOut;
				socket.ReceiveTimeout = receiveTimeOut;
				currentSocket = socket;
				try
				{
					connect(socket, ep );
					string cmd = baseNetwork.getCommand + baseNetwork.httpHeaderGet + 
						baseNetwork.loadDelimeter + segment + "0000" + baseNetwork.singleCR + 
						baseNetwork.sizeDelimeter + String.Format(baseNetwork.hexStringFormatter4, size).TrimStart('0') + baseNetwork.singleCR;
				
					byte[] cmdMsg = encode.GetBytes( cmd );
		
					// Extra room for the reply header ahead of the data: size 256 gives a 320-byte
					// buffer.
					byte[] response = new byte[ size + size/4 ];
				
					socket.Send(cmdMsg, SocketFlags.None);
					//recive date block as formated above
					
					int totByte = 0;
					// Starts at 1 so the loop body runs at least once.
					int currByte = 1; //pump
		
					// Reading stops once the buffer is one byte short of full, or when a read
					// returns 0. Each read asks only for what is already queued; with nothing
					// queued it waits for more data or the end of the reply, and returns 0.
					while ( totByte < response.GetUpperBound(0) && currByte > 0 )
					{
						currByte = socket.Receive (response, totByte, socket.Available, SocketFlags.None);
						if ( currByte == 0)
						{
							// A zero read is retried once, which reads what came; a second 0 means
							// the device closed the connection.
							currByte = socket.Receive (response, totByte, socket.Available, SocketFlags.None);
						}
						totByte += currByte;
					}				

					// Data starts two characters after the first "D:" marker. A reply without the
					// marker, such as an error reply, fails the read.
					int locOfRespData = encode.GetString(response).IndexOf( baseNetwork.dataDelimeter) + 2;
					if (locOfRespData < 2)
						throw new InvalidDataException("no data in the reply");
					// If fewer than size bytes follow the marker in the buffer, indexing runs past
					// the end, and the catch below returns null.
					retVal = new byte[ size ];
					for ( int x = 0; x <= retVal.GetUpperBound( 0 ); x++ )
					{
						retVal[ x ] = response[ x + locOfRespData ];
					}
				}
				catch(Exception ex)
				{
		
					Logger.Log(MethodBase.GetCurrentMethod() + "GetBlock is reporting - " + ex.Message );
					retVal = null;
				}
				// Shutdown is only valid on a connected socket. An unconnected one, for example
				// after a failed connect, is just closed.
				if (socket != null && socket.Connected)
				{
					try
					{
						socket.Shutdown(SocketShutdown.Both);
						socket.Close();
					}
					catch(Exception ex)
					{
						Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
					}
				}
				else if (socket != null)
					socket.Close();
				return retVal;
			}
			
			/// <summary>
			/// Posts the erase body from getEraseString after httpHeaderPutErase. It returns true
			/// only when the parsed reply status is OK. This socket is not stored in currentSocket.
			/// </summary>
			public bool EraseBlock(string ipAddr, int blockNumber )
			{
				bool retVal = false;
				DeviceResponse devResp = new DeviceResponse();

				IPEndPoint ep = new IPEndPoint( IPAddress.Parse( ipAddr ), portIn );
				Socket socket = new Socket( ep.AddressFamily, SocketType.Stream, ProtocolType.Tcp );
				socket.SendTimeout = sendTimeOut;
				socket.ReceiveTimeout = receiveTimeOut;
				
				try
				{
					connect(socket, ep );
			
					string eraseHead = baseNetwork.postCommand +
						baseNetwork.httpHeaderPutErase + 
						baseNetwork.getEraseString(blockNumber);

					byte[] eraseBytes = encode.GetBytes( eraseHead );
					socket.Send( eraseBytes );
					pDeviceResponse( socket, ref devResp );
				
					if( devResp.MainResp == HttpStatusCode.OK)
					{
						retVal = true;	
					}
				}
				catch(Exception ex)
				{
					Logger.Log(MethodBase.GetCurrentMethod() + "TransferProxy EraseBlock is reporting - "  + ex.Message );
				}
				
				if (socket != null && socket.Connected)
				{
					try
					{
						socket.Shutdown(SocketShutdown.Both);
						socket.Close();
					}
					catch(Exception ex)
					{
						Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
					}
				}
				else if (socket != null)
					socket.Close();
				return retVal;
			}

			/// <summary>
			/// Sends one buffer: a text header and then the raw content. For a 10-byte content the
			/// header is "PUT " + command + " HTTP/1.1\r\nContent-Length: 10 \r\n\r\n". A null
			/// content throws before the try block and reaches the caller.
			/// </summary>
			public bool WriteBlock( string ipAddr, string command, byte[] content )
			{
				bool retVal = false;
				string serverCommand = baseNetwork.putCommand + " " + command + " " + baseNetwork.httpHeader + " " +
					content.Length + " " + baseNetwork.singleCR + baseNetwork.singleCR; 

				byte[] cmdBytes = encode.GetBytes(serverCommand.ToCharArray());
				byte[] cmd = new byte[ cmdBytes.Length + content.Length ];
				cmdBytes.CopyTo( cmd, 0 );

				content.CopyTo( cmd, cmdBytes.Length );
				
				DeviceResponse devResp = new DeviceResponse();

				IPEndPoint ep = new IPEndPoint( IPAddress.Parse( ipAddr ), portIn );
				Socket socket = new Socket( ep.AddressFamily, SocketType.Stream, ProtocolType.Tcp );
					socket.SendTimeout = sendTimeOut;
				socket.ReceiveTimeout = receiveTimeOut;
				currentSocket = socket;
				try
				{
					connect(socket, ep );
					socket.Send( cmd );				
					// This overload parses the reply with getDeviceResponse, while
					// the other socket calls use pDeviceResponse.
					getDeviceResponse(socket, ref devResp );

					if( devResp.MainResp == HttpStatusCode.OK)
					{
						retVal = true;	
					}
				}
				catch(Exception ex)
				{
				
					Logger.Log(MethodBase.GetCurrentMethod() + "WriteBlock is reporting - "  + ex.Message);
				}
				if (socket != null && socket.Connected)
				{
					try
					{
						socket.Shutdown(SocketShutdown.Both);
						socket.Close();
					}
					catch(SocketException ex)
					{
						Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
					}
				}
				else if (socket != null)
					socket.Close();
				return retVal;
			}

			/// <summary>
			/// segment is cast to byte and written as unpadded lowercase hex: 10 becomes "a", 171
			/// becomes "ab", and 266 wraps to 10. The header ends with ":" and is followed directly
			/// by the content.
			/// </summary>
			public bool WriteBlock( string ipAddr, int segment, byte[] content )
			{
				bool retVal = false;
				DeviceResponse devResp = new DeviceResponse();
				IPEndPoint ep = new IPEndPoint( IPAddress.Parse( ipAddr ), portIn );
				Socket socket = new Socket( ep.AddressFamily, SocketType.Stream, ProtocolType.Tcp );
				socket.SendTimeout = sendTimeOut;
				socket.ReceiveTimeout = receiveTimeOut;
				currentSocket = socket;
				try
				{
					connect(socket, ep );

					string cmd = baseNetwork.putCommand + baseNetwork.httpHeaderPutErase + 
						baseNetwork.loadDelimeter + System.Convert.ToString((byte)segment, 16) + "0000" + baseNetwork.singleCR + 
						baseNetwork.sizeDelimeter + String.Format(baseNetwork.hexStringFormatter4, content.Length).TrimStart('0') +
						baseNetwork.singleCR + ":";
					
					Logger.Log(MethodBase.GetCurrentMethod() + " message is:" + cmd + " where char segment was:" + segment.ToString());
					byte[] cmdBytes = encode.GetBytes( cmd );
					byte[] methodCmd = new byte[ cmdBytes.Length + content.Length ];
					cmdBytes.CopyTo( methodCmd, 0 );
					content.CopyTo( methodCmd, cmdBytes.Length );

					// The CRC covers the content bytes except the last two, starting at the offset
					// where the content begins in methodCmd.
					int crc = GalbeTo.SystemTools.GetCRC( methodCmd, cmdBytes.Length, methodCmd.Length - cmdBytes.Length - 2 );
				
					// The last two bytes of the message, which are the content's final two bytes,
					// are replaced by the CRC with the high byte first. Callers' content must
					// reserve those two bytes.
					methodCmd[ methodCmd.GetUpperBound( 0 ) - 1 ] = System.Convert.ToByte( crc >> 8);
					methodCmd[ methodCmd.GetUpperBound( 0 ) ] = System.Convert.ToByte( crc & 0xFF );
				
					socket.Send( methodCmd );
				
					pDeviceResponse( socket, ref devResp );
				
					// Success needs both an OK status and a device echo (ExtendedResp) equal to
					// the CRC that was sent.
					if( devResp.MainResp == HttpStatusCode.OK && devResp.ExtendedResp == crc )
					{
						retVal = true;	
					}
				}
				catch(Exception ex)
				{
					Logger.Log(MethodBase.GetCurrentMethod() + "WriteBlock is reporting - " + ex.Message );
				}
				if (socket != null && socket.Connected)
				{
					try
					{
						socket.Shutdown(SocketShutdown.Both);
						socket.Close();
					}
					catch(SocketException ex)
					{
						Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
					}
				}
				else if (socket != null)
					socket.Close();
				return retVal;
			}
			#endregion

			#region HTTP BASED TRANSFER METHODS
			/// <summary>
			/// Uploads the file in 4096-byte chunks as one PUT request. Progress events count
			/// chunks, while total is file length divided by 4096 using integer division. For a
			/// 10000-byte file total is 2 but three chunks (4096, 4096, 1808) are written, so count
			/// ends at 3.
			/// </summary>
			public bool WriteFile( string ipAddress, string sourceFileName, string destinationFileName)
			{
				DeviceResponse devResp = new DeviceResponse();

				int size = 4096;
				int count = 0;
				int total = 0;

				bool retVal = false;

				Stream dataStream = null;
				FileStream fileStream = null;
				FileInfo fileInfo = new FileInfo( sourceFileName );
			
				// A missing source file makes fileInfo.Length throw here, outside any try, so the
				// exception reaches the caller before any event fires.
				total = (int)(fileInfo.Length/size);
				baseNetwork.fireDataTransferStarted( total );

				// The request URI is the device base URI with destinationFileName appended, and
				// ContentLength is the file length read again from disk.
				HttpWebRequest uploader = pGetUploader(ipAddress, baseNetwork.putCommand, sourceFileName, destinationFileName);
			
				try
				{
					dataStream = uploader.GetRequestStream();
					try
					{
						fileStream = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
					}
					catch(Exception ex)
					{
						Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
						return retVal;
					}
					if ( fileStream != null )
					{
						byte[] buf = new byte[size];
						int bytesCount = 0;

						while ( (bytesCount = fileStream.Read ( buf, 0, buf.Length )) != 0)
						{
							count++;
							dataStream.Write ( buf, 0, bytesCount );										
							baseNetwork.fireDataTransferInProgress( count );
						}
					}
					else
					{
						return retVal;					
					}
				
					// Runs only after the whole file is written. GetResponse completes the upload
					// and reads the status.
					pDeviceResponse( uploader, ref devResp );
				
					if( devResp.MainResp == HttpStatusCode.OK)
					{
						retVal = true;	
					}
				}
				catch(Exception ex)
				{
					Logger.Log(MethodBase.GetCurrentMethod() + "WriteFile is reporting - " + ex.Message );
				}
			
				if (dataStream != null )
				{
					try
					{
						dataStream.Close();
					}
					catch(WebException ex)
					{
						Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
					}
		        }
				if ( fileStream != null )
				{
					try
					{
						fileStream.Close();
					}
					catch(Exception ex)
					{
						Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
					}
				}

				// Fires after both success and logged failures, reporting the expected total and
				// the chunks actually sent.
				baseNetwork.fireDataTransferStop( total, count );
				return retVal;
			}
			#endregion

			#region PRIVATE METHODS
			private bool connect(Socket socket, IPEndPoint ep)
			{
				// One attempt: a device that refuses or does not answer fails it, and the
				// caller's next send on the unconnected socket fails the transfer.
				if(!socket.Connected)
				{	
					try
					{
						autoEvent.Reset();
						socket.BeginConnect(ep, new AsyncCallback(AsyncConnect), socket);
						// Waits for AsyncConnect to signal; each TransferProxy has its own event.
						autoEvent.WaitOne();
					}
					catch(SocketException ex)
					{
						Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
					}
				}
				return socket.Connected;
			}
		
			/// <summary>
			/// Runs on a thread-pool thread when BeginConnect finishes. A failed EndConnect is
			/// logged and leaves the socket unconnected.
			/// </summary>
			private void AsyncConnect(IAsyncResult result)
			{
				Socket s = (Socket)result.AsyncState;
				try
				{
					s.EndConnect(result);
				}
				catch(SocketException ex)
				{
					Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
				}
				// Signals even when EndConnect failed, so connect wakes up and sees Connected is
				// false.
				autoEvent.Set();
			}				

			/// <summary>
			/// Also stores the request in currentHTTPRequest, so CancelTransfer can abort it before
			/// a response arrives.
			/// </summary>
			private HttpWebRequest pGetUploader(string ipAddress, string method, int contentLength)
			{
				UniformResourceIdentifier uri = new UniformResourceIdentifier( ipAddress, portIn);
				HttpWebRequest uploader = (HttpWebRequest)WebRequest.Create( new Uri(uri.ToString()));
				currentHTTPRequest = uploader;
				pSetUpUploader(ref uploader, method, contentLength);

				return uploader;
			}

			private HttpWebRequest pGetUploader(string ipAddress, string method, string sourceFileName, string destinationFileName)
			{
				UniformResourceIdentifier uri = new UniformResourceIdentifier( ipAddress, portIn);
				HttpWebRequest uploader = (HttpWebRequest)WebRequest.Create( new Uri(uri.ToString() + destinationFileName));
				currentHTTPRequest = uploader;
				pSetUpUploader(ref uploader, method, (int)new FileInfo( sourceFileName ).Length );

				return uploader;
			}
		
			private void pSetUpUploader(ref HttpWebRequest uploader, string method, int dataLength )
			{
				uploader.Method = method;
				uploader.ContentLength = dataLength;
				uploader.ContentType = contentType;
				uploader.ReadWriteTimeout = readWriteTimeOut;
				uploader.UserAgent = userAgent;
			}

			/// <summary>
			/// Reads once and decodes the whole 200-byte buffer, so unused trailing bytes reach
			/// DeviceResponse.Set as NUL characters. On any error devResp is left unchanged and the
			/// caller's status check sees the earlier value.
			/// </summary>
			private void getDeviceResponse( Socket socket, ref DeviceResponse devResp)
			{
				byte[] bytes = new byte[ respondBufferSize ]; //respondBufferSize IS THE ARGUMENTATIVE CONSTANT
				socket.ReceiveTimeout = receiveTimeOut;
				try
				{
					socket.Receive( bytes );
					string intercomFeedback = encode.GetString( bytes, 0, bytes.Length );

					devResp.Set( intercomFeedback );
				}
				catch(Exception ex)
				{
					Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message + 
						" DeviceTools - respond interpretation is failed!");
				}
			}
		
			/// <summary>
			/// Same steps as getDeviceResponse: one Receive, decode the whole buffer, then Set. A
			/// failed read leaves devResp as it was.
			/// </summary>
			private void pDeviceResponse( Socket socket, ref DeviceResponse devResp )
			{
				byte[] bytes = new byte[ respondBufferSize ]; //respondBufferSize IS THE ARGUMENTATIVE CONSTANT
				socket.ReceiveTimeout = receiveTimeOut;
				try
				{
					socket.Receive( bytes );
					string intercomFeedback = encode.GetString( bytes, 0, bytes.Length );

					devResp.Set( intercomFeedback );
				}
				catch(Exception ex)
				{
					Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message + 
						" DeviceTools - respond interpretation is failed!");
				}
			}
		
			/// <summary>
			/// HttpWebRequest.GetResponse throws WebException for error statuses, so only success
			/// replies reach Set. Up to 100 body bytes are read in one Read and decoded with the
			/// status code.
			/// </summary>
			private void pDeviceResponse( HttpWebRequest hwRequest, ref DeviceResponse devResp )
			{
				try
				{
					HttpWebResponse hwResponse = ( HttpWebResponse ) hwRequest.GetResponse();
					Stream dataStream = hwResponse.GetResponseStream();

					byte[] bytes = new byte[ 100 ];
					dataStream.Read( bytes, 0, bytes.Length);

					string respBody = Encoding.ASCII.GetString( bytes );

					devResp.Set( respBody, hwResponse.StatusCode );
					if ( dataStream != null)
						dataStream.Close();
				}
				catch(Exception ex)
				{
					Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message + 
						" DeviceTools - respond interpretation is failed!");
				}
			}

			/// <summary>
			/// Set once by Network.getTransferProxy when the proxy is created. GetBlock,
			/// EraseBlock, WriteBlock and the web URIs all connect to this port.
			/// </summary>
			public int PortIn
			{
				get { return portIn; }
				set { portIn = value; }
			}
			#endregion
		}
	}
}
