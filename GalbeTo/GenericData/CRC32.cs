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
			char[] nameChars = name.ToUpper().ToCharArray();
			int i;
			int j = 0;
			UInt32 crc = UInt32.MaxValue;

			for (int index = 0; index <= (nameChars.Length - 1); index++)
			{
				i = nameChars[index];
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
			char[] nameChars = name.ToUpper().ToCharArray();
			int i;
			int j = 0;
			UInt32 crc = UInt32.MaxValue;

			for (int index = 0; index <= (nameChars.Length - 1); index++)
			{
				i = nameChars[index];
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
			UInt16 index;
			for (index = 0; index < 512; index++) 
				crc32_table[index] = 0; 

			index = 0; 
			while (index <= 255) 
			{
				UInt16 count;
				uint value = index; 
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
				crc32_table[index] = value; 
				index = (ushort)(index + 1); 
			} 
		}
	}
}
