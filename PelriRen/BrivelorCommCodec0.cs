/*
 * Treats the whole received buffer as one message. DecodeAll copies every byte of inBuffer into
 * the message's DataExchangeBuffer, sets VnType to 0 and appends the message to tokens. The header
 * decoders, the command encoder and DirectAddress return fixed values. Callers fill inBuffer
 * through InBuffer before calling DecodeAll, and nothing here writes outBuffer.
 */
using System.Collections.Generic;
using System.Collections;

namespace PelriRen
{
	// Class BrivelorCommCodec0
	internal class BrivelorCommCodec0 : IVnetCodec
	{
		private ArrayList outBuffer;
		private ArrayList inBuffer;
		private ArrayList tokens;
		#region Constructor and Destructor

		public BrivelorCommCodec0()
		{
			outBuffer = new ArrayList();
			inBuffer = new ArrayList();
			tokens = new ArrayList();
			outBuffer.Clear();
			inBuffer.Clear();
		}

		#endregion	//Constructor and Destructor

        public int DecodeHeader(byte[] data, ref bool decodeHeader)
        {
            return 0;
        }

        public int DecodeHeaderExt(List<byte> bytes)
        {
            return 0;
        }

		// Decodes full Vianet message.
		public bool DecodeAll(VnMessage vMessage)
		{
			bool result = false;
			if (inBuffer.Count != 0)
			{
				vMessage.VnType = 0;
				vMessage.DataExchangeBuffer.Clear();
				for (int i=0; i<InBuffer.Count; i++)
				{
					vMessage.DataExchangeBuffer.Add(InBuffer[i]);
				}
				// This class never clears tokens, so repeated DecodeAll calls keep appending
				// messages to it.
				tokens.Add(vMessage);
				result = true;
			}

			return result;
		}
	
		// Nothing to be done for this protocol.
		public bool CtknMessageEncode2(uint Address, uint Ctkn, uint ext1, int ext2, int ext3)
		{
			return true;
		}

		#region Data storage

        public byte DirectAddress
        {
            get { return 0; }
        }

		public ArrayList OutBuffer
		{
			get { return outBuffer; }
		}

		public ArrayList InBuffer
		{
			get { return inBuffer; }
		}

		// Refer to Tokens property of BrivelorCommCodec2.
		public ArrayList Tokens
		{
			get { return tokens; }
		}

		#endregion
	}
}
