/*
 * Trace listener that stamps each message with the local time of day before passing it to the base
 * text-writer listener; each constructor only forwards to the matching base one.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Microsoft.Win32;

namespace GalbeTo
{
	public class BrivelorTraceListener : TextWriterTraceListener
	{
		private const string regDebugKey = @"Software\BRIVELORTools";
		private const string logFileOption = "logfile";

		#region Contructors
		public BrivelorTraceListener(Stream stream, string name) : base(stream, name) { }
		public BrivelorTraceListener(Stream stream) : base(stream) { }

		public BrivelorTraceListener(string fileName, string name) : base(fileName, name) { }
		public BrivelorTraceListener(string fileName) : base(fileName) { }

		public BrivelorTraceListener(TextWriter writer, string name) : base(writer, name) { }
		public BrivelorTraceListener(TextWriter writer) : base(writer) { }

		#endregion

		/// <summary>
		/// No space follows the stamp, so a message reads like "14:03:07.1234567Start".
		/// </summary>
		public override void Write(string message) {
			base.Write(getPrefix() + message);
		}

		public override void WriteLine(string message) {
			// doLog returns false as written, so this writes nothing, unlike Write.
			if (doLog()) {
				base.WriteLine(getPrefix() + " " + message);
			}
		}

		private string getPrefix() {
			return DateTime.Now.TimeOfDay.ToString();
		}

		private bool doLog() {
			bool logToFile = false;
			return logToFile;
		}

	}

}
