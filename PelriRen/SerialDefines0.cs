/*
 * Holds the VNet0 version query strings, each ending in a carriage return, and the two const VNet0
 * device ids that SerialDefines.ConvertSerialTypeToGalbeToDescriptor uses as case labels.
 */
namespace PelriRen
{
	public class SerialDefines0
	{
	//Messagetype Tokens
		public static readonly string VN0_CMD_VERSION = "&BRIVELOR,VER,1?\r";
		public static readonly string VN0_S12_CMD_VERSION_1 = "&S12,VER,1?\r";
		public static readonly string VN0_S12_CMD_VERSION_2 = "&S12,VER,2?\r";
		public static readonly string VN0_S12_CMD_VERSION_3 = "&S12,VER,3?\r";
		public static readonly string VN0_S12_CMD_VERSION_4 = "&S12,VER,4?\r";
		public static readonly string VN0_V883_CMD_VERSION = "&V883,VER,1?\r";

		public const byte VN0_DEVICE_S12 = 0;
		public const byte VN0_DEVICE_V883 = 1;
	}
}
