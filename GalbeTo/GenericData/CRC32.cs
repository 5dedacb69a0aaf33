using System;

namespace GalbeTo.GenericData
{
	/// <summary>
	/// Computes checksums of names, case-insensitively, from a lookup table built once per
	/// instance.
	/// </summary>
	public class CRC32
	{
		/// <summary>
		/// Only the first 256 entries are filled by crc32_BuildTable; the rest stay zero.
		/// </summary>
		private UInt32[] crc32_table = new UInt32[512];

		/// <summary>
		/// Default constructor that creates the CRC32 table
		/// </summary>
		public CRC32() 
		{
			crc32_BuildTable();
		}

		/// <summary>
		/// Returns a base 16 numeric string that represents the negative of the CRC value for the 
		/// provided string.
		/// </summary>
		/// <param name="name">the name to be checksummed</param>
		/// <returns>returns a hexidecimal version of the CRC32 value.</returns>
		public string GetCRC(string name) 
		{
			// Upper-casing makes "abc" and "ABC" give the same checksum. Only the low byte of each
			// char is used in the table index.
			char[] abyte0 = name.ToUpper().ToCharArray();
			int i;
			int j = 0;
			UInt32 crc = UInt32.MaxValue;

			for (int i2 = 0; i2 <= (abyte0.Length - 1); i2++)
			{
				i = abyte0[i2];
				j = (int)(crc32_table[(byte)(i ^ crc)] ^ (crc >> 8) & 0x00ffffff);
				crc = (uint)j;
			} 

			// Convert.ToString prints negative ints in two's complement for base 16. An empty name
			// leaves j at 0 and returns "0".
			return System.Convert.ToString(-j, 16);
		}

		/// <summary>
		/// Returns the negative of a numeric CRC value for the provided string.
		/// </summary>
		/// <param name="name">a string to be checksummed</param> 
		/// <param name="toBase">an integer representing the base to generate the result in</param> 
		/// <returns></returns>
		public string GetCRC(string name, int toBase)
		{
			char[] abyte0 = name.ToUpper().ToCharArray();
			int i;
			int j = 0;
			UInt32 crc = UInt32.MaxValue;

			for (int i2 = 0; i2 <= (abyte0.Length - 1); i2++)
			{
				i = abyte0[i2];
				j = (int)(crc32_table[(byte)(i ^ crc)] ^ (crc >> 8) & 0x00ffffff);
				crc = (uint)j;
			} 

			// Bases other than 10 or 16 fall back to 16.
			if ((toBase == 10) || (toBase == 16))
			{
				return System.Convert.ToString(-j, toBase);
			}
			
			return System.Convert.ToString(-j, 16);
		}

		private void crc32_BuildTable() 
		{
			UInt16 num;
			for (num = 0; num < 512; num++) 
				crc32_table[num] = 0; 

			num = 0; 
			while (num <= 255) 
			{
				UInt16 count;
				uint value = num; 
				count = 8; 
				while (count > 0) 
				{ 
					if ((value & 1) != 0) 
					{
						value = (value >> 1) ^ 0xedb88320;
					}
					else
					{
						value >>= 1;
					}
					count = (ushort)(count - 1); 
				} 
				crc32_table[num] = value; 
				num = (ushort)(num + 1); 
			} 
		}
	}
}
