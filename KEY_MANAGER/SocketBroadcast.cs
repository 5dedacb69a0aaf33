using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace KEY_MANAGER
{
    //---------------------------------------------------------------------------------------------------
    // SocketBroadcast
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Wrapper for socket to communicate with a server using broadcast
    /// </summary>
    public class SocketBroadcast
    {
        /// <summary>
        /// Sending, receiving and reading Available all share this lock, so a receive on another
        /// thread never overlaps a send.
        /// </summary>
        private object lockSocket = new object();
        private Socket socket;              // the socket
        private short shBroadcastPort;      // port of the remote endpoint we are communicating with
        /// <summary>
        /// This stays null when the constructor gets a size of zero or less, and CheckReceive would
        /// then fail on it.
        /// </summary>
        private byte[] receiveBuffer;       // buffer used for receiving data

        //--------------------------------------------------
        public int Available
        {
            get
            {
                int iAvail = 0;

                lock (lockSocket)
                {
                    iAvail = socket.Available;
                }

                return iAvail;
            }
        }

        //--------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="shBroadcastPort">Port to send broadcast to</param>
        public SocketBroadcast(short shBroadcastPort, int receiveBufferSize)
        {
            this.shBroadcastPort = shBroadcastPort;

            // create a UDP socket
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // Without this option, sending to the broadcast address is refused by the socket.
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);

            // bind socket to any endpoint
            socket.Bind(new IPEndPoint(IPAddress.Any, 0));

            // initialize a buffer for receiving data (used in other thread)
            if (receiveBufferSize > 0)
            {
                receiveBuffer = new byte[receiveBufferSize];
            }
        }

        //--------------------------------------------------
        /// <summary>
        /// Send data to the network
        /// </summary>
        /// <param name="ByteToSend">Data to be sent</param>
        /// <returns>Number of bytes sent. Negative value is returned if operation fails.</returns>
        public int Send(byte[] ByteToSend)
        {
            int iSent;
            try
            {
                lock (lockSocket)
                {
                    // Every send goes to the limited broadcast address on the given port, so all
                    // hosts on the local segment receive it.
                    iSent = socket.SendTo(ByteToSend, new IPEndPoint(IPAddress.Broadcast, shBroadcastPort));
                }
            }
            catch (SocketException socketExceptionObject)
            {
                throw new Exception(string.Format("(Send) Socket error ({0}): {1}", socketExceptionObject.ErrorCode, socketExceptionObject.Message));
            }

            return iSent;
        }

        //--------------------------------------------------
        /// <summary>
        /// Check if there is any data to receive from the network.
        /// Can be used from other thread, as it still uses the lock.
        /// </summary>
        /// <returns></returns>
        public byte[] CheckReceive()
        {
            byte[] data = null;

            // Checking Available first keeps ReceiveFrom from blocking when nothing has arrived.
            if(Available > 0)
            {
                int iRecv;
                EndPoint epRemote;

                lock (lockSocket)
                {
                    // prepare end point for receiving  
                    epRemote = new IPEndPoint(IPAddress.Any, 0);

                    // receive the data
                    try
                    {
                        // A datagram larger than the buffer raises an exception here, and that
                        // case is treated as receiving nothing.
                        iRecv = socket.ReceiveFrom(receiveBuffer, receiveBuffer.Length, 
                                SocketFlags.None, ref epRemote);
                    }
                    catch
                    {
                        iRecv = 0;
                    }

                    // create data to return
                    if (iRecv > 0)
                    {
                        // The shared buffer is reused on the next call, so the bytes are copied,
                        // still under the lock, into a fresh array of exactly the received length.
                        data = new byte[iRecv];
                        for (int i = 0; i < iRecv; i++)
                        {
                            data[i] = receiveBuffer[i];
                        }
                    }
                }
            }

            // This is null when nothing was waiting or the receive failed.
            return data;
        }
    }
}
