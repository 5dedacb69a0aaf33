/*
 * Encodes and decodes a stream of two-byte tokens. Each token carries a 10-bit value whose top two
 * bits select the token type, and a token is accepted only when its first byte matches
 * MessageEncodeTable2 at that value. Encoders start with CtknMessageEncode2, which clears
 * outBuffer, writes the address and command tokens and resets the running CRC. They then append
 * data tokens through DataMessageEncode2, which folds each byte into CrcValue. Payloads come from
 * dataBuffer, which EncodeFlashPage or the AddCrcToMemoryBlock methods fill with a trailing CRC.
 * On receive, DecodeHeader and DecodeHeaderExt size the next reads, and DecodeAll walks inBuffer
 * two bytes at a time, recording tokens in messageCollection and payload bytes in the message's
 * DataExchangeBuffer.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using GalbeTo;

namespace PelriRen
{
	public class BrivelorCommCodec2 : GenericCodec, IVnetCodec
	{
		/// <summary>
		/// Indexed by the 10-bit token value. MessageEncode2 sends the entry as a token's first
		/// byte, and every decoder accepts a pair only if the received first byte equals it.
		/// </summary>
		static byte[] MessageEncodeTable2 =
			{ 0x91, 0xa1, 0xf1, 0xc1, 0x51, 0x61, 0x31, 0x01, 0x21, 0x11, 0x41, 0x71, 0xe1, 0xd1, 0x81, 0xb1, 
			  0xc1, 0xf1, 0xa1, 0x91, 0x01, 0x31, 0x61, 0x51, 0x71, 0x41, 0x11, 0x21, 0xb1, 0x81, 0xd1, 0xe1, 
			  0x31, 0x01, 0x51, 0x61, 0xf1, 0xc1, 0x91, 0xa1, 0x81, 0xb1, 0xe1, 0xd1, 0x41, 0x71, 0x21, 0x11, 
			  0x61, 0x51, 0x01, 0x31, 0xa1, 0x91, 0xc1, 0xf1, 0xd1, 0xe1, 0xb1, 0x81, 0x11, 0x21, 0x71, 0x41, 
			  0xe1, 0xd1, 0x81, 0xb1, 0x21, 0x11, 0x41, 0x71, 0x51, 0x61, 0x31, 0x01, 0x91, 0xa1, 0xf1, 0xc1, 
			  0xb1, 0x81, 0xd1, 0xe1, 0x71, 0x41, 0x11, 0x21, 0x01, 0x31, 0x61, 0x51, 0xc1, 0xf1, 0xa1, 0x91, 
			  0x41, 0x71, 0x21, 0x11, 0x81, 0xb1, 0xe1, 0xd1, 0xf1, 0xc1, 0x91, 0xa1, 0x31, 0x01, 0x51, 0x61, 
			  0x11, 0x21, 0x71, 0x41, 0xd1, 0xe1, 0xb1, 0x81, 0xa1, 0x91, 0xc1, 0xf1, 0x61, 0x51, 0x01, 0x31, 
			  0x73, 0x43, 0x13, 0x23, 0xb3, 0x83, 0xd3, 0xe3, 0xc3, 0xf3, 0xa3, 0x93, 0x03, 0x33, 0x63, 0x53, 
			  0x23, 0x13, 0x43, 0x73, 0xe3, 0xd3, 0x83, 0xb3, 0x93, 0xa3, 0xf3, 0xc3, 0x53, 0x63, 0x33, 0x03, 
			  0xd3, 0xe3, 0xb3, 0x83, 0x13, 0x23, 0x73, 0x43, 0x63, 0x53, 0x03, 0x33, 0xa3, 0x93, 0xc3, 0xf3, 
			  0x83, 0xb3, 0xe3, 0xd3, 0x43, 0x73, 0x23, 0x13, 0x33, 0x03, 0x53, 0x63, 0xf3, 0xc3, 0x93, 0xa3, 
			  0x03, 0x33, 0x63, 0x53, 0xc3, 0xf3, 0xa3, 0x93, 0xb3, 0x83, 0xd3, 0xe3, 0x73, 0x43, 0x13, 0x23, 
			  0x53, 0x63, 0x33, 0x03, 0x93, 0xa3, 0xf3, 0xc3, 0xe3, 0xd3, 0x83, 0xb3, 0x23, 0x13, 0x43, 0x73, 
			  0xa3, 0x93, 0xc3, 0xf3, 0x63, 0x53, 0x03, 0x33, 0x13, 0x23, 0x73, 0x43, 0xd3, 0xe3, 0xb3, 0x83, 
			  0xf3, 0xc3, 0x93, 0xa3, 0x33, 0x03, 0x53, 0x63, 0x43, 0x73, 0x23, 0x13, 0x83, 0xb3, 0xe3, 0xd3, 
			  0x65, 0x55, 0x05, 0x35, 0xa5, 0x95, 0xc5, 0xf5, 0xd5, 0xe5, 0xb5, 0x85, 0x15, 0x25, 0x75, 0x45, 
			  0x35, 0x05, 0x55, 0x65, 0xf5, 0xc5, 0x95, 0xa5, 0x85, 0xb5, 0xe5, 0xd5, 0x45, 0x75, 0x25, 0x15, 
			  0xc5, 0xf5, 0xa5, 0x95, 0x05, 0x35, 0x65, 0x55, 0x75, 0x45, 0x15, 0x25, 0xb5, 0x85, 0xd5, 0xe5, 
			  0x95, 0xa5, 0xf5, 0xc5, 0x55, 0x65, 0x35, 0x05, 0x25, 0x15, 0x45, 0x75, 0xe5, 0xd5, 0x85, 0xb5, 
			  0x15, 0x25, 0x75, 0x45, 0xd5, 0xe5, 0xb5, 0x85, 0xa5, 0x95, 0xc5, 0xf5, 0x65, 0x55, 0x05, 0x35, 
			  0x45, 0x75, 0x25, 0x15, 0x85, 0xb5, 0xe5, 0xd5, 0xf5, 0xc5, 0x95, 0xa5, 0x35, 0x05, 0x55, 0x65, 
			  0xb5, 0x85, 0xd5, 0xe5, 0x75, 0x45, 0x15, 0x25, 0x05, 0x35, 0x65, 0x55, 0xc5, 0xf5, 0xa5, 0x95, 
			  0xe5, 0xd5, 0x85, 0xb5, 0x25, 0x15, 0x45, 0x75, 0x55, 0x65, 0x35, 0x05, 0x95, 0xa5, 0xf5, 0xc5, 
			  0x87, 0xb7, 0xe7, 0xd7, 0x47, 0x77, 0x27, 0x17, 0x37, 0x07, 0x57, 0x67, 0xf7, 0xc7, 0x97, 0xa7, 
			  0xd7, 0xe7, 0xb7, 0x87, 0x17, 0x27, 0x77, 0x47, 0x67, 0x57, 0x07, 0x37, 0xa7, 0x97, 0xc7, 0xf7, 
			  0x27, 0x17, 0x47, 0x77, 0xe7, 0xd7, 0x87, 0xb7, 0x97, 0xa7, 0xf7, 0xc7, 0x57, 0x67, 0x37, 0x07, 
			  0x77, 0x47, 0x17, 0x27, 0xb7, 0x87, 0xd7, 0xe7, 0xc7, 0xf7, 0xa7, 0x97, 0x07, 0x37, 0x67, 0x57, 
			  0xf7, 0xc7, 0x97, 0xa7, 0x37, 0x07, 0x57, 0x67, 0x47, 0x77, 0x27, 0x17, 0x87, 0xb7, 0xe7, 0xd7, 
			  0xa7, 0x97, 0xc7, 0xf7, 0x67, 0x57, 0x07, 0x37, 0x17, 0x27, 0x77, 0x47, 0xd7, 0xe7, 0xb7, 0x87, 
			  0x57, 0x67, 0x37, 0x07, 0x97, 0xa7, 0xf7, 0xc7, 0xe7, 0xd7, 0x87, 0xb7, 0x27, 0x17, 0x47, 0x77, 
			  0x07, 0x37, 0x67, 0x57, 0xc7, 0xf7, 0xa7, 0x97, 0xb7, 0x87, 0xd7, 0xe7, 0x77, 0x47, 0x17, 0x27, 
			  0x49, 0x79, 0x29, 0x19, 0x89, 0xb9, 0xe9, 0xd9, 0xf9, 0xc9, 0x99, 0xa9, 0x39, 0x09, 0x59, 0x69, 
			  0x19, 0x29, 0x79, 0x49, 0xd9, 0xe9, 0xb9, 0x89, 0xa9, 0x99, 0xc9, 0xf9, 0x69, 0x59, 0x09, 0x39, 
			  0xe9, 0xd9, 0x89, 0xb9, 0x29, 0x19, 0x49, 0x79, 0x59, 0x69, 0x39, 0x09, 0x99, 0xa9, 0xf9, 0xc9, 
			  0xb9, 0x89, 0xd9, 0xe9, 0x79, 0x49, 0x19, 0x29, 0x09, 0x39, 0x69, 0x59, 0xc9, 0xf9, 0xa9, 0x99, 
			  0x39, 0x09, 0x59, 0x69, 0xf9, 0xc9, 0x99, 0xa9, 0x89, 0xb9, 0xe9, 0xd9, 0x49, 0x79, 0x29, 0x19, 
			  0x69, 0x59, 0x09, 0x39, 0xa9, 0x99, 0xc9, 0xf9, 0xd9, 0xe9, 0xb9, 0x89, 0x19, 0x29, 0x79, 0x49, 
			  0x99, 0xa9, 0xf9, 0xc9, 0x59, 0x69, 0x39, 0x09, 0x29, 0x19, 0x49, 0x79, 0xe9, 0xd9, 0x89, 0xb9, 
			  0xc9, 0xf9, 0xa9, 0x99, 0x09, 0x39, 0x69, 0x59, 0x79, 0x49, 0x19, 0x29, 0xb9, 0x89, 0xd9, 0xe9, 
			  0xab, 0x9b, 0xcb, 0xfb, 0x6b, 0x5b, 0x0b, 0x3b, 0x1b, 0x2b, 0x7b, 0x4b, 0xdb, 0xeb, 0xbb, 0x8b, 
			  0xfb, 0xcb, 0x9b, 0xab, 0x3b, 0x0b, 0x5b, 0x6b, 0x4b, 0x7b, 0x2b, 0x1b, 0x8b, 0xbb, 0xeb, 0xdb, 
			  0x0b, 0x3b, 0x6b, 0x5b, 0xcb, 0xfb, 0xab, 0x9b, 0xbb, 0x8b, 0xdb, 0xeb, 0x7b, 0x4b, 0x1b, 0x2b, 
			  0x5b, 0x6b, 0x3b, 0x0b, 0x9b, 0xab, 0xfb, 0xcb, 0xeb, 0xdb, 0x8b, 0xbb, 0x2b, 0x1b, 0x4b, 0x7b, 
			  0xdb, 0xeb, 0xbb, 0x8b, 0x1b, 0x2b, 0x7b, 0x4b, 0x6b, 0x5b, 0x0b, 0x3b, 0xab, 0x9b, 0xcb, 0xfb, 
			  0x8b, 0xbb, 0xeb, 0xdb, 0x4b, 0x7b, 0x2b, 0x1b, 0x3b, 0x0b, 0x5b, 0x6b, 0xfb, 0xcb, 0x9b, 0xab, 
			  0x7b, 0x4b, 0x1b, 0x2b, 0xbb, 0x8b, 0xdb, 0xeb, 0xcb, 0xfb, 0xab, 0x9b, 0x0b, 0x3b, 0x6b, 0x5b, 
			  0x2b, 0x1b, 0x4b, 0x7b, 0xeb, 0xdb, 0x8b, 0xbb, 0x9b, 0xab, 0xfb, 0xcb, 0x5b, 0x6b, 0x3b, 0x0b, 
			  0xbd, 0x8d, 0xdd, 0xed, 0x7d, 0x4d, 0x1d, 0x2d, 0x0d, 0x3d, 0x6d, 0x5d, 0xcd, 0xfd, 0xad, 0x9d, 
			  0xed, 0xdd, 0x8d, 0xbd, 0x2d, 0x1d, 0x4d, 0x7d, 0x5d, 0x6d, 0x3d, 0x0d, 0x9d, 0xad, 0xfd, 0xcd, 
			  0x1d, 0x2d, 0x7d, 0x4d, 0xdd, 0xed, 0xbd, 0x8d, 0xad, 0x9d, 0xcd, 0xfd, 0x6d, 0x5d, 0x0d, 0x3d, 
			  0x4d, 0x7d, 0x2d, 0x1d, 0x8d, 0xbd, 0xed, 0xdd, 0xfd, 0xcd, 0x9d, 0xad, 0x3d, 0x0d, 0x5d, 0x6d, 
			  0xcd, 0xfd, 0xad, 0x9d, 0x0d, 0x3d, 0x6d, 0x5d, 0x7d, 0x4d, 0x1d, 0x2d, 0xbd, 0x8d, 0xdd, 0xed, 
			  0x9d, 0xad, 0xfd, 0xcd, 0x5d, 0x6d, 0x3d, 0x0d, 0x2d, 0x1d, 0x4d, 0x7d, 0xed, 0xdd, 0x8d, 0xbd, 
			  0x6d, 0x5d, 0x0d, 0x3d, 0xad, 0x9d, 0xcd, 0xfd, 0xdd, 0xed, 0xbd, 0x8d, 0x1d, 0x2d, 0x7d, 0x4d, 
			  0x3d, 0x0d, 0x5d, 0x6d, 0xfd, 0xcd, 0x9d, 0xad, 0x8d, 0xbd, 0xed, 0xdd, 0x4d, 0x7d, 0x2d, 0x1d, 
			  0x5f, 0x6f, 0x3f, 0x0f, 0x9f, 0xaf, 0xff, 0xcf, 0xef, 0xdf, 0x8f, 0xbf, 0x2f, 0x1f, 0x4f, 0x7f, 
			  0x0f, 0x3f, 0x6f, 0x5f, 0xcf, 0xff, 0xaf, 0x9f, 0xbf, 0x8f, 0xdf, 0xef, 0x7f, 0x4f, 0x1f, 0x2f, 
			  0xff, 0xcf, 0x9f, 0xaf, 0x3f, 0x0f, 0x5f, 0x6f, 0x4f, 0x7f, 0x2f, 0x1f, 0x8f, 0xbf, 0xef, 0xdf, 
			  0xaf, 0x9f, 0xcf, 0xff, 0x6f, 0x5f, 0x0f, 0x3f, 0x1f, 0x2f, 0x7f, 0x4f, 0xdf, 0xef, 0xbf, 0x8f, 
			  0x2f, 0x1f, 0x4f, 0x7f, 0xef, 0xdf, 0x8f, 0xbf, 0x9f, 0xaf, 0xff, 0xcf, 0x5f, 0x6f, 0x3f, 0x0f, 
			  0x7f, 0x4f, 0x1f, 0x2f, 0xbf, 0x8f, 0xdf, 0xef, 0xcf, 0xff, 0xaf, 0x9f, 0x0f, 0x3f, 0x6f, 0x5f, 
			  0x8f, 0xbf, 0xef, 0xdf, 0x4f, 0x7f, 0x2f, 0x1f, 0x3f, 0x0f, 0x5f, 0x6f, 0xff, 0xcf, 0x9f, 0xaf, 
			  0xdf, 0xef, 0xbf, 0x8f, 0x1f, 0x2f, 0x7f, 0x4f, 0x6f, 0x5f, 0x0f, 0x3f, 0xaf, 0x9f, 0xcf, 0xff, 
             };

		/// <summary>
		/// Added to the payload length to form the 24-bit total count that the download encoders
		/// send; 9 equals the 4 address, 3 size and 2 CRC bytes they write besides the data.
		/// </summary>
		private const ushort MEMORY_DOWNLOAD_MSG_SIZE = 9;
		        

		private byte[] SerialOutBuffer = new byte[SerialDefines.ELANCOMM_MESSAGE_LENGTH_MAX * 2];
		/// <summary>
		/// DecodeAll clears this at the start of every call and adds the message object once per
		/// decoded token; it is exposed as Tokens.
		/// </summary>
		private VNMessageCollection messageCollection;
		/// <summary>
		/// Encoded bytes to transmit, two per token; only CtknMessageEncode2 clears it, so every
		/// encoder calls that first.
		/// </summary>
		private ArrayList outBuffer;
		/// <summary>
		/// Raw received bytes, which DecodeAll reads as consecutive two-byte tokens starting at
		/// index 0.
		/// </summary>
		private ArrayList inBuffer;
		/// <summary>
		/// Payload for the download encoders; elements are boxed bytes, and the MemoryBlock and
		/// FlashPage encoders also accept boxed ints.
		/// </summary>
		private ArrayList dataBuffer;

		/// <summary>
		/// Running CRC shared across calls. CtknMessageEncode2 resets it to 0 after the address
		/// token, so it covers the command byte and every data byte encoded after it.
		/// </summary>
		private ushort CrcValue;
		/// <summary>
		/// Number of two-byte tokens in outBuffer after the last encode call.
		/// </summary>
		private int MessageTransmitCount;
	

		public BrivelorCommCodec2()
		{
			messageCollection = new VNMessageCollection();
			outBuffer = new ArrayList();
			inBuffer = new ArrayList();
			outBuffer.Clear();
			inBuffer.Clear();
            dataBuffer = new ArrayList();
		}

        /// <summary>
        /// Drops the first received token (two bytes); ArrayList.RemoveAt throws if fewer than two
        /// bytes are buffered.
        /// </summary>
        public void ResizeInBuffer()
        {
            inBuffer.RemoveAt(0);
            inBuffer.RemoveAt(0);
        }

        /// <summary>
        /// Decode header information of the received message.
        /// In Vianet protocol there is long message which is divided by several messages. These parts can be
        /// received with delay.
        /// 
        /// Return value means:
        /// -1 - invalid message received - need one more byte
        /// 0  - next DATA message is received and now we have full message data (must pass state to you protocol state machine)
        /// 2  - ACK message received
        /// n  - number of bytes to read next
        /// 
        /// decodedHeader - if message was decoded
        /// </summary>
        /// <param name="data"></param>
        /// <param name="decodeHeader"></param>
        /// <returns></returns>
        public override int DecodeHeader(byte[] data, ref bool decodeHeader)
        {
            // data must hold at least two bytes; the checks below match MessageDecodeDetect2 but
            // read from the array instead of inBuffer.
            byte bufFirstByte = data[0];
            byte bufSecondByte = data[1];

            int result = -1;

            if ((bufFirstByte & 0x01) != 0x01)
            {
                return result;
            }
            
            if ((bufSecondByte & 0x01) == 0x01)
            {
                return result;
            }
            
            // Rebuilds the 10-bit value: bits 0-6 come from bits 1-7 of the second byte, and bits
            // 7-9 from bits 1-3 of the first. Example: bytes 0x05, 0x4A give ((0x02 << 8) + 0x4A)
            // >> 1 = 0x125, which is type 1 with low byte 0x25.
            ushort messageType = (ushort)((((ushort)(bufFirstByte >> 1)) << 8) + bufSecondByte);
            messageType >>= 1;
            messageType &= 0x3ff;
            // The first byte is compared with the table entry for the rebuilt value; its bits 4-7
            // reach only this check, not the value itself.
            if (bufFirstByte != MessageEncodeTable2[messageType])
            {
                return result;
            }
                         
            switch (messageType >> 8)
            {
                case SerialDefines2.VN2_TYPE_DATA:
                    {
                        Logger.Log("It is DATA token");
                        // The top three bits of the data byte give a count code from 0 to 7.
                        // Example: low byte 0x65 gives 3, so 6 more bytes (three tokens) are
                        // requested.
                        int readingBytes = (messageType & 0xff) >> 5;
                        if (readingBytes <= 5)
                        {
                            decodeHeader = false;       // let's wait for several DATA tokens, to decode header normally
                            result = readingBytes * 2;
                            break;
                        }
                        else if (readingBytes == 6)
                        {
                            // Codes 6 and 7 mean the count itself follows in one or three more
                            // tokens, as DecodeAll reads it; the magnitudes 2 and 6 match those
                            // tokens' byte lengths.
                            result = -2;
                        }
                        else
                        {
                            result = -6;
                        }
                                          
                    }
                    break;
                case SerialDefines2.VN2_TYPE_RTKN:
                    result = 0;
                    // The low bits give the sender address, and bit 7 of the value decides between
                    // result 0 and result 2.
                    byte address = (byte)(messageType & SerialDefines2.VN2_ADDRESS_MASK);
                    if ((messageType & 0x80) != 0x80)
                    {
                        Logger.Log("It is PAUSE/ACK" + " from address - " + String.Format("0x{0:x2}", address) + "(" + String.Format("{0}", address) + ")");
                        result = 0;
                    }
                    else
                    {
                        Logger.Log("It is regular ACK from address - " + String.Format("0x{0:x2}", address) + "(" + String.Format("{0}", address) + ")");
                        result = 2;
                    }
                    break;
                default:
                    result = -1;
                    break;                  
            }

            return result;
        }

        /// <summary>
        /// Sizes an extended read from the bytes gathered so far. An odd count, or 0, 4 or 6 bytes,
        /// gives -1; more than 6 bytes gives 0; exactly one valid data token gives 12 plus twice
        /// its full low byte.
        /// </summary>
        public int DecodeHeaderExt(List<byte> bytes)
        {
            int result = -1;
            if (bytes.Count % 2 > 0)
            {
                return result;
            }

            if (bytes.Count > 6)
            {
                return 0;
            }


            if (bytes.Count == 2)
            {
                int readingBytes = 0;
                if (singleExtMessageDecode(bytes[0], bytes[1], ref readingBytes))
                {
                    // Example: a data token with low byte 3 gives 12 + 3 * 2 = 18. Unlike
                    // DecodeHeader, this uses the whole low byte rather than its top three bits.
                    result = 12 + readingBytes * 2;
                }
            }

            return result;
        }

		// Decodes full Vianet message.
		public bool DecodeAll( VnMessage vMessage)
		{
			// Stays true unless getTokens fails or the three-token count cannot be read. A failed
			// first, second or code-6 count token returns true at once, with nothing appended.
			bool result = true;
			int tokens = 0;
			int startIndex = 0;
			// Drops tokens from the previous call so that Tokens holds only this message.
			messageCollection.Clear();

			if (MessageDecodeDetect2(startIndex, vMessage) == false)
			{
				return true;
			}
			messageCollection.Add(vMessage);

			// Check for a control token.
			if ((vMessage.VnCommand & 0x80) == 0x80)
			{
				// Bit 7 of the command marks a control token, which is followed by a second token
				// at index 2.
				startIndex += 2;
				if (MessageDecodeDetect2(startIndex, vMessage) == false)
				{
					return true;
				}
				messageCollection.Add(vMessage);

				if (vMessage.VnType == SerialDefines2.VN2_TYPE_DATA)	// If it's a data token, then check for more tokens.
				{
					vMessage.DataExchangeBuffer.Clear();
					// The count code comes from the data token's top three bits. Codes 0-5 give
					// the payload token count directly, so code 0 decodes no payload and returns
					// true.
					tokens = vMessage.VnData >> 5;
					if (tokens <= 5)
					{
						startIndex += 2;
						result = getTokens(startIndex, tokens, vMessage);
					}
					else if (tokens == 6)
					{
						startIndex += 2;
						if (MessageDecodeDetect2(startIndex, vMessage) == false)
						{
							return true;
						}
						messageCollection.Add(vMessage);
						// Code 6: the next token's data byte plus 6 is the payload count, which
						// gives 6 to 261 tokens.
						tokens = vMessage.VnData + 6;

						startIndex += 2;
						result = getTokens(startIndex, tokens, vMessage);
					}
					else
					{			// Long Message Management
						// Code 7: three tokens hold a 24-bit count, low byte first. Example: 0x10,
						// 0x02, 0x00 give 0x000210 = 528 payload tokens.
						startIndex += 2;
						if (MessageDecodeDetect2(startIndex, vMessage) == false)
						{
							return false;
						}
						messageCollection.Add(vMessage);
						byte loByte = vMessage.VnData;

						startIndex += 2;
						if (MessageDecodeDetect2(startIndex, vMessage) == false)
						{
							return false;
						}
						messageCollection.Add(vMessage);
						byte midByte = vMessage.VnData;

						startIndex += 2;
						if (MessageDecodeDetect2(startIndex, vMessage) == false)
						{
							return false;
						}
						messageCollection.Add(vMessage);
						byte hiByte = vMessage.VnData;

						uint longCount = hiByte;
						longCount <<= 8;
						longCount += midByte;
						longCount <<= 8;
						longCount += loByte;
						tokens = (int)longCount;

						startIndex += 2;
						// The payload starts right after the last count token, two bytes per
						// token.
						result = getTokens(startIndex, tokens, vMessage);
					}
				}
			}
			// This would be a Message Without A Control Token.
			// What else to do ?

			return result;
		}

		// This message assumes that there are no parameters to be passed from the User.
		// Uploads to one circuit at a time.
		public bool CtknMessageEncode2
			(
			uint Address,				// The Vianet address.
			uint Ctkn,					// The command token.
			uint ext1,                  // First extern parameter (max value should be less than max of byte)
            int ext2,                   // Second extern parameter (max value should be less than max of byte)
            int ext3                    // Third extern parameter (max value should be less than max of byte)
			)
		{
			// Addresses above VN2_ADDRESS_MAX are rejected before outBuffer is touched, so a
			// failed call leaves the previous encoding in place.
			if (Address > SerialDefines2.VN2_ADDRESS_MAX)
			{
				return false;
			}

			// The address token is the command offset plus the address, written before the CRC
			// reset so that it stays outside the CRC.
			ushort encoded = MessageEncode2(SerialDefines2.VN2_OFFSET_CMND + Address);
			outBuffer.Clear();
			outBuffer.Add((byte)(encoded >> 8));
			outBuffer.Add((byte)(encoded & 0xff));

			// The CRC restarts here, so it covers the command byte and every data token that
			// follows, including those the download encoders append later.
			CrcValue = 0;

			encoded = DataMessageEncode2((byte)Ctkn);
			MessageTransmitCount = 2;
            // Extension bytes are appended in order only while each one fits in a byte. The first
            // value above 255 ends the message and leaves MessageTransmitCount at the number of
            // tokens written so far (2 to 5). The encoders below pass VN2_VOID_PARAM for all
            // three.
            if (ext1 > byte.MaxValue) return true;

			encoded = DataMessageEncode2((byte)ext1);
			MessageTransmitCount = 3;

            if (ext2 > byte.MaxValue)
            {
                return true;
            }
            
            encoded = DataMessageEncode2((byte)ext2);
            MessageTransmitCount = 4;

            if (ext3 > byte.MaxValue)
            {
                return true;
            }

            encoded = DataMessageEncode2((byte)ext3);
            MessageTransmitCount = 5;
            return true;
		}

        /// <summary>
        /// Uses the same validation and 10-bit rebuild as DecodeHeader. It succeeds only for a data
        /// token, putting the whole low byte in bytesToRead; on failure bytesToRead is left
        /// unchanged.
        /// </summary>
        private bool singleExtMessageDecode(byte FirstByte, byte SecondByte, ref int bytesToRead)
        {
            bool result = false;
            if ((FirstByte & 0x01) != 0x01)
            {
                return result;
            }

            if ((SecondByte & 0x01) == 0x01)
            {
                return result;
            }
            

            ushort messageType = (ushort)((((ushort)(FirstByte >> 1)) << 8) + SecondByte);
            messageType >>= 1;
            messageType &= 0x3ff;
            if (FirstByte != MessageEncodeTable2[messageType])
            {
                return result;
            }

            if (((byte)(messageType >> 8)) == SerialDefines2.VN2_TYPE_DATA)
            {
                bytesToRead = messageType & 0xff;
                result = true;
            }

            return result;
        }

		/// <summary>
		/// Decodes the token at startIndex of inBuffer into InMessage and writes only the fields
		/// its type carries, so fields from earlier tokens stay set. Returns false on a bad pair or
		/// an unknown type; for an unknown type, VnType has already been written.
		/// </summary>
		public bool MessageDecodeDetect2
			(
			int startIndex,
			VnMessage InMessage
			)
		{
			// startIndex past the end means the buffer holds fewer tokens than the headers
			// announced.
			if (startIndex >= inBuffer.Count)
			{
                Logger.Log("Invalid number of bytes received");
				return false;		// should never happen			
			}

			byte bufFirstByte = (byte)InBuffer[startIndex];
			byte bufSecondByte = (byte)InBuffer[startIndex + 1];

			if ((bufFirstByte & 0x01) != 0x01)
			{
				return false;
			}
			if ((bufSecondByte & 0x01) == 0x01)
			{
				return false;
			}

			ushort messageType = (ushort)((((ushort)(bufFirstByte >> 1)) << 8) + bufSecondByte);
			messageType >>= 1;
			messageType &= 0x3ff;
			if (bufFirstByte != MessageEncodeTable2[messageType])
			{
				return false;
			}

			InMessage.VnType = (byte)(messageType >> 8);
			switch (InMessage.VnType)
			{
				case SerialDefines2.VN2_TYPE_DATA:
					InMessage.VnData = (byte)(messageType & 0xff);
					break;
				case SerialDefines2.VN2_TYPE_CTKN:
					InMessage.VnAddress = (byte)(messageType & SerialDefines2.VN2_ADDRESS_MASK);
					// VnCommand keeps only bit 7 of the value, which DecodeAll tests to detect a
					// control token.
					InMessage.VnCommand = (byte)(messageType & 0x80);
					break;
				case SerialDefines2.VN2_TYPE_RTKN:
					InMessage.VnAddress = (byte)(messageType & SerialDefines2.VN2_ADDRESS_MASK);
					InMessage.VnCommand = (byte)(messageType & 0x80);
					break;
				case SerialDefines2.VN2_TYPE_BCST:
                    InMessage.VnData = (byte)(messageType & 0xff);
					break;
					// Long Message Token
				default:
					return false;
			}
			
			return true;
		}

		#region Member Encode Methods

		// Downloads a contiguous block of memory to a single circuit.
		public bool MemoryBlockDownloadEncode(uint VianetAddress, uint MemoryAddress, uint BlockSize, int notUsed, int notUsed2 )
		{
			// if address is greater than 127, then this is an error
			if (VianetAddress > SerialDefines2.VN2_ADDRESS_MAX)
			{
				return false;
			}
						
			// Clears outBuffer, writes the address and command tokens and resets CrcValue, so the
			// CRC sent at the end covers the command byte, this header and the data.
			CtknMessageEncode2(VianetAddress, SerialDefines2.VN2_CTKN_MEMORY_DOWNLOAD,SerialDefines2.VN2_VOID_PARAM, SerialDefines2.VN2_VOID_PARAM, SerialDefines2.VN2_VOID_PARAM);
						
            //Total number of bytes to send, including command byte, address bytes and CRC (+ 2 bytes
			DataMessageEncode2((byte)((BlockSize + MEMORY_DOWNLOAD_MSG_SIZE) & 0xff));
            // + binds tighter than >>, so the whole sum is shifted. Example: BlockSize 300 gives
            // 309 = 0x000135, sent as 0x35, 0x01, 0x00 in three tokens.
            DataMessageEncode2((byte)((BlockSize + MEMORY_DOWNLOAD_MSG_SIZE >> 8) & 0xff));
            DataMessageEncode2((byte)((BlockSize + MEMORY_DOWNLOAD_MSG_SIZE >> 16) & 0xff));

            //Address of bytes to write
            DataMessageEncode2((byte)(MemoryAddress & 0xff));
            // The memory address is sent low byte first over four tokens. The size below gets only
            // three, so a size above 0xFFFFFF loses its top byte.
            DataMessageEncode2((byte)((MemoryAddress >> 8) & 0xff));
            DataMessageEncode2((byte)((MemoryAddress >> 16) & 0xff));
            DataMessageEncode2((byte)((MemoryAddress >> 24) & 0xff));

            //Size of the data block
            DataMessageEncode2((byte)(BlockSize & 0xff));
            DataMessageEncode2((byte)((BlockSize >> 8) & 0xff));
            DataMessageEncode2((byte)((BlockSize >> 16) & 0xff));

            // Each payload element becomes one token. Boxed ints are converted and cut to their
            // low byte; other elements must be boxed bytes.
            for (int i = 0; i < dataBuffer.Count; i++)
            {
                byte data;
                if (dataBuffer[i] is int)
                {
                    data = (byte)Convert.ToInt32(dataBuffer[i]);
                }
                else
                {
                    data = (byte)dataBuffer[i];
                }
                DataMessageEncode2(data);
            }

            // Read before the two CRC tokens are encoded, because encoding them also folds them
            // into CrcValue; sent high byte first.
            ushort crc = CrcValue;
            DataMessageEncode2((byte)(crc >> 8));
            DataMessageEncode2((byte)(crc & 0xff));

			// Counts every token including the address token, since outBuffer holds two bytes per
			// token.
			MessageTransmitCount = outBuffer.Count / 2;
			return true;
		}

        public bool CompressedMemoryBlockDownloadEncode(uint VianetAddress, uint MemoryAddress, uint BlockSize, int CompressedSize, int notUsed2)
        {
            // if address is greater than 127, then this is an error
            if (VianetAddress > SerialDefines2.VN2_ADDRESS_MAX)
            {
                return false;
            }

            // Same layout as MemoryBlockDownloadEncode but with the compressed command; the total
            // count is built from CompressedSize, while the size field carries BlockSize.
            CtknMessageEncode2(VianetAddress, SerialDefines2.VN2_CTKN_COMPRESSED_MEMORY_DOWNLOAD, SerialDefines2.VN2_VOID_PARAM, SerialDefines2.VN2_VOID_PARAM, SerialDefines2.VN2_VOID_PARAM);

            //Total number of bytes to send, including command byte, address bytes and CRC (+ 2 bytes
            DataMessageEncode2((byte)((CompressedSize + MEMORY_DOWNLOAD_MSG_SIZE) & 0xff));
            DataMessageEncode2((byte)((CompressedSize + MEMORY_DOWNLOAD_MSG_SIZE >> 8) & 0xff));
            DataMessageEncode2((byte)((CompressedSize + MEMORY_DOWNLOAD_MSG_SIZE >> 16) & 0xff));

            //Address of bytes to write
            DataMessageEncode2((byte)(MemoryAddress & 0xff));
            DataMessageEncode2((byte)((MemoryAddress >> 8) & 0xff));
            DataMessageEncode2((byte)((MemoryAddress >> 16) & 0xff));
            DataMessageEncode2((byte)((MemoryAddress >> 24) & 0xff));

            //Size of the data block
            DataMessageEncode2((byte)(BlockSize & 0xff));
            DataMessageEncode2((byte)((BlockSize >> 8) & 0xff));
            DataMessageEncode2((byte)((BlockSize >> 16) & 0xff));

            // Here every element must be a boxed byte, because a boxed int fails the unboxing
            // cast.
            for (int i = 0; i < dataBuffer.Count; i++)
            {
                DataMessageEncode2((byte)dataBuffer[i]);
            }

            ushort crc = CrcValue;
            DataMessageEncode2((byte)(crc >> 8));
            DataMessageEncode2((byte)(crc & 0xff));

            MessageTransmitCount = outBuffer.Count / 2;
            return true;
        }

		public bool FlashPageDownloadEncode(uint VianetAddress, uint PageNumber, uint notUsed1, int notUsed2, int notUsed3)
		{
			if (VianetAddress > SerialDefines2.VN2_ADDRESS_MAX)
			{
				return false;
			}
			
			// Unlike the block download, no length or CRC tokens are added. A CRC reaches the
			// receiver only as the last two payload bytes, which is where EncodeFlashPage places
			// it.
			CtknMessageEncode2(VianetAddress, SerialDefines2.VN2_CTKN_FLASH_PAGE_DOWNLOAD,SerialDefines2.VN2_VOID_PARAM, SerialDefines2.VN2_VOID_PARAM, SerialDefines2.VN2_VOID_PARAM);
			DataMessageEncode2(1);               // MemType = Flash memory
			DataMessageEncode2(0);               // Start Address = 0
			DataMessageEncode2(1);               // Block Size = 64KB - big endian
			DataMessageEncode2((byte)(PageNumber & 0xff)); // Page number
            
			// Exactly 65536 payload tokens are sent, so dataBuffer must hold at least that many
			// elements or the indexer throws; extra elements are ignored.
			for (int i = 0; i < (1 << 16); i++)   
			{
                byte data;
                if (dataBuffer[i] is int)
                {
                    data = (byte)Convert.ToInt32(dataBuffer[i]);
                }
                else
                {
                    data = (byte)dataBuffer[i];
                }
                DataMessageEncode2(data);
			}

			MessageTransmitCount = outBuffer.Count / 2;
			return true;
		}

        public bool MemoryBlockVerifyEncode(uint VianetAddress, uint MemoryAddress, uint BlockSize, int notUsed, int notUsed2)
		{
			if (VianetAddress > SerialDefines2.VN2_ADDRESS_MAX)
			{
				return false;
			}

            // Verify, CRC request and erase share one layout: the command token, then the memory
            // type, a 4-byte address and a 3-byte size written by encodeDataFromOutBuffer, with no
            // payload or CRC tokens.
            CtknMessageEncode2(VianetAddress, SerialDefines2.ENET_CTKN_MEMORY_VERIFY, SerialDefines2.VN2_VOID_PARAM, SerialDefines2.VN2_VOID_PARAM, SerialDefines2.VN2_VOID_PARAM);

			encodeDataFromOutBuffer(MemoryAddress, BlockSize);
            
			return true;
		}

        public bool MemoryBlockCRCRequestEncode(uint VianetAddress, uint MemoryAddress, uint BlockSize, int notUsed, int notUsed2)
        {
            if (VianetAddress > SerialDefines2.VN2_ADDRESS_MAX)
            {
                return false;
            }

            CtknMessageEncode2(VianetAddress, SerialDefines2.ENET_CTKN_MEMORY_CRC_REQUEST, SerialDefines2.VN2_VOID_PARAM, SerialDefines2.VN2_VOID_PARAM, SerialDefines2.VN2_VOID_PARAM);

            encodeDataFromOutBuffer(MemoryAddress, BlockSize);

            return true;
        }
		#endregion	//Member Encode Functions

        public bool MemoryBlockEraseEncode(uint VianetAddress, uint MemoryAddress, uint BlockSize, int notUsed, int notUsed2)
        {
            if (VianetAddress > SerialDefines2.VN2_ADDRESS_MAX)
            {
                return false;
            }

            CtknMessageEncode2(VianetAddress, SerialDefines2.ENET_CTKN_MEMORY_ERASE, SerialDefines2.VN2_VOID_PARAM, SerialDefines2.VN2_VOID_PARAM, SerialDefines2.VN2_VOID_PARAM);

            encodeDataFromOutBuffer(MemoryAddress, BlockSize);

            return true;
        }

        /// <summary>
        /// Appends the memory-type byte 1, the address low byte first in four tokens and the size
        /// in three, then records the token count. Shift binds tighter than &amp;, so each line
        /// takes the next byte. Example: address 0x00012000 gives 0x00, 0x20, 0x01, 0x00.
        /// </summary>
        private void encodeDataFromOutBuffer(uint MemoryAddress, uint BlockSize)
        {
            DataMessageEncode2(1);               // MemType = Flash memory


            DataMessageEncode2((byte)(MemoryAddress & 0xff));
            DataMessageEncode2((byte)(MemoryAddress >> 8 & 0xff));
            DataMessageEncode2((byte)(MemoryAddress >> 16 & 0xff));
            DataMessageEncode2((byte)(MemoryAddress >> 24 & 0xff));

            DataMessageEncode2((byte)(BlockSize & 0xff));
            DataMessageEncode2((byte)(BlockSize >> 8 & 0xff));
            DataMessageEncode2((byte)(BlockSize >> 16 & 0xff));

            MessageTransmitCount = outBuffer.Count / 2;
        }

        #region Data storage
        /// <summary>
        /// The setter replaces the list reference, so later EncodeFlashPage or AddCrcToMemoryBlock
        /// calls clear and refill the caller's own list.
        /// </summary>
        public ArrayList DataBuffer
        {
            set { dataBuffer = value; }
            get { return dataBuffer; }
        }

        public ArrayList OutBuffer
		{
			get { return outBuffer; }
		}

        public ArrayList InBuffer
		{
			get { return inBuffer; }
		}

        public byte DirectAddress
        {
            get { return SerialDefines2.VN2_ADDRESS_DRCT; }
        }

        /// <summary>
        /// Returns the token list that DecodeAll rebuilds on each call.
        /// </summary>
        public ArrayList Tokens
        {
            get { return messageCollection; }
        }
        #endregion

		#region Support subroutines

        // it encodes flash page to right format, calls preEncodeFlashPage(ref ArrayList, CRCType) method
        // if it succeed it adds crc values to the encoded data and returns true
        // otherwice it raise an exeption
        public bool EncodeFlashPage(ref ArrayList outcomingBuffer, CRCType crcType)
        {
            bool result = false;

            if (preEncodeFlashPage(ref outcomingBuffer, crcType))
            {
                dataBuffer.Clear();
                // The CRC covers every element but the last two, which are then overwritten with
                // the CRC high and low bytes, so the buffer keeps its length.
                int crcIndex = outcomingBuffer.Count - 2;   //Don't calculate second crc byte.
                ushort crc16 = SystemTools.GetCRC(outcomingBuffer, crcIndex, crcType);
                for (int i = 0; i < outcomingBuffer.Count; i++)
                {
                    dataBuffer.Add(outcomingBuffer[i]);
                }

                dataBuffer[dataBuffer.Count - 2] = (byte)(crc16 >> 8);
                dataBuffer[dataBuffer.Count - 1] = (byte)crc16;

                result = true;
            }
            else
            {
                // A failed preEncodeFlashPage always throws, so this method never returns false.
                throw new Exception("The buffer is of incorrect size!");
            }
            return result;
        }

        /// <summary>
        /// Copies all but the last two input elements into dataBuffer and appends their CRC, high
        /// byte first, so dataBuffer ends up as long as the input; the input elements must be boxed
        /// bytes.
        /// </summary>
        public void AddCrcToMemoryBlock(ref ArrayList outcomingBuffer)
        {
            ushort CRC = 0;
            dataBuffer.Clear();
            for (int i = 0; i < outcomingBuffer.Count - 2; i++)
            {
                byte data = (byte)outcomingBuffer[i];
                // Uses the same table-driven update from start value 0 as DataMessageEncode2, so
                // the result equals the CrcValue these bytes would produce after a reset.
                CRC = (ushort)((CRC << 8) ^ SystemTools.CrcTable[(CRC >> 8) ^ data]);
                dataBuffer.Add((byte)outcomingBuffer[i]);
            }

            dataBuffer.Add((byte)(CRC >> 8));
            dataBuffer.Add((byte)CRC);

            Logger.Log("MemoryBlock CRC = " + String.Format(":{0:x4}", CRC));
        }

        /// <summary>
        /// Builds dataBuffer like AddCrcToMemoryBlock, but takes the CRC from SystemTools.GetCRC
        /// over a copied byte array and does not log it. With fewer than two elements the array
        /// length is negative and the allocation throws.
        /// </summary>
        public void AddCrcToMemoryBlock2(ref ArrayList outcomingBuffer)
        {
            byte[] data = new byte[outcomingBuffer.Count - 2];
            outcomingBuffer.CopyTo(0, data, 0, data.Length);
            ushort CRC = SystemTools.GetCRC(data);

            dataBuffer.Clear();
            for (int i = 0; i < outcomingBuffer.Count - 2; i++)
            {
                dataBuffer.Add((byte)outcomingBuffer[i]);
            }

            dataBuffer.Add((byte)(CRC >> 8));
            dataBuffer.Add((byte)CRC);
        }


		/// <summary>
		/// Turns a 10-bit value into a token. The high byte is the table entry; the low byte holds
		/// bits 0-6 shifted left with bit 0 clear, as the decoders require. Example: 0x125 gives
		/// low byte (0x125 &lt;&lt; 1) &amp; 0xFE = 0x4A, and bits 7-9 travel only in the table
		/// byte.
		/// </summary>
		private ushort MessageEncode2(uint MessageData)
		{
			MessageData &= 0x3ff;
			ushort result = MessageEncodeTable2[MessageData];
			result <<= 8;
			MessageData <<= 1;
			MessageData &= 0xfe;
			result += (ushort)MessageData;

			return result;
		}

		/// <summary>
		/// Updates the running CRC with the raw byte before encoding it. A byte value never sets
		/// bits 8-9, so the token's type field is 0.
		/// </summary>
		private ushort DataMessageEncode2(byte Data)
		{
			CrcValue = (ushort)((CrcValue << 8) ^ SystemTools.CrcTable[(CrcValue >> 8) ^ Data]);
			ushort encoded = MessageEncode2(Data);
			outBuffer.Add((byte)(encoded >> 8));
			outBuffer.Add((byte)(encoded & 0xff));

			return encoded;
		}

		/// <summary>
		/// Reads the given number of consecutive two-byte tokens and appends each data byte to
		/// DataExchangeBuffer. It stops at the first bad token and keeps the bytes already added.
		/// </summary>
		private bool getTokens(int startIndex, int tokens, VnMessage vMessage)
		{
			bool result = true;
			for (int i = 0; i < tokens; i++)
			{
				if (MessageDecodeDetect2(startIndex, vMessage) == false)
				{
					result = false;
					break;
				}
				
				messageCollection.Add(vMessage);
				vMessage.DataExchangeBuffer.Add(vMessage.VnData);
				startIndex += 2;
			}
			return result;
		}


		#endregion	//Support Routines
	}
}
