/*
 * Holds the VNet2 numbers: a flags enum of device capabilities, a seven-bit address range, device
 * and sub ids, type and overlay offsets, and control- and reply-token codes.
 * SerialDefines.ConvertSerialTypeToGalbeToDescriptor reads the VN2_DEVICE_* ids as switch case
 * labels, which is why they must stay const. Every member here is const, so declaration order does
 * not matter.
 */
using System;

namespace PelriRen
{
	public class SerialDefines2
	{
		/// <summary>
		/// Each capability is one bit, so a device's set is an OR of them; for example,
		/// PageDownloadSupport | CRCRequestSupport = 0x05. None is 0, and HasFlag(None) is true for
		/// every value, so test the individual bits instead.
		/// </summary>
		[Flags()]
		public enum DeviceCapabilities
		{
			None = 0x00,
			PageDownloadSupport = 0x01,
			MemoryDownloadSupport = 0x02,
			CRCRequestSupport = 0x04,
			CompressedDownloadSupport = 0x08
			
		}

		public const int VN2_DEVICE_UPPER_LIMIT = 82;

		/// <summary>
		/// Addresses run 0–127 (0x7F) in seven bits, wider than the five-bit VNet1 range 0–31. As
		/// in VNet1, the direct address equals the maximum.
		/// </summary>
		public const byte VN2_ADDRESS_MAX = 0x7F;
		public const byte VN2_ADDRESS_MASK = 0x7F;
		public const byte VN2_ADDRESS_DRCT = 0x7F;

		public const byte VN2_DEVICE_ID_SC4 = 0;
		public const byte VN2_DEVICE_ID_VIA = 1;
		public const byte VN2_DEVICE_ID_SS1 = 2;
		public const byte VN2_DEVICE_ID_V883 = 3;
		public const byte VN2_DEVICE_ID_S8V = 4;
		public const byte VN2_DEVICE_ID_OLE2 = 5;
		public const byte VN2_DEVICE_ID_COM2 = 6;
		public const byte VN2_DEVICE_ID_OLE2XL= 7;
		public const byte VN2_DEVICE_ID_DIGI5_HUB = 8;
		public const byte VN2_DEVICE_ID_VPORT = 9;

		public const byte VN2_DEVICE_D12 = 12;
		public const byte VN2_DEVICE_D16 = 13;

		public const byte VN2_DEVICE_SUB_ID_OLEXL_LD = 0;
		public const byte VN2_DEVICE_SUB_ID_OLEXL_HD = 1;

		public const byte VN2_TYPE_DATA = 0x00;
		public const byte VN2_TYPE_CTKN = 0x01;
		public const byte VN2_TYPE_RTKN = 0x02;
		public const byte VN2_TYPE_BCST = 0x03;

		/// <summary>
		/// Offsets step by 0x0100 per type 0–3, matching VN2_TYPE_*. OFFER shares 0x0100 with CTKN
		/// and PAUSE shares 0x0200 with RTKN, while CMND and RESP start 0x80 further into each
		/// block.
		/// </summary>
		public const UInt16 VN2_OFFSET_DATA =0x0000;
		public const UInt16 VN2_OFFSET_CTKN = 0x0100;
		public const UInt16 VN2_OFFSET_OFFER = 0x0100;
		public const UInt16 VN2_OFFSET_CMND = 0x0180;
		public const UInt16 VN2_OFFSET_RTKN = 0x0200;
		public const UInt16 VN2_OFFSET_PAUSE = 0x0200;
		public const UInt16 VN2_OFFSET_RESP = 0x0280;
		public const UInt16 VN2_OFFSET_BCST = 0x0300;

		/// <summary>
		/// The void marker here is the UInt16 value 0xFFFF, unlike the int −1 of
		/// SerialDefines.VN1_VOID_PARAM.
		/// </summary>
		public const UInt16 VN2_VOID_PARAM = 0xFFFF;
		
		/// <summary>
		/// Control and reply codes overlap: 0x20 is both VN2_CTKN_FLASH_PAGE_UPLOAD and
		/// VN2_RTKN_DEVICE_REPORT, and 0xE0 is both a control and a reply code. A code byte
		/// therefore identifies a token only together with its overlay.
		/// </summary>
		public const byte VN2_CTKN_DO_YOU_NEED_ANYTHING = 0x00;
		public const byte VN2_CTKN_ARE_YOU_THERE = 0x01;
		public const byte VN2_CTKN_DEVICE_REPORT = 0x02;
		public const byte VN2_CTKN_CRC_REPORT = 0x03;
		public const byte VN2_CTKN_VERSION_REPORT = 0x04;
		public const byte VN2_CTKN_RESET = 0x05;
		public const byte VN2_CTKN_FLASH_UNLOCK = 0x06;
		public const byte VN2_CTKN_BOOT_VERSION_REPORT = 0x07;
		public const byte VN2_CTKN_EXT_ARE_YOU_THERE = 0x08;
		public const byte VN2_CTKN_WHAT_IS_YOUR_VNET_ADDRESS = 0x09;
		public const byte VN2_CTKN_WHAT_ARE_YOUR_CAPABILITIES = 0x0A;
		public const byte VN2_CTKN_DEVICE_SUB_ID_REQUEST = 0x0B;

		public const byte VN2_CTKN_FLASH_PAGE_UPLOAD = 0x20;
		public const byte VN2_CTKN_FLASH_PAGE_VERIFY = 0x21;
		public const byte VN2_CTKN_FLASH_PAGE_ERASE = 0x22;
		public const byte VN2_CTKN_FLASH_PAGE_CRC_REQUEST = 0x23;

		public const byte VN2_CTKN_AUTOSCAN_NETWOK = 0x60;
	
		public const byte ENET_CTKN_MEMORY_UPLOAD = 0xC0; 
		public const byte ENET_CTKN_MEMORY_VERIFY = 0xC1; 
		public const byte ENET_CTKN_MEMORY_ERASE = 0xC2; 
		public const byte ENET_CTKN_MEMORY_CRC_REQUEST = 0xC3; 

			
		public const byte VN2_CTKN_FLASH_PAGE_DOWNLOAD	= 0xE0;
		public const byte VN2_CTKN_MEMORY_DOWNLOAD = 0xE1;
		public const byte VN2_CTKN_COMPRESSED_MEMORY_DOWNLOAD = 0xE2;

		public const byte VN2_RTKN_PAUSE_NOP = 0x00;
		public const byte VN2_RTKN_ACK = 0x01;
		public const byte VN2_RTKN_NACK	= 0x02;
		public const byte VN2_RTKN_DOWNLOAD_COMPLETE = 0x03;
		public const byte VN2_RTKN_MEMORY_VALID = 0x04;
		public const byte VN2_RTKN_MEMORY_BLANK = 0x05;
		public const byte VN2_RTKN_MEMORY_ERROR = 0x06;
		public const byte VN2_RTKN_MEMORY_BUSY = 0x07;
		public const byte VN2_RTKN_DECOMPRESSION_FAILURE = 0x08;

		public const byte VN2_RTKN_DEVICE_REPORT = 0x20;
		public const byte VN2_RTKN_FLASH_PAGE_VALID = 0x21;
		public const byte VN2_RTKN_FLASH_PAGE_BLANK = 0x22;
		public const byte VN2_RTKN_FLASH_PAGE_ERROR = 0x23;
		public const byte VN2_RTKN_VNET_ADDRESS = 0x24;
		public const byte VN2_RTKN_DEVICE_SUB_ID_REPORT = 0x25;

		public const byte VN2_RTKN_CRC_REPORT = 0x40;
		public const byte VN2_RTKN_MEMORY_CRC_REPLY = 0x41;
		
		public const byte VN2_RTKN_FLASH_PAGE_CRC_REPORT = 0x60;
		
		public const byte VN2_RTKN_FIRMWARE_VERSION = 0x80;
		public const byte VN2_RTKN_DEVICE_CAPABILITY_REPLY = 0x81;

		public const byte VN2_RTKN_NETWORK_SCAN_RESULTS = 0xC0;


		public const byte VN2_RTKN_FLASH_PAGE_UPLOAD = 0xE0;

		public const byte VN2_EXTENSION_BYTES_1 = 0x05;
		public const byte VN2_EXTENSION_BYTES_2 = 0x06;
		public const byte VN2_EXTENSION_BYTES_3 = 0x07;




	}
}
