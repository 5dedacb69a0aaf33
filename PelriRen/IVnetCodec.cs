/*
 * Defines a codec contract: three ArrayList buffers, a direct-address byte, and methods that
 * decode a header from a byte array or byte list and decode a whole VnMessage.
 */
using System.Collections;
using System.Collections.Generic;

namespace PelriRen
{
    /// <summary>
    /// Interface for VNet Compatible COdec
    /// </summary>
	public interface IVnetCodec
	{
		System.Collections.ArrayList OutBuffer 
		{
			get;
		}
		System.Collections.ArrayList InBuffer
		{
			get;
		}
		System.Collections.ArrayList Tokens 
		{
			get;
		}
		bool DecodeAll(VnMessage vMessage);

		byte DirectAddress
		{
			get;
		}

		int DecodeHeader(byte[] data, ref bool decodeHeader);
		int DecodeHeaderExt(List<byte> bytes);


	}
}
