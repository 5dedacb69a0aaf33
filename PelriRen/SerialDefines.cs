/*
 * Collects the unsuffixed VN_ protocol numbers, which the mapping uses for VNet1: device ids,
 * message-type overlays, control and reply tokens, command and response codes with their upper
 * bounds, and buffer and size limits. It also maps a device id plus a VNet version to a GalbeTo
 * DescriptorID. The same numeric id names different devices in each version, so
 * ConvertSerialTypeToGalbeToDescriptor first chooses by version and then reads the id from
 * SerialDefines0, this class or SerialDefines2. Values used as case labels are const. Many others
 * are static readonly, which C# initializes in declaration order, so any field derived from
 * another readonly field must stay below it.
 */
using System;
using GalbeTo;

namespace PelriRen
{
	public class SerialDefines
	{
		/// <summary>
		/// The values are not in size order: ExtraLong is 4 while Long is 35. VeryLongResponse
		/// shares 35 with Long, so Enum.ToString or Enum.GetName on 35 cannot tell the two names
		/// apart.
		/// </summary>
		public enum ExpectedDelayInRespond
		{
			Standard = 1,
			Long = 35,
			Short = 3,
			ExtraLong = 4,
			VeryLongResponse = Long
		}

		/// <summary>
		/// ConvertSerialTypeToGalbeToDescriptor casts these to int and compares them with its int
		/// vNetVersion argument.
		/// </summary>
		public enum VNetVersion
		{
			VNet0 = 0,
			VNet1 = 1,
			VNet2 = 2
		}

		#region Attribute
		// Version data
		public const int VN1_DEVICE_UPPER_LIMIT = 30;

		// Cancel
		public static byte VN_CANCEL_REQUEST = 0xFE;

		// Limits
		public const byte VN_DEVICE_VIA = 0x00;
		/// <summary>
		/// These device ids, together with VN_DEVICE_VIA above, must stay const because they are
		/// case labels in ConvertSerialTypeToGalbeToDescriptor, and a static readonly field cannot
		/// be a case label. Only VIA, LEARNER, SC4 and ZPAD have cases there; every other id here,
		/// VN_DEVICE_NONE included, gives NO_DEVICE_FOUND.
		/// </summary>
		public const byte VN_DEVICE_LEARNER = 0x01;
		public const byte VN_DEVICE_SC4       = 0x02;
		public const byte VN_DEVICE_SS1       = 0x03;
		public const byte VN_DEVICE_ZPAD      = 0x04;
		public const byte VN_DEVICE_V883      = 0x05;
		public const byte VN_DEVICE_S8V       = 0x06;
		public const byte VN_DEVICE_OLE2      = 0x07;
		public const byte VN_DEVICE_COM2      = 0x08;
		public const byte VN_DEVICE_OLE2XL    = 0x09;
		public const byte VN_DEVICE_NONE      = 0xFF;

		public const byte FLASH_DEVICE0       = 0x00;
		public const byte FLASH_DEVICE1       = 0x01;


		public const byte VN_FLASH_BASE_SEGMENT0 = 0x40;
		public const byte VN_FLASH_BASE_SEGMENT1 = 0x80;
		public const byte VN_FLASH_EXE_PAGE = 0x1F;
		/// <summary>
		/// ORs the segment-0 base with the page number: 0x40 | 0x1F = 0x5F.
		/// </summary>
		public const byte VN_FLASH_EXE_SEGMENT = (VN_FLASH_BASE_SEGMENT0 | VN_FLASH_EXE_PAGE);

		// Message Type
		public readonly static byte VN_ADDRESS_PASS = 0;
		/// <summary>
		/// VN_ADDRESS_DRCT equals VN_ADDRESS_MAX (31), and VN_ADDRESS_MASK 31 keeps five bits, so
		/// addresses run 0–31.
		/// </summary>
		public readonly static byte VN_ADDRESS_DRCT = 31;
		public readonly static byte VN_ADDRESS_MAX = 31;
		public readonly static byte VN_ADDRESS_MASK = 31;

		/// <summary>
		/// Overlays step by 0x0100, so the type number 0–3 (VN_TYPE_DATA to VN_TYPE_BCST) sits in
		/// bits 8–9. VN_MESSAGE_MASK 0x03FF keeps exactly those two bits plus the low byte.
		/// </summary>
		public readonly static UInt16 VN_OVERLAY_DATA = 0x0000;
		public readonly static UInt16 VN_OVERLAY_CTKN = 0x0100;
		public readonly static UInt16 VN_OVERLAY_RTKN = 0x0200;
		public readonly static UInt16 VN_OVERLAY_BCST = 0x0300;

		/// <summary>
		/// Multiplying the address by 8 shifts it left three bits, leaving free the low three bits
		/// that VN_CTKN_MASK and VN_RTKN_MASK cover. For example, DRCT gives 0x0100 + 31 × 8 =
		/// 0x01F8, and PASS gives 0x0100 + 0 = 0x0100. These are static readonly, so they must stay
		/// below VN_ADDRESS_* and VN_OVERLAY_CTKN/RTKN, or static initialization would read those
		/// fields as zero.
		/// </summary>
		public readonly static UInt16 VN_OVERLAY_PASS_CTKN = (UInt16)(VN_OVERLAY_CTKN + VN_ADDRESS_PASS * 8);
		public readonly static UInt16 VN_OVERLAY_PASS_RTKN = (UInt16)(VN_OVERLAY_RTKN + VN_ADDRESS_PASS * 8);
		public readonly static UInt16 VN_OVERLAY_DRCT_CTKN = (UInt16)(VN_OVERLAY_CTKN + VN_ADDRESS_DRCT * 8);
		public readonly static UInt16 VN_OVERLAY_DRCT_RTKN = (UInt16)(VN_OVERLAY_RTKN + VN_ADDRESS_DRCT * 8);

		// Data Overlay
		public const byte VN_TYPE_DATA = 0x00;
		public const byte VN_TYPE_CTKN = 0x01;
		public const byte VN_TYPE_RTKN = 0x02;
		public const byte VN_TYPE_BCST = 0x03;
		public const byte VN_TYPE_NONE = 0xFF;
		/// <summary>
		/// Alias of VN_TYPE_BCST, so both are 3.
		/// </summary>
		public const byte VN_TYPE_OVL = VN_TYPE_BCST;

		// VNet1 reply tokens and word layout
		public const byte VN_RTKN = VN_RTKN_ACK;
		public const byte VN_NACK = VN_RTKN_NACK;
		public const byte VN_RTKN1 = VN_RTKN_ACK2;
		public const byte VN_CCMD8 = VN_RTKN_EXTEND1;
		public const byte VN_CCMD16 = VN_RTKN_EXTEND2;
		public const byte VN_CCMD32 = VN_RTKN_EXTEND3;
		public const byte VN_CCMDM = VN_RTKN_EXTENDM;
		public const UInt16 VN_PHASE_MASK = 0x0001;
		public const UInt16 VN_PHASE_SET = 0x0100;
		public const UInt16 VN_PHASE_DET = 0x8000;
		/// <summary>
		/// Split a 16-bit word into its bytes: 0x01F8 &amp; 0xFF00 = 0x0100 and 0x01F8 &amp; 0x00FF
		/// = 0xF8.
		/// </summary>
		public const UInt16 VN_BYTE_HI_MASK = 0xFF00;
		public const UInt16 VN_BYTE_LO_MASK = 0x00FF;
		/// <summary>
		/// VN_ACCUM_MASK equals (1 &lt;&lt; VN_ACCUM_BITS) − 1 = 0x0F, so change the two together.
		/// </summary>
		public const UInt16 VN_ACCUM_MASK = 0x000F;
		public const int VN_ACCUM_BITS = 4;
		public const UInt16 VN_MESSAGE_MASK = 0x03FF;

        /// <summary>
        /// Control token codes run 0–7, matching VN_CTKN_MAX and the three-bit VN_CTKN_MASK. Some
        /// are const and some static readonly, and only the const ones can serve as case labels or
        /// as targets of const aliases.
        /// </summary>
        public readonly static byte VN_CTKN_SERVICE = 0x01;
		public readonly static byte VN_CTKN_RESERVED1 = 0x02;
		public readonly static byte VN_CTKN_RESERVED2 = 0x03;
        public const byte VN_CTKN_READY = 0x00;
		public const byte VN_CTKN_EXTEND1 = 0x04;
		public const byte VN_CTKN_EXTEND2 = 0x05;
		public const byte VN_CTKN_EXTEND3 = 0x06;
		public const byte VN_CTKN_EXTENDM = 0x07;
		public readonly static byte VN_CTKN_MAX = 0x07;
		public readonly static byte VN_CTKN_MASK = 0x07;

		/// <summary>
		/// Reply tokens also run 0–7 within the three-bit VN_RTKN_MASK; the VN_RTKN, VN_NACK and
		/// VN_CCMD* aliases above point here.
		/// </summary>
		public const byte VN_RTKN_ACK = 0x00;
		public const byte VN_RTKN_NACK = 0x01;
		public const byte VN_RTKN_ACK2 = 0x02;
		public const byte VN_RTKN_RESERVED2 = 0x03;
		public const byte VN_RTKN_EXTEND1 = 0x04;
		public const byte VN_RTKN_EXTEND2 = 0x05;
		public const byte VN_RTKN_EXTEND3 = 0x06;
		public const byte VN_RTKN_EXTENDM = 0x07;
		public const byte VN_RTKN_MAX = 0x07;
		public const byte VN_RTKN_MASK = 0x07;

        /// <summary>
        /// 0x80 lies outside VN_RTKN_MASK (0x07), so masking a reply byte with 0x07 drops this bit.
        /// </summary>
        public const byte VN_RTKN_UNAUTHORIZED_ACCESS_EXCEPTION = 0x80;


		// NORMAL MODE
		public readonly static byte VN_CMD1_DEVICE_REPORT = 0x00;
		public readonly static byte VN_CMD1_EXECUTION_REPORT = 0x01;
		public readonly static byte VN_CMD1_ROM_VERSION_REPORT = 0x02;
		public readonly static byte VN_CMD1_FLASH_EXE_STAT_REPORT = 0x03;
		public readonly static byte VN_CMD1_FLASH_VERSION_REPORT = 0x04;
		public readonly static byte VN_CMD1_ROM_EXECUTE = 0x05;
		public readonly static byte VN_CMD1_FLASH_EXECUTE = 0x06;
		public readonly static byte VN_CMD1_IR_BUFFER_CAPTURE = 0x07;
		public readonly static byte VN_CMD1_IR_BUFFER_UPLOAD = 0x08;
		public readonly static byte VN_CMD1_IR_BUFFER_TRANSMIT = 0x09;
		public readonly static byte VN_CMD1_FULL_TEST_FLASH = 0x0A;
		public readonly static byte VN_CMD1_LRN_DEVICE_REPORT = 0x0B;
		public readonly static byte VN_CMD1_LRN_DOWNLOAD_ZPAD = 0x0C;
		public readonly static byte VN_CMD1_LRN_UPLOAD_ZPAD = 0x0D;
		public readonly static byte VN_CMD1_LRN_DOWNLOAD_VIA = 0x0E;
		public readonly static byte VN_CMD1_LRN_UPLOAD_VIA = 0x0F;
		public readonly static byte VN_CMD1_CFG_CRC_REPORT = 0x10;
		public readonly static byte VN_CMD1_FLASH_ALTER_UNLOCK = 0x11;

		// DIRECT MODE	
		public readonly static byte VN_CMD2_MEMORY_PAGE_UPLOAD = 0x00;
		public readonly static byte VN_CMD2_FLASH_INITIALIZE = 0x01;
		public readonly static byte VN_CMD2_FLASH_PAGE_VERIFY = 0x02;
		public readonly static byte VN_CMD2_FLASH_PAGE_ERASE = 0x03;
		public readonly static byte VN_CMD2_FLASH_PAGE_CRC_REQUEST = 0x04;

		public readonly static byte VN_CMD3_SC4_COMMAND_EXECUTE	= 0x00;

		public readonly static byte VN_CMDM_IR_BUFFER_DOWNLOAD = 0x00;
		public readonly static byte VN_CMDM_IR_DOWNLOAD_TRANSMIT = 0x01;
		public readonly static byte VN_CMDM_FLASH_PAGE_DOWNLOAD = 0x02;


		/// <summary>
		/// Static readonly copies of earlier fields, so they must stay below their sources. The
		/// ROM_ limit is lower for CMD1 (0x0A against VN_CMD1_MAX 0x11) and equal for CMD2 and
		/// CMDM.
		/// </summary>
		public readonly static byte VN_ROM_CMD1_MAX = VN_CMD1_FULL_TEST_FLASH;
		public readonly static byte VN_ROM_CMD2_MAX = VN_CMD2_FLASH_PAGE_CRC_REQUEST;
		public readonly static byte VN_ROM_CMDM_MAX = VN_CMDM_FLASH_PAGE_DOWNLOAD;
		public readonly static byte VN_CMD1_MAX = VN_CMD1_FLASH_ALTER_UNLOCK;
		public readonly static byte VN_CMD2_MAX = VN_ROM_CMD2_MAX;
		public readonly static byte VN_CMDM_MAX = VN_ROM_CMDM_MAX;

		// Response data
		public readonly static byte VN_RSP1_ROM_EXECUTION = 0x00;
		public readonly static byte VN_RSP1_FLASH_EXECUTION = 0x01;
		public readonly static byte VN_RSP1_FLASH_EXECUTABLE_VALID = 0x02;
		public readonly static byte VN_RSP1_FLASH_EXECUTABLE_BLANK = 0x03;
		public readonly static byte VN_RSP1_FLASH_EXECUTABLE_ERROR = 0x04;
		public readonly static byte VN_RSP1_CAPTURE_OK = 0x05;
		public readonly static byte VN_RSP1_CAPTURE_BAD = 0x06;
		public readonly static byte VN_RSP1_IR_BUFFER_EMPTY = 0x07;
		public readonly static byte VN_RSP1_IR_BUFFER_TRANSMIT	= 0x08;
		public readonly static byte VN_RSP1_BLOCK_DOWNLOAD_OK = 0x09;
		public readonly static byte VN_RSP1_BLOCK_DOWNLOAD_BAD = 0x0A;
		public readonly static byte VN_RSP1_FULL_TEST_FLASH_OK = 0x0B;
		public readonly static byte VN_RSP1_FULL_TEST_FLASH0_BAD = 0x0C;
		public readonly static byte VN_RSP1_FULL_TEST_FLASH1_BAD = 0x0D;
		public readonly static byte VN_RSP1_LRN_TRANSFER_OK	= 0x0E;
		public readonly static byte VN_RSP1_LRN_TRANSFER_BAD = 0x0F;

		public readonly static byte VN_RSP2_DEVICE_REPORT = 0x00;
		public readonly static byte VN_RSP2_ROM_VERSION_REPORT = 0x01;
		public readonly static byte VN_RSP2_FLASH_VERSION_REPORT = 0x02;
		public readonly static byte VN_RSP2_FLASH_PAGE_VALID = 0x03;
		public readonly static byte VN_RSP2_FLASH_PAGE_BLANK = 0x04;
		public readonly static byte VN_RSP2_FLASH_PAGE_ERROR = 0x05;
		public readonly static byte VN_RSP2_FLASH_INITIALIZED = 0x06;
		public readonly static byte VN_RSP2_LRN_DEVICE_REPORT = 0x07;

		public readonly static byte VN_RSP3_CONFIGURATION_CRC = 0x00;
		public readonly static byte VN_RSP3_SC4_COMMAND_EXECUTE = 0x01;
		public readonly static byte VN_RSP3_FLASH_PAGE_CRC = 0x02;

		public readonly static byte VN_RSPM_IR_BUFFER_UPLOAD = 0x00;
		public readonly static byte VN_RSPM_MEMORY_PAGE_UPLOAD = 0x01;

		/// <summary>
		/// The ROM_ limits are lower for RSP1 (0x0D against 0x0F) and RSP2 (0x06 against 0x07), and
		/// equal for RSP3 and RSPM.
		/// </summary>
		public readonly static byte VN_ROM_RSP1_MAX = VN_RSP1_FULL_TEST_FLASH1_BAD;
		public readonly static byte VN_ROM_RSP2_MAX = VN_RSP2_FLASH_INITIALIZED;
		public readonly static byte VN_ROM_RSP3_MAX = VN_RSP3_FLASH_PAGE_CRC;
		public readonly static byte VN_ROM_RSPM_MAX = VN_RSPM_MEMORY_PAGE_UPLOAD;
		public readonly static byte VN_RSP1_MAX = VN_RSP1_LRN_TRANSFER_BAD;
		public readonly static byte VN_RSP2_MAX = VN_RSP2_LRN_DEVICE_REPORT;
		public readonly static byte VN_RSP3_MAX = VN_ROM_RSP3_MAX;
		public readonly static byte VN_RSPM_MAX = VN_ROM_RSPM_MAX;

		public readonly static UInt16 ELANCOMM_SERIAL_WAIT = 100;
		/// <summary>
		/// 60000 still fits UInt16, whose maximum is 65535.
		/// </summary>
		public readonly static UInt16 ELANCOMM_LONG_SERIAL_WAIT = 60000;

		public readonly static UInt16 RX_BUFFER_SIZE_MAX = 2048;
		public readonly static UInt16 TX_BUFFER_SIZE_MAX = 2048;

		public readonly static UInt16 VN_BCST_SIZE_MAX = 8;
		public readonly static UInt16 VN_BLOCK_SIZE_MAX = 0xFFFF;

		public readonly static UInt16 ELANCOMM_IR_PULSE_COUNT_MAX = 128;

		/// <summary>
		/// Declared UInt32 because 65543 exceeds the UInt16 maximum of 65535 that the neighbouring
		/// limits use.
		/// </summary>
		public readonly static UInt32 ELANCOMM_MESSAGE_LENGTH_MAX = 65543;

		public readonly static UInt16 COMM_PORT_MAX = 9;
		public readonly static int VN1_VOID_PARAM = -1;
		public readonly static string COMM_PORT_PREFIX = "COM";



		#endregion
		
		#region Methods
		/// <summary>
		/// Switches on vNetVersion first because ids overlap across versions: 0 is S12 in VNet0,
		/// VIA_Panel in VNet1 and SC4 in VNet2, and 1 is V883, Learner or VIA. A version outside
		/// 0–2, or an id with no case, returns NO_DEVICE_FOUND; nothing is thrown.
		/// </summary>
		public static GalbeTo.DescriptorID ConvertSerialTypeToGalbeToDescriptor(int type, int vNetVersion)
		{

			// This starting value is what the VNet0 branch returns for an unmatched id, since its
			// inner switch has no default.
			DescriptorID deviceType = DescriptorID.NO_DEVICE_FOUND;

			switch(vNetVersion)
			{
				case (int)VNetVersion.VNet0:

					switch(type)
					{
						// VNet0 ids come from SerialDefines0.
						case SerialDefines0.VN0_DEVICE_S12:
							deviceType = DescriptorID.S12;
							break;
						case SerialDefines0.VN0_DEVICE_V883:
							deviceType = DescriptorID.V_V883_VNET0;
							break;

					}
					break;

				case (int)VNetVersion.VNet1:

					switch(type)
					{
						// SC4 maps to the same DescriptorID.SC4 here (id 2) and under VNet2 (id
						// 0).
						case VN_DEVICE_SC4:
							deviceType = DescriptorID.SC4;
							break;
						case VN_DEVICE_LEARNER:
							deviceType = DescriptorID.Learner;
							break;
						case VN_DEVICE_VIA:
							deviceType = DescriptorID.VIA_Panel;
							break;
						case VN_DEVICE_ZPAD:
							deviceType = DescriptorID.ZPad;
							break;
						default:
							deviceType = DescriptorID.NO_DEVICE_FOUND;
							break;
					}
					break;

				case (int)VNetVersion.VNet2:
					switch(type)
					{
						// VNet2 ids come from SerialDefines2; VN2_DEVICE_ID_DIGI5_HUB (8) and the
						// values 10 and 11 have no case and fall to default.
						case SerialDefines2.VN2_DEVICE_ID_SS1:
							deviceType = DescriptorID.S_SS1;
							break;
	
						case SerialDefines2.VN2_DEVICE_ID_SC4:
							deviceType = DescriptorID.SC4;
							break;
	
						case SerialDefines2.VN2_DEVICE_ID_VIA:
							deviceType = DescriptorID.VIA_Panel;
							break;
	
						// Under VNet2 this gives DescriptorID.V883, while the VNet0 id gives
						// V_V883_VNET0.
						case SerialDefines2.VN2_DEVICE_ID_V883:
							deviceType = DescriptorID.V883;
							break;

						case SerialDefines2.VN2_DEVICE_ID_S8V:
							deviceType = DescriptorID.S_S8V;
							break;
	
						case SerialDefines2.VN2_DEVICE_ID_VPORT:
							deviceType = DescriptorID.V_VPORT;
							break;
	
						case SerialDefines2.VN2_DEVICE_ID_OLE2:
							deviceType = DescriptorID.Ole2;
							break;
	
						case SerialDefines2.VN2_DEVICE_ID_COM2:
							deviceType = DescriptorID.C2;
							break;
	
						case SerialDefines2.VN2_DEVICE_ID_OLE2XL:
							deviceType = DescriptorID.OleXL;
							break;

						case SerialDefines2.VN2_DEVICE_D12:
							deviceType = DescriptorID.D12;
							break;

						case SerialDefines2.VN2_DEVICE_D16:
							deviceType = DescriptorID.D16;
							break;

						default:
							deviceType = DescriptorID.NO_DEVICE_FOUND;
							break;
					}
					break;

				// Covers any other version number, such as −1 or 3.
				default:
					deviceType = DescriptorID.NO_DEVICE_FOUND;
					break;

			}


			return deviceType;
		}
		#endregion


	}
}
