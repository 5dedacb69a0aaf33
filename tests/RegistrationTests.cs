/*
 * Tests user registration end to end against an in-process registration server on 127.0.0.1. Each
 * test gets a fresh server on a random port and an empty user store, and on disposal the current
 * user's stored registration ID is restored. Non-UI tests set or clear the registry ID and then
 * call RegistrationNeeded. Form tests call RegisterUser, which blocks while the registration
 * dialog is open, and a WinForms timer started by Drive fills in and clicks its controls step by
 * step. Further facts check gateway ping parsing, message socket framing and timeouts, and
 * SystemDef equality.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using HLUserRegistration;
using HLUtilities;
using Microsoft.Win32;
using RegistrationServer;
using Xunit;

namespace Tests
{
	// The program reads Brasatec.dat from the working folder; the stand-in keeps users.dat there.
	public class RegistrationTests : IDisposable
	{
		/// <summary>
		/// Registry key under the current user that holds the registration ID the tests set, read
		/// and restore.
		/// </summary>
		const string RegSubKey = "Software\\ELAN Home Systems\\Registration";
		/// <summary>
		/// Captured when the test class is built, before any test writes the key, so Dispose can
		/// put it back; null when the key or value is absent.
		/// </summary>
		readonly object savedId = Registry.CurrentUser.OpenSubKey(RegSubKey)?.GetValue("ID");
		readonly Server server = new Server();
		/// <summary>
		/// Collects what form steps record and the message of any step that fails; tests compare it
		/// with an expected list or require it to be empty.
		/// </summary>
		readonly List<string> log = new List<string>();

		public RegistrationTests()
		{
			// Clears the server's user store so no user registered by an earlier test is known.
			File.Delete("users.dat");
			// Retries random ports between 20000 and 31999 until Start succeeds without a
			// SocketException, then writes that address to the file the program reads to find its
			// server.
			for (var rnd = new Random(); ;)
				try { int port = rnd.Next(20000, 32000); server.Start(port); File.WriteAllText("Brasatec.dat", "127.0.0.1:" + port); break; }
				catch (SocketException) { }
		}

		/// <summary>
		/// Runs after every test and undoes the constructor: stops the server, removes both files
		/// and restores the ID seen before the test.
		/// </summary>
		public void Dispose()
		{
			server.Stop();
			File.Delete("Brasatec.dat");
			File.Delete("users.dat");
			StoreId(savedId);
		}

		static void StoreId(object id)
		{
			// Deletes the whole key, without throwing if it is missing, so a null id leaves no key
			// at all, which is the unregistered state.
			Registry.CurrentUser.DeleteSubKeyTree(RegSubKey, false);
			if (id != null)
				Registry.CurrentUser.CreateSubKey(RegSubKey).SetValue("ID", id);
		}

		/// <summary>
		/// Searches child controls recursively by name; a missing control throws on the index, and
		/// inside a step that failure is caught, logged and aborts the forms.
		/// </summary>
		static T C<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

		/// <summary>
		/// The dialog counts as ready only once the region list has been filled and Cancel is
		/// enabled.
		/// </summary>
		static bool Loaded(Form f) => C<ComboBox>(f, "cmbRegion").Items.Count > 0 && C<Button>(f, "btnCancel").Enabled;

		// Whatever may open a message box is posted, so the timer keeps ticking under the box.
		static void Later(Form f, Action a) => f.BeginInvoke(a);

		static void Click(Form f, string button) => Later(f, C<Button>(f, button).PerformClick);

		// Runs each step from a timer on the dialog's thread until it returns true; a failing
		// or stuck step is logged and every open form aborted, so the test cannot hang.
		Timer Drive(params Func<Form, bool>[] steps)
		{
			// i is the index of the step to run next and ticks counts every tick; 150 ticks at 200
			// ms makes the limit about 30 seconds, after which the TimeoutException names the step
			// that was stuck.
			int i = 0, ticks = 0;
			var t = new Timer { Interval = 200 };
			t.Tick += (s, e) =>
			{
				// No registration form is open before the dialog appears, so steps only wait; the
				// tick count still runs toward the timeout.
				Form f = Application.OpenForms.OfType<FormRegistration>().FirstOrDefault();
				try
				{
					if (++ticks > 150) throw new TimeoutException("step " + i);
					// A step that returns false is simply retried on the next tick, which is how
					// steps wait for lists to load.
					if (f != null && i < steps.Length && steps[i](f)) i++;
				}
				catch (Exception ex)
				{
					t.Stop();
					log.Add(ex.Message);
					// Sets Abort on every open form, newest first, so message boxes and the dialog
					// close and the blocked call under test can return.
					foreach (Form open in Application.OpenForms.Cast<Form>().Reverse().ToArray())
						open.DialogResult = DialogResult.Abort;
				}
			};
			t.Start();
			// The caller disposes the timer with a using block, which stops it once the code under
			// test has returned.
			return t;
		}

		[Fact]
		public void NoStoredIdMeansRegistrationNeeded()
		{
			StoreId(null);
			var registration = new UserRegistration(null, null);
			Assert.False(registration.IsRegistered);
			Assert.True(registration.RegistrationNeeded());
		}

		[Fact]
		public void IdUnknownToServerIsResetAndRegistrationNeeded()
		{
			// ID 999 is not in the emptied user store, so the check is expected to reset the ID to
			// -1 both in the object and in the registry.
			StoreId(999);
			var registration = new UserRegistration(null, null);
			Assert.True(registration.RegistrationNeeded());
			Assert.Equal(-1, registration.ID);
			Assert.Equal(-1, Registry.CurrentUser.OpenSubKey(RegSubKey).GetValue("ID"));
		}

		[Theory]
		[InlineData(true, "Communication to ELAN server failed.")]
		[InlineData(false, "Invalid message: Length in header (5) doesn't match actual length (0)")]
		public void NoServerOrErrorAnswerStopsTheCheckWithItsMessage(bool noServer, string text)
		{
			// A stored ID makes the check contact the server; stopping the server leaves nothing
			// to connect to.
			StoreId(7);
			if (noServer)
				server.Stop();
			else // a stored record the stand-in cannot read makes it answer 18000 with the reason
				File.WriteAllText("users.dat", "AAAAAAUAAAA=");
			var ex = Assert.Throws<Exception>(() => new UserRegistration(null, null).RegistrationNeeded());
			Assert.Equal("Getting registration data failed: " + text, ex.Message);
		}

		[Fact]
		public void FormLoadsListsSwitchesUsaFieldsKeepsInvalidFormAndCancels()
		{
			StoreId(null);
			string Names(Form f, string combo) => string.Join(",", C<ComboBox>(f, combo).Items.Cast<object>());
			// Reports the chosen country and whether the zip, state and postal code fields are
			// enabled.
			string Fields(Form f) => C<ComboBox>(f, "cmbCountry").Text + ": zip " + C<Control>(f, "txtZip").Enabled + ", state " + C<Control>(f, "cmbStateUSA").Enabled + ", postal code " + C<Control>(f, "txtPostalCode").Enabled;
			// Steps: wait for load, log the regions and pick the first one, wait for its
			// countries, switch between USA and Canada and then submit with a one-letter name, log
			// the visibility and error left by the submit and cancel, then answer Yes on the
			// WARNING box.
			using (Drive(Loaded,
				f => { log.Add(Names(f, "cmbRegion")); Later(f, () => C<ComboBox>(f, "cmbRegion").SelectedIndex = 0); return true; },
				f => C<ComboBox>(f, "cmbCountry").Items.Count > 0,
				f => { log.Add(Names(f, "cmbCountry")); C<ComboBox>(f, "cmbCountry").SelectedIndex = 0; log.Add(Fields(f)); C<ComboBox>(f, "cmbCountry").SelectedIndex = 1; log.Add(Fields(f)); C<Control>(f, "txtName").Text = "J"; Click(f, "btnSubmit"); return true; },
				f => { log.Add(f.Visible + " " + ((ErrorProvider)typeof(FormRegistration).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).GetError(C<Control>(f, "txtName"))); Click(f, "btnCancel"); return true; },
				f => { Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(b => b.Text == "WARNING"); if (box != null) box.DialogResult = DialogResult.Yes; return box != null; }))
				Assert.Equal("User registration not completed.", Assert.Throws<Exception>(() => new UserRegistration(null, null).RegisterUser()).Message);
			// Expected: USA enables zip and state and disables postal code, Canada does the
			// reverse, and the rejected submit keeps the form visible with an error on the name
			// field.
			Assert.Equal(new[] { "North America (#1),Europe (#2),Asia Pacific (#3)", "USA,Canada,Mexico", "USA: zip True, state True, postal code False", "Canada: zip False, state False, postal code True", "True Required field. Please enter valid name." }, log);
		}

		[Fact]
		public void FormClosesWhileCountryListIsAwaited()
		{
			StoreId(null);
			// A server that takes the request and never answers: the form must still close at once.
			var silent = new TcpListener(System.Net.IPAddress.Loopback, 0);
			// The listener queues the connection but never accepts it or replies, so the country
			// request waits indefinitely.
			silent.Start();
			var watch = System.Diagnostics.Stopwatch.StartNew();
			// The address file is rewritten only after the dialog has loaded, so the region list
			// still comes from the working server and only the country request goes to the silent
			// one.
			using (Drive(Loaded,
				f => { File.WriteAllText("Brasatec.dat", "127.0.0.1:" + ((System.Net.IPEndPoint)silent.LocalEndpoint).Port); Later(f, () => C<ComboBox>(f, "cmbRegion").SelectedIndex = 0); return true; },
				f => { Later(f, f.Close); return true; },
				f => { Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(b => b.Text == "WARNING"); if (box != null) box.DialogResult = DialogResult.Yes; return box != null; }))
				Assert.Equal("User registration not completed.", Assert.Throws<Exception>(() => new UserRegistration(null, null).RegisterUser()).Message);
			silent.Stop();
			Assert.Empty(log);
			// Closing has to finish well before any network timeout; the elapsed time is printed
			// if it does not.
			Assert.True(watch.Elapsed.TotalSeconds < 15, watch.Elapsed.ToString());
		}

		[Fact]
		public void FilledFormRegistersAndNextStartFindsTheUser()
		{
			StoreId(null);
			var registration = new UserRegistration(null, null);
			// Region index 1 is the second region the server lists, and the fields are filled for
			// its first country.
			using (Drive(Loaded, f => { Later(f, () => C<ComboBox>(f, "cmbRegion").SelectedIndex = 1); return true; }, f =>
			{
				if (C<ComboBox>(f, "cmbCountry").Items.Count == 0)
					return false;
				C<ComboBox>(f, "cmbCountry").SelectedIndex = 0;
				foreach (var (name, text) in new[] { ("txtName", "Jane Tester"), ("txtCompany", "Acme"), ("txtPostalCode", "10115"), ("txtCity", "Berlin"), ("txtAddress1", "Main St 1"), ("txtPhone", "030 1234"), ("txtEMail", "jane@example.com") })
					C<Control>(f, name).Text = text;
				Click(f, "btnSubmit");
				return true;
			}))
				registration.RegisterUser();
			Assert.Empty(log);
			// A successful RegisterUser stores the new positive ID in the object and in the
			// registry, and a fresh instance then finds the user on the server.
			Assert.True(registration.ID > 0);
			Assert.Equal(registration.ID, Registry.CurrentUser.OpenSubKey(RegSubKey).GetValue("ID"));
			Assert.False(new UserRegistration(null, null).RegistrationNeeded());
		}

		[Fact]
		public void GatewayPingDatagramParses()
		{
			var ms = new MemoryStream();
			var w = new BinaryWriter(ms);
			// BinaryWriter writes little-endian: an int, the four address bytes, the port as a
			// short and two more bytes, followed by three NUL-padded ASCII fields of 28, 12 and
			// 128 bytes.
			w.Write(1);
			w.Write(new byte[] { 192, 168, 0, 7 });
			w.Write((short)5000);
			w.Write(new byte[] { 1, 0 });
			foreach (var (text, size) in new[] { ("GW1", 28), ("00AABBCCDDEE", 12), ("Kitchen gateway", 128) })
				w.Write(Encoding.ASCII.GetBytes(text.PadRight(size, '\0')));
			var ping = new HLT_PING51A(ms.ToArray());
			Assert.Equal("192.168.0.7:5000 GW1 00AABBCCDDEE Kitchen gateway", ping.IP + ":" + ping.Port + " " + ping.GatewayName + " " + ping.GatewayMAC + " " + ping.Description);
		}

		// H1 sockets against a loopback peer: an oversized body is dropped whole, Receive returns
		// what is buffered, and a body the peer stops sending ends at the inactivity timeout.
		[Fact]
		public void MessageSocketKeepsInStepAndDoesNotHang()
		{
			// Builds an 8-byte header (zero short, id, declared body length) followed by sent zero
			// bytes; the declared length and the bytes actually sent may differ.
			byte[] Msg(short id, int length, int sent) { var ms = new MemoryStream(); var w = new BinaryWriter(ms); w.Write((short)0); w.Write(id); w.Write(length); w.Write(new byte[sent]); return ms.ToArray(); }
			// Runs the action on a background thread, fails the test if it has not finished within
			// ms, and returns any exception it threw.
			Exception Within(int ms, Action a)
			{
				Exception error = null;
				var t = new System.Threading.Thread(() => { try { a(); } catch (Exception e) { error = e; } }) { IsBackground = true };
				t.Start();
				Assert.True(t.Join(ms), "still waiting");
				return error;
			}
			var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
			listener.Start();
			var conn = new SocketConnection(System.Net.IPAddress.Loopback, ((System.Net.IPEndPoint)listener.LocalEndpoint).Port, Encoding.ASCII, 1024, false);
			try
			{
				Assert.True(conn.Connect(5));
				using (Socket peer = listener.AcceptSocket())
				{
					// A 40000-byte body is expected to be skipped whole: the first wait returns
					// null, and the next message is read cleanly as 8 header bytes plus 3 body
					// bytes, 11 in all, with id 5.
					peer.Send(Msg(1, 40000, 40000));
					peer.Send(Msg(5, 3, 3));
					Assert.Null(conn.WaitReceiveMessageHLM(out _, out short id, 5));
					Assert.Equal(11, conn.WaitReceiveMessageHLM(out _, out id, 5).Length);
					Assert.Equal(5, id);

					peer.Send(Encoding.ASCII.GetBytes("abc"));
					// Polls for up to 500 × 10 ms until the three raw bytes have arrived before
					// reading them.
					for (int i = 0; i < 500 && conn.Available < 3; i++) System.Threading.Thread.Sleep(10);
					string text = null;
					Assert.Null(Within(5000, () => text = conn.ReceiveString()));
					Assert.Equal("abc", text);

					// The header declares 16 body bytes but only 4 follow, so the wait is expected
					// to end with a SocketException within 10 seconds instead of hanging.
					peer.Send(Msg(6, 16, 4));
					Assert.IsType<SocketException>(Within(10000, () => conn.WaitReceiveMessageHLM(out _, out _, 1)));
				}
			}
			finally
			{
				// Runs even when an assertion fails, so the socket and listener are closed.
				conn.Disconnect();
				listener.Stop();
			}
		}

		// Equal systems (same MAC) hash alike, so a hash set keeps one.
		[Fact]
		public void SystemsWithTheSameMacAreOneInAHashSet()
		{
			// Only the MAC matches; name, address and port differ.
			var a = new SystemDef("0011223344AA", "Lab", "", "10.0.0.1", 5000, false, "");
			var b = new SystemDef("0011223344AA", "Lab 2", "", "10.0.0.2", 5001, false, "");
			Assert.Single(new HashSet<SystemDef> { a, b });
		}
	}
}
