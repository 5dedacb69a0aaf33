using System;
using System.Net;
using System.Net.Sockets;

namespace HLUtilities
{
  /// <summary>
  /// Provides methods to send and receive data via UDP broadcast
  /// </summary>
  public class SocketBroadcast
  {
    #region Member Variables

    /// <summary>
    /// Bound to any local port, it sends to the limited broadcast address and receives the replies
    /// on the same socket.
    /// </summary>
    private Socket socket;

    private short shBroadcastPort;
    private byte[] receiveBuffer;

    #endregion

    #region Public properties

    /// <summary>
    /// Send, Available and ReceiveFrom share this lock so that callers on different threads never
    /// use the socket at the same time.
    /// </summary>
    private object lockSocket = new object();

    public int Available
    {
      get
      {
        lock (lockSocket)
        {
          return socket.Available;
        }
      }
    }

    #endregion

    public SocketBroadcast(short shBroadcastPort, int receiveBufferSize)
    {
      this.shBroadcastPort = shBroadcastPort;

      socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
      socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);
      // Port 0 lets the OS pick a free local port; gateways answer back to that port.
      socket.Bind(new IPEndPoint(IPAddress.Any, 0));

      // With a size of zero or less no buffer is made, and CheckReceive would then fail once data
      // arrives.
      if (receiveBufferSize > 0)
      {
        receiveBuffer = new byte[receiveBufferSize];
      }
    }

    /// <summary>
    /// Broadcasts the specified bytes to the destination port
    /// </summary>
    /// <param name="ByteToSend"></param>
    /// <returns></returns>
    public int Send(byte[] ByteToSend)
    {
      int iBytesSent;
      try
      {
        lock (lockSocket)
        {
          iBytesSent = socket.SendTo(ByteToSend, new IPEndPoint(IPAddress.Broadcast, shBroadcastPort));
        }
      }
      catch(SocketException se)
      {
        throw new Exception(string.Format("(Send) Socket error ({0}): {1}", se.ErrorCode.ToString(), se.Message));
      }
      
      return iBytesSent;
    }

    /// <summary>
    /// Checks for and retrieves a UDP broadcast
    /// </summary>
    /// <returns>bytes recieved</returns>
    public byte[] CheckReceive()
    {
      byte[] bytes = null;

      // Polling Available keeps CheckReceive non-blocking; it returns null when nothing is queued.
      if (Available>0)
      {
        int iWasRead;

        lock (lockSocket)
        {
          EndPoint remoteEndPoint = new IPEndPoint(IPAddress.Any, 0);

          try
          {
            // A datagram longer than the buffer raises an error, and that counts here as nothing
            // read.
            iWasRead = socket.ReceiveFrom(receiveBuffer, receiveBuffer.Length, SocketFlags.None, ref remoteEndPoint);
          }
          catch
          {
            iWasRead = 0;
          }

          if (iWasRead>0)
          {
            // Copies out just the received bytes, still under the lock, because the shared
            // buffer is reused by the next call.
            bytes = new byte[iWasRead];
            for (int iByte=0;iByte<iWasRead;iByte++)
            {
              bytes[iByte] = receiveBuffer[iByte];
            }
          }
        }
      }

      return bytes;
    }
  }
}
