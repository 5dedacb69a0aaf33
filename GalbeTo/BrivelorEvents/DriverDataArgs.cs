/*
 * Holds event arguments as plain settable properties that a sender fills and handlers read. The
 * object fields start null, Display starts true and TWDriverName starts empty. CommPortSettings
 * and SSData are created on first read, so callers can add to them without a null check. Setting
 * either one to null makes the next read create a fresh empty collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GalbeTo.BrivelorEvents
{
	public class DriverDataArgs : EventArgs
	{
		private IBrivelorObject ieDevice = null;
		private IBrivelorObject ieSingleDevice = null;
		private IBrivelorObject ieAutomaion = null;
		private IBrivelorObject driverData = null;
		private ArrayList portSettings = null;
		private Type type = null;
		/// <summary>
		/// Starts true, so handlers see Display set unless the sender clears it.
		/// </summary>
		private bool display = true;
		private IBrivelorObject commPortDriverData = null;
		private List<byte> ssData = null;
		private string twDriverName = "";
		private object tag = null;
		private object tag2 = null;

		private object commWizard = null;
		/// <summary>
		/// As a byte this defaults to 0 and can only hold port numbers 0 to 255.
		/// </summary>
		private byte commPortNumber;
		private OneWayTwoWayDriver oneWayTwoWayDriver;

		public DriverDataArgs()
		{
		}

		public OneWayTwoWayDriver OneWayTwoWayDriver
		{
			get { return oneWayTwoWayDriver; }
			set { oneWayTwoWayDriver = value; }
		}

		public IBrivelorObject Device
		{
			get { return ieDevice; }
			set { ieDevice = value; }
		}

		public IBrivelorObject SingleDevice
		{
			get { return ieSingleDevice; }
			set { ieSingleDevice = value; }
		}

		public IBrivelorObject Automation
		{
			get { return ieAutomaion; }
			set { ieAutomaion = value; }
		}

		public IBrivelorObject DriverData
		{
			get { return driverData; }
			set { driverData = value; }
		}

		public ArrayList CommPortSettings
		{
			get
			{
				// The first read stores a new empty ArrayList and later reads return that same
				// instance, so items added through the getter stay on these arguments.
				if (portSettings == null)
				{
					portSettings = new ArrayList();
				}
				return portSettings;
			}
			set { portSettings = value; }
		}

		public Type Type
		{
			get { return type; }
			set { type = value; }
		}

		public bool Display
		{
			get { return display; }
			set { display = value; }
		}

		public IBrivelorObject CommPortDriverData
		{
			get { return commPortDriverData; }
			set { commPortDriverData = value; }
		}

		public List<byte> SSData
		{
			get
			{
				// Uses the same lazy creation as CommPortSettings, so a read never returns null.
				if (ssData == null)
				{
					ssData = new List<byte>();
				}
				return ssData;
			}
			set { ssData = value; }
		}

		public string TWDriverName
		{
			get { return twDriverName; }
			set { twDriverName = value; }
		}

		/// <summary>
		/// Arbitrary object to be associate with this instance (usually not serialized) and the device instance
		/// </summary>
		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		/// <summary>
		/// Arbitrary object to be associate with this instance (usually not serialized) and the device instance
		/// </summary>
		public object Tag2
		{
			get { return tag2; }
			set { tag2 = value; }
		}

		public byte CommPortNumber
		{
			get { return commPortNumber; }
			set { commPortNumber = value; }
		}

		/// <summary>
		/// Object to be associated with this instance (usually not serialized) and the Device instance
		/// </summary>
		public object CommWizard
		{
			get { return commWizard; }
			set { commWizard = value; }
		}
	}
}
