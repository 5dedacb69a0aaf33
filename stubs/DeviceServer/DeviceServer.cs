// Stand-in for an Ethernet device that PelriRen's Network transfers to: it listens on 127.0.0.1
// (a free port unless one is given) and answers what Network sends on the device's transfer port:
// POST "command=..." and an HTTP PUT of a file (from HttpWebRequest), "GET $GetArray.dat" (read a
// segment), the erase "POST $LoadArray.dat", "PUT $LoadArray.dat" (write a segment) and
// "PUT <command>" (raw socket requests). Every answer is computed from the request: segments and
// files are kept in memory, and writes are answered with "crc=" and the CRC (GalbeTo's
// SystemTools.GetCRC, as Network computes it) of what was received.
// Run alone: mono DeviceServer.exe [port]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GalbeTo;

namespace Stubs
{
	public class DeviceServer : IDisposable
	{
		/// <summary>Flash blocks of 64K the device has; erasing another one is refused.</summary>
		public const int Blocks = 16;
		private readonly TcpListener listener;
		private readonly Dictionary<int, byte[]> segments = new Dictionary<int, byte[]>();
		public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();

		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

		public DeviceServer(int port = 0)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(accept) { IsBackground = true }.Start();
		}

		public static void Main(string[] args)
		{
			DeviceServer device = new DeviceServer(args.Length > 0 ? int.Parse(args[0]) : 0);
			Console.WriteLine("Device stand-in on 127.0.0.1:" + device.Port);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Dispose()
		{
			listener.Stop();
		}

		private void accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					new Thread(() => serve(client)) { IsBackground = true }.Start();
				}
			}
			catch (Exception)
			{
				// listener stopped
			}
		}

		private void serve(TcpClient client)
		{
			using (client)
			{
				Stream output = client.GetStream(), input = new BufferedStream(output);
				try
				{
					try
					{
						answer(input, output);
					}
					catch (Exception ex)
					{
						reply(output, "400 Bad Request", ex.Message);
					}
					client.Client.Shutdown(SocketShutdown.Send);
				}
				catch (Exception)
				{
					// the caller went away
				}
			}
		}

		private void answer(Stream input, Stream output)
		{
			string[] request = readLine(input).Split(' ');
			Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			for (string line = readLine(input); line.Length > 0; line = readLine(input))
			{
				int colon = line.IndexOf(':');
				headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
			}
			string method = request[0], target = request[1];
			int length = int.Parse(headers["Content-Length"]);

			if (target.StartsWith("/"))
			{
				// HttpWebRequest: POST "command=..." or PUT of a file
				if (headers.ContainsKey("Expect"))
					write(output, "HTTP/1.1 100 Continue\r\n\r\n");
				byte[] body = read(input, length);
				if (method == "PUT")
					Files[target.Substring(1)] = body;
				else if (!Encoding.ASCII.GetString(body).StartsWith("command="))
					throw new InvalidDataException("no command");
				reply(output, "200 OK", crc(body, body.Length));
			}
			else if (method == "GET" && target == "$GetArray.dat")
			{
				int segment = load(input);
				int size = hex(input, "S: ");
				byte[] data = new byte[size];
				byte[] kept;
				if (segments.TryGetValue(segment, out kept))
					Array.Copy(kept, data, Math.Min(size, kept.Length));
				else
					for (int i = 0; i < size; i++)
						data[i] = 0xFF; // erased flash
				write(output, "HTTP/1.1 200 OK\r\nD:");
				output.Write(data, 0, size);
			}
			else if (method == "POST" && target == "$LoadArray.dat")
			{
				// flashblock=N&command=FLASH%5FERASE&server=NAME
				string erase = readLine(input);
				int block = int.Parse(erase.Substring(erase.IndexOf('=') + 1, erase.IndexOf('&') - erase.IndexOf('=') - 1));
				if (block < 0 || block >= Blocks || !erase.Contains("command=FLASH%5FERASE"))
					throw new InvalidDataException("no block " + block);
				segments.Remove(block);
				reply(output, "200 OK", "");
			}
			else if (method == "PUT" && target == "$LoadArray.dat")
			{
				int segment = load(input);
				int size = hex(input, "S: ");
				if (input.ReadByte() != ':')
					throw new InvalidDataException("no data");
				byte[] data = read(input, size);
				segments[segment] = data;
				// the last two bytes carry the sender's CRC of the rest
				reply(output, "200 OK", crc(data, size - 2));
			}
			else if (method == "PUT")
			{
				byte[] content = read(input, length);
				Files[target] = content;
				reply(output, "200 OK", crc(content, content.Length));
			}
			else
				throw new InvalidDataException(method + " " + target);
		}

		private static string crc(byte[] data, int count)
		{
			return "crc=" + SystemTools.GetCRC(data, 0, count).ToString("x4") + "\r\n";
		}

		private static void reply(Stream stream, string status, string body)
		{
			write(stream, "HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
		}

		private static void write(Stream stream, string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>"L: " gives the load address in hex; its top nibbles are the segment.</summary>
		private static int load(Stream stream)
		{
			return hex(stream, "L: ") >> 16;
		}

		private static int hex(Stream stream, string prefix)
		{
			string line = readLine(stream);
			if (!line.StartsWith(prefix))
				throw new InvalidDataException("expected " + prefix);
			return int.Parse(line.Substring(prefix.Length), NumberStyles.HexNumber);
		}

		private static string readLine(Stream stream)
		{
			StringBuilder line = new StringBuilder();
			int b;
			while ((b = stream.ReadByte()) >= 0 && b != '\n')
				if (b != '\r')
					line.Append((char)b);
			return line.ToString();
		}

		private static byte[] read(Stream stream, int count)
		{
			byte[] data = new byte[count];
			for (int at = 0, n; at < count; at += n)
				if ((n = stream.Read(data, at, count - at)) == 0)
					throw new EndOfStreamException();
			return data;
		}
	}
}
