// Stand-in for the maker's registration server (its sign-up service), which can't be had here.
// Listens on 127.0.0.1, port from the Brasatec.dat in the working folder, one request per
// connection; unpacks requests and packs answers with the project's own message classes.
// Regions and countries come from RegistrationData.txt beside it; registered users are kept
// in users.dat in the working folder (one packed GetUserRegistration answer per line).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using HLUserRegistration;
using HLUtilities;

namespace RegistrationServer
{
	public class Server
	{
		static readonly string sData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegistrationData.txt");
		readonly string sUsers = Path.GetFullPath("users.dat");
		TcpListener listener;

		static void Main()
		{
			int iPort = int.Parse(File.ReadAllText("Brasatec.dat").Split(':')[1]);
			new Server().Start(iPort);
			Console.WriteLine("Registration stand-in on 127.0.0.1:" + iPort);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start(int iPort)
		{
			listener = new TcpListener(IPAddress.Loopback, iPort);
			listener.Start();
			new Thread(() => { try { while (true) { Socket s = listener.AcceptSocket(); ThreadPool.QueueUserWorkItem(_ => Serve(s)); } } catch (Exception) { } }) { IsBackground = true }.Start();
		}

		public void Stop() { listener.Stop(); }

		void Serve(Socket s)
		{
			SocketConnection conn = new SocketConnection(s, Encoding.UTF8, 1024, true);
			try
			{
				byte[] q = conn.WaitReceiveMessageHLM(out short shSender, out short shID, 15);
				if (q != null)
				{
					Console.WriteLine("Request " + (HLM_Message)shID);
					conn.Send(Answer((HLM_Message)shID, q));
				}
				conn.Disconnect();
			}
			catch (Exception ex) { Console.WriteLine(ex.Message); }
		}

		byte[] Answer(HLM_Message id, byte[] q)
		{
			try
			{
				string[][] data = File.ReadAllLines(sData).Where(l => !l.StartsWith("#")).Select(l => l.Split(new[] { ' ' }, l.StartsWith("C") ? 4 : 3)).ToArray();
				string[] users = File.Exists(sUsers) ? File.ReadAllLines(sUsers) : new string[0];
				switch (id)
				{
				case HLM_Message.HLM_SERVICE_KEYMANAGER_GETREGIONLIST_Q:
					new Message_GetRegionList_Q(q);
					return new Message_GetRegionList_A(0, 4, data.Where(f => f[0] == "R").Select(f => new RegionDef(int.Parse(f[1]), f[2])).ToArray()).PackMessage();
				case HLM_Message.HLM_SERVICE_KEYMANAGER_GETCOUNTRYLIST_Q:
					new Message_GetCountryList_Q(q);
					// The region ID follows the 8-byte header and the schema.
					string sRegion = BitConverter.ToInt32(q, 12).ToString();
					return new Message_GetCountryList_A(0, 4, data.Where(f => f[0] == "C" && f[2] == sRegion).Select(f => new CountryDef(int.Parse(f[1]), int.Parse(f[2]), f[3])).ToArray()).PackMessage();
				case HLM_Message.HLM_SERVICE_KEYMANAGER_REGISTERUSER_Q:
					UserDef user = (UserDef)typeof(Message_RegisterUser_Q).GetField("user", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new Message_RegisterUser_Q(q));
					user.ID = users.Length + 1;
					user.RegistrationDate = DateTime.Now;
					File.AppendAllText(sUsers, Convert.ToBase64String(new Message_GetUserRegistration_A(0, user).PackMessage()) + "\n");
					return new Message_RegisterUser_A(0, user.ID).PackMessage();
				case HLM_Message.HLM_SERVICE_KEYMANAGER_GETUSERREGISTRATION_Q:
					// ToString ends with "(PC name\login".
					Match m = Regex.Match(new Message_GetUserRegistration_Q(q).ToString(), @"\((.*)\\(.*)$");
					UserDef found = users.Select(u => new Message_GetUserRegistration_A(Convert.FromBase64String(u)).User).LastOrDefault(u => u.NamePC == m.Groups[1].Value && u.Login == m.Groups[2].Value);
					return new Message_GetUserRegistration_A(0, found ?? new UserDef()).PackMessage();
				}
				return new Message_BrasatecError(0, "Request not served: " + id).PackMessage();
			}
			catch (Exception ex)
			{
				return new Message_BrasatecError(0, ex.Message).PackMessage();
			}
		}
	}
}
