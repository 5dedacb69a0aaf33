using System;
using System.Collections;
using GalbeTo;

namespace PelriRen
{
	/// <summary>
	/// This class provides functionality for various common encodings.
	/// If implementations of a new communication protocol has similar properties with the existing implementations there is a good chance that 
	/// generic functions can be implemented.
	/// </summary>
	public abstract class GenericCodec
	{
		#region Enumerations

		public enum Responses
		{
			ERROR_COULD_NOT_DECODE = -1,
		}

		#endregion

		/// <summary>
		/// Pads the page to VN_BLOCK_SIZE_MAX + 1 bytes, first adding a big-endian CRC if at least
		/// four bytes are free. Returns true only when the buffer ends exactly that long; an
		/// overfull buffer is left unchanged and gives false.
		/// </summary>
		protected bool preEncodeFlashPage( ref ArrayList outcomingBuffer, CRCType  crcType )
		{
			Byte fillData = 0xff;
			int  crcSize  = 2;
			int  requiredMinSpace = crcSize * 2;
			int  emptySpace = (SerialDefines.VN_BLOCK_SIZE_MAX + 1) - outcomingBuffer.Count;
			

			if (emptySpace >= requiredMinSpace)
			{
				// Calculate CRC and add it at the end of the byte buffer
				ushort crcWord = getCRC( outcomingBuffer, crcType );
				outcomingBuffer.Add((Byte)(crcWord >> 8));
				outcomingBuffer.Add((Byte)(crcWord));
				emptySpace -= 2;
			}

			// If there still is empty space - fill it with a 'fillData'
			if ( emptySpace > 0 )
			{
				// The loop runs to VN_BLOCK_SIZE_MAX + 1, so with only one free byte no CRC is
				// written and that byte is filled with 0xff.
				for (int i = outcomingBuffer.Count; i < SerialDefines.VN_BLOCK_SIZE_MAX + 1; i++)
				{
					outcomingBuffer.Add(fillData);
				}
				emptySpace = 0;
			}

			return emptySpace == 0;
		}


		protected ushort getCRC(ArrayList buffer, CRCType crcType)  
		{
			return SystemTools.GetCRC( buffer, buffer.Count, crcType );
		}

		
		
		public virtual int DecodeHeader(byte[] data, ref bool decodeHeader)
		{
			return 2;
		}
	}
}
