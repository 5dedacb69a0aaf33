using System;
using System.Collections;
using System.Reflection;
using GalbeTo;

namespace PelriRen
{
	/// <summary>
	/// This class represents Elan datagram and data inside.
	/// </summary>
	public class ElanDeviceDatagram
	{
		// Data length in datagram
		private const int datagramSize_Standard = 72;
		private const int datagramSize_Extended1 = 88;
		private const int datagramSize_Extended2 = 105;
		private const int datagramSize_Extended3 = 137;
		// Data position in datagram
		private const int buttonStatusPosition = 7;
		private const int deviceNameStartPosition = 8;
		private const int serverNameStartPosition = 40;
		private const int timeLeftPosition = 104;

		// Device name in datagram
		private const string SystemStationNameInDatagram = "Elan LS";
		private const string WirelessVIAPanelNameInDatagram = "VIA2";
		private const string IP8InDatagram = "Elan IP8";
		private const string DT22InDatagram = "Elan DT22";

		private System.Text.ASCIIEncoding encode;

		private int timeLeft;
		private string deviceName;
		private DescriptorID deviceType;
		private int deviceOrder;
		
		private Hashtable deviceTypesByName;


		public int TimeLeft
		{
			set
			{
				this.timeLeft = value;
			}
			get
			{
				return this.timeLeft;
			}
		}
		public bool IsTimeLeftReal
		{
			get
			{
				return isTimeLeftReal;
			}
		}
		public string DeviceName
		{
			get
			{
				return deviceName;
			}
			set
			{
				deviceName = value;
			}
		}
		public DescriptorID DeviceType
		{
			get
			{
				return deviceType;
			}
			set
			{
				deviceType = value;
			}
		} 
		public int DeviceOrder
		{
			get
			{
				return deviceOrder;
			}
			set
			{
				deviceOrder = value;
			}
			
		}
		public byte[] AsByteArray
		{
			get
			{
				return null;
			}
		}
		public bool IsValid
		{
			get
			{
				return this.isValid;
			}
		}
		private bool isValid = false;
		private bool isTimeLeftReal = false;



		/// <summary>
		/// Construct Datagram
		/// </summary>
		public ElanDeviceDatagram()
		{

			encode = new System.Text.ASCIIEncoding();
			deviceTypesByName = new Hashtable();
			// The keys must match the decoded name exactly after trimming. Hashtable.Add throws if
			// two constants share a value.
			deviceTypesByName.Add(SystemStationNameInDatagram, DescriptorID.System_Station);
			deviceTypesByName.Add(WirelessVIAPanelNameInDatagram, DescriptorID.VIA_Panel_Wireless);
			deviceTypesByName.Add(IP8InDatagram, DescriptorID.IP8);
			deviceTypesByName.Add(DT22InDatagram, DescriptorID.DT22);
		}

		/// <summary>
		/// Extract the substring from the recived data
		/// </summary>
		/// <param name="startIndex">Start index</param>
		/// <param name="recData">Recived data</param>
		private string GetSubString(int startIndex, byte[] recData)
		{
			string answer = "";
			// Extract and trim the result
			answer = encode.GetString(recData, startIndex, recData.GetUpperBound(0) - startIndex);
			// The text ends at the first 0 or 1 byte, and trailing spaces are removed. A field
			// made only of padding gives an empty string.
			return answer.Split(new Char[] { (char)0, (char)1 })[0].TrimEnd(' ');
			
		}

		/// <summary>
		/// Get the informations about button type, device name, server name
		/// </summary>
		/// <param name="recData"></param>
		/// <returns>
		/// Array of string included button information, device name and server name 
		/// </returns>
		public string[] GetStringData(byte[] recData)
		{
			string[] stringData = new string[3];
			if (GetSubString(buttonStatusPosition, recData).Length > 0)
			{
				// Only the first character of the text at position 7 is returned.
				stringData[0] = GetSubString(buttonStatusPosition, recData).Substring(0, 1);
			}
			else
			{
				stringData[0] = "";
			}
			stringData[1] = GetSubString(deviceNameStartPosition, recData);
			stringData[2] = GetSubString(serverNameStartPosition, recData);

			return stringData;
		}

		/// <summary>
		/// Set the informations about button type, device name, server name
		/// </summary>
		/// <param name="recData">Recived data</param>
		public void SetData(byte[] recData, int dataLength)
		{

	//Check if the length of received data meets any of the datagram sizes
	switch (dataLength) 
	{

	case datagramSize_Standard:
	case datagramSize_Extended1:
	case datagramSize_Extended2:
	case datagramSize_Extended3:
			isValid = true;
			break;
		default:
			isValid = false;
			// On a rejected length the earlier name, type, order and time left stay unchanged.
			// Callers must check IsValid before using them.
			return;
	}
			
			

			// Set server name
			this.DeviceName = GetSubString(serverNameStartPosition, recData);

			// Set device type
			object objDeviceType = deviceTypesByName[GetSubString(deviceNameStartPosition, recData)];
			if (objDeviceType != null)
			{
				DeviceType = ((DescriptorID)objDeviceType);
			}
			else
			{
				// A name not found in the table makes the device DECA, so every valid packet gets
				// a device type.
				DeviceType = DescriptorID.DECA;
			}

			// Set Order
			if (GetSubString(buttonStatusPosition, recData).Length > 0)
			{
				try
				{
					// The order is the raw byte value at position 7, not its character. It is read
					// only when the text from position 7 is non-empty, so a 0 or 1 byte there
					// leaves the order at 0.
					DeviceOrder = recData[buttonStatusPosition];
				}
				catch (Exception ex)
				{
					Logger.Log(MethodBase.GetCurrentMethod().ToString() + ex.Message);
					DeviceOrder = 0;
				}
			}
			else
			{
				DeviceOrder = 0;
			}
			
			if (dataLength == datagramSize_Extended2)
			{
				// Only a 105-byte packet carries a time-left byte; index 104 is its last byte.
				// Every other accepted length reports 0 with IsTimeLeftReal false.
				TimeLeft = recData[timeLeftPosition];
				this.isTimeLeftReal = true;
			}
			else				
			{
				TimeLeft = 0;
				this.isTimeLeftReal = false;

			}

		}
	}
}
