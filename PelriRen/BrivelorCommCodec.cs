/*
 * Converts between byte values and a two-byte word format, and between whole frames and VnMessage
 * tokens. Each word carries a type byte, a payload and a 4-bit check value built from two lookup
 * tables, along with phase bits that decode tests. To build a frame, CtknMessageEncode clears
 * OutBuffer and writes the header word. DataMessageEncode then appends payload words and advances
 * a running CRC-16, which ExtMEncode resets after the header and appends at the end. Bulk payloads
 * are read from dataBuffer, which EncodeByteBuffer or EncodeFlashPage must fill first. On receive,
 * callers fill InBuffer, DecodeHeader and DecodeHeaderExt report how many bytes follow a header,
 * and DecodeAll turns the whole frame into tokens, correcting bulk words and checking their CRC.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using GalbeTo;

namespace PelriRen
{
    /// <summary>
    /// Holds per-instance state: OutBuffer, InBuffer, the decoded tokens, the bulk staging buffer
    /// and the running CRC. Every encode and every DecodeAll reuses these, so a frame must be sent
    /// or read before the next one is built.
    /// </summary>
    public class BrivelorCommCodec : GenericCodec, IVnetCodec
    {
        /// <summary>
        /// Encoded bytes of the last frame built, two per word with the high byte first; replaced
        /// whenever CtknMessageEncode starts a new frame.
        /// </summary>
        public ArrayList OutBuffer 
        {
            get { return outBuffer; }
        }

        /// <summary>
        /// Received bytes to decode; the decoders cast each element to byte, so it must hold boxed
        /// byte values, paired high byte then low byte per word.
        /// </summary>
        public ArrayList InBuffer 
        {
            get { return inBuffer; }
        }

        public byte DirectAddress 
        {
            get { return SerialDefines.VN_ADDRESS_DRCT; }
        }

        /// <summary>
        /// Decoded words of the last DecodeAll call; the collection is emptied near the start of
        /// each call, even one that then fails.
        /// </summary>
        public ArrayList Tokens
        {
            get { return messageCollection; }
        }

        private VNMessageCollection messageCollection;
        private ArrayList outBuffer; 
        private ArrayList  inBuffer;  
        /// <summary>
        /// Payload staging area filled by EncodeByteBuffer or EncodeFlashPage and read by
        /// ExtMEncode.
        /// </summary>
        private byte [] dataBuffer;  
        /// <summary>
        /// Running CRC-16 advanced by DataMessageEncode; ExtMEncode is the only method that resets
        /// and reads it, so values left by Ext1Encode or Ext2Encode are discarded at the next bulk
        /// frame.
        /// </summary>
        private ushort CrcValue;  
        private byte  [] SerialOutBuffer = new byte [SerialDefines.ELANCOMM_MESSAGE_LENGTH_MAX * 2];

        /// <summary>
        /// Size of the last frame built: 1, 2 and 3 words for the header-only, EXT8 and EXT16
        /// encoders; ExtMEncode counts it differently.
        /// </summary>
        private int MessageTransmitCount;

        public BrivelorCommCodec()
        {
            messageCollection = new VNMessageCollection();
            outBuffer = new ArrayList();
            inBuffer = new ArrayList();

            outBuffer.Clear();
            inBuffer.Clear();

            // One slot larger than VN_BLOCK_SIZE_MAX so a page CRC fits in its last two indexes,
            // VN_BLOCK_SIZE_MAX - 1 and VN_BLOCK_SIZE_MAX.
            dataBuffer = new byte[SerialDefines.VN_BLOCK_SIZE_MAX + 1];
        }

        #region Encode

        /// <summary>
        /// Builds one transmit word from a type-and-payload value. The 0x0400 bit is set before the
        /// check nibble is computed, so the check covers it. The nibble comes from DecodeFirstTable
        /// on the value shifted right by four, then DecodeSubsequentTable on the low nibble
        /// combined with that result. The high byte takes the value shifted up by six plus the
        /// phase bit. The low byte takes the check nibble and low value bits, shifted left once so
        /// bit 0 stays clear.
        /// </summary>
        private ushort MessageEncode(UInt32 MessageData) 
        {
            ushort ProcessedMessage;
            byte Accum;

            MessageData &= SerialDefines.VN_MESSAGE_MASK;
            MessageData |= 0x0400;

            Accum = DecodeFirstTable[MessageData >> 4];
            Accum = DecodeSubsequentTable[((MessageData << 4) & 0xF0) + Accum];

            ProcessedMessage = (ushort)(MessageData << 6);
            ProcessedMessage &= SerialDefines.VN_BYTE_HI_MASK;
            ProcessedMessage |= SerialDefines.VN_PHASE_SET;
            ProcessedMessage += (ushort)(((MessageData << 4) + Accum) << 1 & 0xFE);

            return ProcessedMessage;
        }

        /// <summary>
        /// Appends one data word to OutBuffer, high byte first. The CRC is advanced with the raw
        /// byte rather than the encoded word, which is what ReceiveDataCorrection recomputes from
        /// decoded payload bytes.
        /// </summary>
        private ushort DataMessageEncode( byte Data )
        {
            ushort Encoded;

            CrcValue = (ushort)((CrcValue << 8) ^ SystemTools.CrcTable[(byte)((CrcValue >> 8) ^ Data)]);
            Encoded = MessageEncode( (UInt32)SerialDefines.VN_OVERLAY_DATA + Data );

            outBuffer.Add((byte)(Encoded >> 8));
            outBuffer.Add((byte)(Encoded & 0xFF));

            return Encoded;
        }

        /// <summary>
        /// Reads data[0] and data[1] as a header word and returns how many more bytes the frame
        /// carries. It returns -1 for a failed phase or check test, a data word, a NACK or an
        /// unknown type. Since MessageLength stays 0, the results are fixed: RTKN and RTKN1 give 0,
        /// CCMD8 2, CCMD16 4, CCMD32 6 and CCMDM -4. decodeHeader is cleared only for positive
        /// results and is otherwise left as passed in.
        /// </summary>
        public override int DecodeHeader(byte[] data, ref bool decodeHeader)
        {
            int MessageLength = 0;

            byte ReceivedHiByte = data[0];
            byte ReceivedLoByte = data[1];

			int result = -1;

            UInt16 RawMessage = (UInt16)((ReceivedHiByte << 8) + ReceivedLoByte);

            // Rejects the word when any VN_PHASE_MASK bit is set or the VN_PHASE_SET bit is
            // missing.
            if (((RawMessage & SerialDefines.VN_PHASE_MASK) > 0) ||
				(0 == (RawMessage & SerialDefines.VN_PHASE_SET)))
            {
				Logger.Log( "DecodeHeader returns result = " + result.ToString() +  " where ((RawMessage & 0x0001) > 0) || (0 == (RawMessage & 0x0100))");
                return result;
            }

            // Undoes the transmit packing: shifts out the phase bit, realigns the high byte using
            // VN_PHASE_DET, keeps the received low byte and shifts once more, leaving the payload
            // above a low check nibble. After the last shift the value is at most 0x7FFF, so
            // ProcessedMessage >> 8 stays within the 128 entries of DecodeFirstTable.
            UInt16 ProcessedMessage = (ushort)(RawMessage >> 1);

            ProcessedMessage |= SerialDefines.VN_PHASE_DET;
            ProcessedMessage &= SerialDefines.VN_BYTE_HI_MASK;
            ProcessedMessage += (ushort)(RawMessage & SerialDefines.VN_BYTE_LO_MASK);
            ProcessedMessage >>= 1;

            byte Accum = DecodeFirstTable [ProcessedMessage >> 8];
            Accum = DecodeSubsequentTable [(ProcessedMessage & 0xF0) + Accum];

            // The recomputed check must equal the received low nibble exactly; no correction is
            // tried on this path.
            if ((ProcessedMessage & SerialDefines.VN_ACCUM_MASK) != Accum)
            {
				Logger.Log( "DecodeHeader: returns result = " + result.ToString() + " where (ProcessedMessage & 0x000F) != Accum" );
                return result;
            }

            ProcessedMessage >>= SerialDefines.VN_ACCUM_BITS;
            ProcessedMessage &= SerialDefines.VN_MESSAGE_MASK;

			byte HeaderType = (byte)(ProcessedMessage >> 8);
			Logger.Log( "DecodeHeader: headerType=" + String.Format("{0:x4}", HeaderType));

            switch (HeaderType)
            {
                case SerialDefines.VN_TYPE_RTKN:
					Logger.Log( "DecodeHeader: ProcessedMessage & SerialDefines.VN_RTKN_MASK=" + String.Format("{0:x4}", (ProcessedMessage & SerialDefines.VN_RTKN_MASK)) );

                    // For this header type the low bits select the frame kind; every payload word
                    // is two bytes, hence the multiples of two.
                    switch (ProcessedMessage & SerialDefines.VN_RTKN_MASK)
                    {
                        case SerialDefines.VN_RTKN:
                        case SerialDefines.VN_RTKN1:
                            result = MessageLength;
							break;

                        case SerialDefines.VN_CCMD8:
                            result = MessageLength + (2 * 1);
							break;

                        case SerialDefines.VN_CCMD16:
                            result = MessageLength + (2 * 2);
							break;

                        case SerialDefines.VN_CCMD32:
                            result = MessageLength + (2 * 3);
							break;

                        // Bulk frames give a negative result and leave decodeHeader set, because
                        // their length comes from the two size words that follow.
                        case SerialDefines.VN_CCMDM:
                            result = MessageLength - (2 * 2);
							break;

                        case SerialDefines.VN_NACK:
							Logger.Log( "DecodeHeader: NACK received" );
							break;
                    }
                    if (result > 0)
                        decodeHeader = false;
                    break;

                case SerialDefines.VN_TYPE_OVL:
                    result = MessageLength;
                    break; 

                case SerialDefines.VN_TYPE_DATA:
                    result = -1;
                    break;
            }
            
            return result;
        }

		/// <summary>
		/// Sizes a bulk frame from its two size words (four bytes), low byte first, each passed
		/// through single-bit correction. After the size words the frame holds ExtM, the
		/// destination, the data words and two CRC words, so the remaining byte count is (size + 4)
		/// * 2. For example, size 0x0110 = 272 gives 552. A list of any other length gives 0, and a
		/// size word whose corrected type byte is non-zero counts as 0.
		/// </summary>
		public int DecodeHeaderExt(List<byte> bytes)
		{
			int msgLen = 0;
			if (bytes.Count == 4)
			{
				byte lo = singleMessageDecodeCorrect(bytes[0], bytes[1]);
				byte hi = singleMessageDecodeCorrect(bytes[2], bytes[3]);

				msgLen = ((((hi << 8) + lo) + 4) * 2);
			}

			return msgLen;
		}

		/// <summary>
		/// Table-driven 32-bit CRC over the first size bytes, starting from all ones (-1) and
		/// shifting the remainder right by eight each step. The result is the two's-complement
		/// negation of the final remainder, not its bitwise complement. size is not checked against
		/// data.Length, and size 0 returns 0.
		/// </summary>
		public static Int32 getCRC32(byte[] data, Int32 size)
		{
			Int32 word = 0;
			Int32 remainder = 0;
			Int32 tempRemainder = -1;
	
			for(int Index=0; Index < size; Index++)
			{
				word = data[Index];

				remainder = (SystemTools.CrcTable[(byte)(word ^ tempRemainder)] ^ ((tempRemainder >> 8) & 0xffffff));
				tempRemainder = remainder;
			}

			return -remainder;
		}

        /// <summary>
        /// The count is capped to the bytes after startIndex.
        /// </summary>
        public static UInt16 GetCRC( byte[] data, int startIndex, int numberOfBytes )
        {
            // Zero start value with no final XOR. Running the same update over the data followed
            // by its CRC, high byte then low, is what DecodeAll expects to end at zero. A
            // startIndex past the end makes the count negative, so the result stays 0.
            UInt16 result = 0;
			if (numberOfBytes > data.Length - startIndex) {
				numberOfBytes = data.Length - startIndex;
			}

			for ( int i = 0; i < numberOfBytes; i++ )
	        {
			    result = ( UInt16 ) ((result << 8) ^ SystemTools.CrcTable[result >> 8 ^ data [startIndex + i]]);
		    }
            return result;
        } 

        /// <summary>
        /// Same CRC over an ArrayList; each element is unboxed as byte, so any other boxed type
        /// throws InvalidCastException.
        /// </summary>
        public static UInt16 GetCRC( ArrayList data, int startIndex, int numberOfBytes )
        {
            UInt16 result = 0;
			if (numberOfBytes > data.Count - startIndex) {
				numberOfBytes = data.Count - startIndex;
			}

            for ( int i = 0; i < numberOfBytes; i++ )
            {
                result = ( UInt16 ) ((result << 8) ^ SystemTools.CrcTable [result >> 8 ^ (byte)data [startIndex + i]]);
            }
            return result;
        } 
        
        /// <summary>
        /// Starts a new frame by clearing OutBuffer and writing a single header word:
        /// VN_OVERLAY_CTKN plus the address shifted left by three plus the token value.
        /// Out-of-range values return false and leave OutBuffer untouched, and ext1 to ext3 are not
        /// used. The other encoders call this first, so every encode discards the previous frame.
        /// </summary>
        public bool CtknMessageEncode(UInt32 Address, UInt32 Ctkn, UInt32 ext1, int ext2, int ext3 ) 
        {
            if (Ctkn > SerialDefines.VN_CTKN_MAX) 
            {
                return false;
            }

            if (Address > SerialDefines.VN_ADDRESS_MAX) 
            {
                return false;
            }

            ushort Encoded = MessageEncode(SerialDefines.VN_OVERLAY_CTKN + (Address << 3) + Ctkn);

            outBuffer.Clear();
            outBuffer.Add((byte)(Encoded >> 8));
            outBuffer.Add((byte)(Encoded & 0xFF));

            MessageTransmitCount = 1;

            return true;
        }

        /// <summary>
        /// EXT8 frame: a VN_CCMD8 header followed by one data word holding the low byte of Ext1,
        /// two words in all. This matches the 2 bytes DecodeHeader reports for CCMD8. CrcValue is
        /// advanced but neither reset nor sent.
        /// </summary>
        public bool Ext1Encode(UInt32 Address, UInt32 Ext1, UInt32 notUsed1, int notUsed2, int notUsed3) 
        {
            if (Ext1 > SerialDefines.VN_CMD1_MAX)
            {
                return false;
            }

            if (Address > SerialDefines.VN_ADDRESS_MAX) 
            {
                return false;
            }

            CtknMessageEncode(Address, SerialDefines.VN_CCMD8, 0xFF, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM );
            DataMessageEncode((byte)Ext1);

            MessageTransmitCount = 2;

            return true;
        }  

        /// <summary>
        /// EXT16 frame: a VN_CCMD16 header followed by Ext2 and Ext2Dest as two data words. This
        /// matches the 4 bytes DecodeHeader reports and the two words DecodeAll reads. Only the low
        /// byte of Ext2Dest is sent, and it is not range-checked.
        /// </summary>
        public bool Ext2Encode(UInt32 Address, UInt32 Ext2, UInt32 Ext2Dest, int notUsed1, int notUsed2) 
        {
            if (Ext2 > SerialDefines.VN_CMD2_MAX)
            {
                return false;
            }

            if (Address > SerialDefines.VN_ADDRESS_MAX) 
            {
                return false;
            }

            CtknMessageEncode(Address, SerialDefines.VN_CCMD16, 0xFF, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM);
            DataMessageEncode((byte)Ext2);
            DataMessageEncode((byte)Ext2Dest);

            MessageTransmitCount = 3;    
            
            return true;
        }

        /// <summary>
        /// Bulk frame: a VN_CCMDM header, the size low then high byte, ExtM, ExtMDest,
        /// outBufferSize payload bytes from dataBuffer, then the CRC-16 high then low. The CRC is
        /// reset after the header, so it covers the size bytes through the payload, the same span
        /// DecodeAll feeds to its CRC. dataBuffer must already be filled, and a size above
        /// VN_BLOCK_SIZE_MAX + 1 throws IndexOutOfRangeException.
        /// </summary>
        public bool ExtMEncode(UInt32 Address, UInt32 ExtM, UInt32 ExtMDest, int outBufferSize, int notUsed ) 
        {
            if (ExtM > SerialDefines.VN_CMDM_MAX) 
            {
                return false;
            }             

            if (Address > SerialDefines.VN_ADDRESS_MAX) 
            {
                return false;
            }

            // Set the defaults for downloading the firmware
            if (outBufferSize == SerialDefines.VN1_VOID_PARAM)
            {
                // Selects the whole staging buffer, so a page staged by EncodeFlashPage is sent
                // together with its page CRC.
                outBufferSize = SerialDefines.VN_BLOCK_SIZE_MAX + 1;
            }

            CtknMessageEncode(Address, SerialDefines.VN_CCMDM, 0xFF, SerialDefines.VN1_VOID_PARAM, SerialDefines.VN1_VOID_PARAM);  
            
            CrcValue = 0;
            // The size goes low byte first, the order DecodeAll and DecodeHeaderExt rebuild it in;
            // sizes above 65535 lose their upper bits.
            DataMessageEncode((byte)(outBufferSize & 0xFF));
            DataMessageEncode((byte)((outBufferSize >> 8) & 0xFF));
            DataMessageEncode((byte)ExtM);
            DataMessageEncode((byte)ExtMDest);
            
            for (int i = 0; i < outBufferSize; i++)
            {
                DataMessageEncode(dataBuffer[i]);
            }

            UInt16 sum = CrcValue;

            DataMessageEncode((byte)(sum >> 8));
            DataMessageEncode((byte)(sum & 0xFF));

            // This counts OutBuffer bytes, not words. For 10 payload bytes OutBuffer holds 17
            // words, or 34 bytes, so the count is 41.
            MessageTransmitCount = (outBuffer.Count ) + 7;
                        
            return true;
        }

        /// <summary>
        /// Copies buffer into the front of dataBuffer for a later ExtMEncode. Slots beyond
        /// buffer.Count keep earlier contents, and more than VN_BLOCK_SIZE_MAX + 1 bytes throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void EncodeByteBuffer(List<Byte> buffer)
        {
            // Copy the bytes
            for (int i = 0; i < buffer.Count; i++)
            {
                dataBuffer[i] = buffer[i];
            }

        }

        /// <summary>
        /// Stages a full-size page into dataBuffer with a CRC-16 in its last two slots; each
        /// element must be a boxed byte.
        /// </summary>
        public bool EncodeFlashPage(ArrayList outcomingBuffer)
        {            
            // The buffer contens SerialDefines.VN_BLOCK_SIZE_MAX + 1 bytes and two of them are dedicated for the CRC. 
            // If not matching - return false;

            if(SerialDefines.VN_BLOCK_SIZE_MAX + 1 != outcomingBuffer.Count)
            {
                return false;
            }

            UInt16 sum = 0;
            // Only the first VN_BLOCK_SIZE_MAX - 1 bytes are summed and copied, and the last two
            // input entries are replaced by the CRC. This page CRC starts from zero and travels
            // inside the payload, apart from the frame CRC that ExtMEncode adds.
            for (int i = 0; i < SerialDefines.VN_BLOCK_SIZE_MAX - 1; i++)
            {
                sum = (ushort)(((sum) << 8) ^ SystemTools.CrcTable [(byte)((sum >> 8) ^ ((byte)outcomingBuffer [i]))]);
                dataBuffer [i] = (byte)outcomingBuffer[i];
            };
            
            dataBuffer [SerialDefines.VN_BLOCK_SIZE_MAX - 1] = (byte)(sum >> 8);
            dataBuffer [SerialDefines.VN_BLOCK_SIZE_MAX    ] = (byte)(sum);

            return true;
        }

        /// <summary>
        /// Accepts a page of any length up to VN_BLOCK_SIZE_MAX + 1. preEncodeFlashPage appends a
        /// CRC when at least four slots are free and pads the rest with 0xFF, changing the caller's
        /// list, so on success the list holds exactly VN_BLOCK_SIZE_MAX + 1 entries and size here
        /// is VN_BLOCK_SIZE_MAX - 1. The CRC from SystemTools.GetCRC for crcType then fills the
        /// last two slots of dataBuffer. A longer list makes preEncodeFlashPage fail, which throws
        /// here, so this method never returns false.
        /// </summary>
        public bool EncodeFlashPage(ref ArrayList outcomingBuffer, CRCType  crcType)
        {
            bool retVal = false;
            if(preEncodeFlashPage( ref outcomingBuffer, crcType ))
            {
                int size = outcomingBuffer.Count - 2;
                ushort sum = SystemTools.GetCRC( outcomingBuffer, size, crcType );

                for (int i = 0; i < size; i++)
                {
                    dataBuffer[i] = (byte)outcomingBuffer[i];
                }

                dataBuffer[SerialDefines.VN_BLOCK_SIZE_MAX - 1] = (byte)(sum >> 8);
                dataBuffer[SerialDefines.VN_BLOCK_SIZE_MAX    ] = (byte)(sum);

                retVal = true;
            }
            else
            {
                throw new Exception("The buffer is of incorrect size!");
            }

            return retVal;
        }
        #endregion

        #region Decode
        
        /// <summary>
        /// Decodes the word at startIndex and startIndex + 1 of InBuffer without correction. It
        /// returns false when fewer than two bytes remain, the phase bits are wrong, the check
        /// nibble differs or the type is not one of the four handled. Only the fields of the
        /// decoded type are written, so other fields keep values from earlier words; VnType is set
        /// even when the call then fails on an unknown type.
        /// </summary>
        public bool MessageDecodeDetect (int startIndex, VnMessage InMessage)
        {
            if (InBuffer.Count <= startIndex + 1)
            {
				Logger.Log( "Incorrect number of bytes received" );
                return false;
            }

            byte ReceivedHiByte = (byte)InBuffer[startIndex];
            byte ReceivedLoByte = (byte)InBuffer[startIndex + 1];

            UInt16 RawMessage = (UInt16)((ReceivedHiByte << 8) + ReceivedLoByte);

            if (((RawMessage & SerialDefines.VN_PHASE_MASK) > 0) ||
                (0 == (RawMessage & SerialDefines.VN_PHASE_SET)))
            {
				Logger.Log( "MessageDecodeDetect: Phase error in bytes received" );
				return false;
            }

            UInt16 ProcessedMessage = (UInt16)(RawMessage >> 1);
            ProcessedMessage |= SerialDefines.VN_PHASE_DET;
            ProcessedMessage &= SerialDefines.VN_BYTE_HI_MASK;
            ProcessedMessage += (UInt16)(RawMessage & SerialDefines.VN_BYTE_LO_MASK);
            ProcessedMessage >>= 1;

            byte Accum = DecodeFirstTable[ProcessedMessage >> 8];
            Accum = DecodeSubsequentTable[(ProcessedMessage & 0xF0) + Accum];

            if ((ProcessedMessage & SerialDefines.VN_ACCUM_MASK) != Accum) 
            {
				Logger.Log( "MessageDecodeDetect: Decode error in bytes received" );
				return false;
            }

            ProcessedMessage >>= SerialDefines.VN_ACCUM_BITS;
            ProcessedMessage &= SerialDefines.VN_MESSAGE_MASK;

            InMessage.VnType = (byte)(ProcessedMessage >> 8);
			Logger.Log( "MessageDecodeDetect: Decoded() (" + String.Format("{0:x4}", ProcessedMessage) +")" );

            switch (InMessage.VnType)
            {
                case SerialDefines.VN_TYPE_OVL:
                    InMessage.VnData = (byte)(ProcessedMessage & 0xFF);
                    break;

                case SerialDefines.VN_TYPE_CTKN:
                    // The address is read from above the low three bits, where CtknMessageEncode
                    // placed it.
                    InMessage.VnAddress = (byte)((ProcessedMessage >> 3) & SerialDefines.VN_ADDRESS_MASK);
                    InMessage.VnCommand = (byte)(ProcessedMessage & SerialDefines.VN_CTKN_MASK);
                     break;

                case SerialDefines.VN_TYPE_RTKN:
                    InMessage.VnAddress = (byte)((ProcessedMessage >> 3) & SerialDefines.VN_ADDRESS_MASK);
                    InMessage.VnCommand = (byte)(ProcessedMessage & SerialDefines.VN_RTKN_MASK);
                    break;

                case SerialDefines.VN_TYPE_DATA:
                    InMessage.VnData = (byte)(ProcessedMessage & 0xFF);
                    break;

                default: 
					Logger.Log( "MessageDecodeDetect: could not recognize VnType, returning false" );
					return false;
            }

            return true;
        }

        /// <summary>
        /// Decodes one word from two bytes with correction, without the phase or check tests. The
        /// third table lookup folds in the received check nibble, giving a syndrome from 0 to 15.
        /// SyndromeMap turns it into a mask with at most one bit set, so at most one bit is
        /// flipped, and syndrome 0 changes nothing. Returns the payload byte when the type byte is
        /// zero, otherwise 0, so a zero result cannot be told apart from a rejected word.
        /// </summary>
        private byte singleMessageDecodeCorrect(byte b1, byte b2)
        {
            byte result = 0;
            UInt16 RawMessage = (UInt16) ((UInt16)(b1 << 8) + b2);

            UInt16 ProcessedMessage = (UInt16)(RawMessage >> 1);
            ProcessedMessage |= SerialDefines.VN_PHASE_DET;
            ProcessedMessage &= SerialDefines.VN_BYTE_HI_MASK;
            ProcessedMessage += (UInt16)(RawMessage & SerialDefines.VN_BYTE_LO_MASK);
            ProcessedMessage >>= 1;

            byte Accum = DecodeFirstTable[ProcessedMessage >> 8];
            Accum = DecodeSubsequentTable[(ProcessedMessage & 0xF0) + Accum];
            Accum = DecodeSubsequentTable[((ProcessedMessage << 4) & 0xF0) + Accum];
            ProcessedMessage ^= SyndromeMap[Accum];

            ProcessedMessage >>= SerialDefines.VN_ACCUM_BITS;
            ProcessedMessage &= SerialDefines.VN_MESSAGE_MASK;

            if(0 == (ProcessedMessage >> 8))
            {
                result = (byte)(ProcessedMessage & 0xFF);
            }

            return result;

        }

        /// <summary>
        /// Applies the same corrected decode to InBuffer and fills InMessage by type; unknown types
        /// leave every field but VnType unchanged. There is no bounds check, so startIndex + 1 must
        /// lie inside InBuffer. The return value is false in every case, so results arrive only
        /// through InMessage.
        /// </summary>
        public bool MessageDecodeCorrect (int startIndex, VnMessage InMessage)
        {
            UInt16 RawMessage = (UInt16)(((byte)InBuffer[startIndex] << 8) + (byte)InBuffer[startIndex + 1]);

            UInt16 ProcessedMessage = (UInt16)(RawMessage >> 1);
            ProcessedMessage |= SerialDefines.VN_PHASE_DET;
            ProcessedMessage &= SerialDefines.VN_BYTE_HI_MASK;
            ProcessedMessage += (UInt16)(RawMessage & SerialDefines.VN_BYTE_LO_MASK);
            ProcessedMessage >>= 1;

            byte Accum = DecodeFirstTable[ProcessedMessage >> 8];
            Accum = DecodeSubsequentTable[(ProcessedMessage & 0xF0) + Accum];
            Accum = DecodeSubsequentTable[((ProcessedMessage << 4) & 0xF0) + Accum];
            ProcessedMessage ^= SyndromeMap[Accum];

            ProcessedMessage >>= SerialDefines.VN_ACCUM_BITS;
            ProcessedMessage &= SerialDefines.VN_MESSAGE_MASK;

            InMessage.VnType = (byte)(ProcessedMessage >> 8);          

            switch (InMessage.VnType) 
            {
                case SerialDefines.VN_TYPE_OVL:  
                    InMessage.VnData = (byte)(ProcessedMessage & 0xFF);
                    break;

				case SerialDefines.VN_TYPE_CTKN:
                    InMessage.VnAddress = (byte)((ProcessedMessage >> 3) & SerialDefines.VN_ADDRESS_MASK);
                    InMessage.VnCommand = (byte)(ProcessedMessage & SerialDefines.VN_CTKN_MASK);
                     break;

                case SerialDefines.VN_TYPE_RTKN:
                    InMessage.VnAddress = (byte)((ProcessedMessage >> 3) & SerialDefines.VN_ADDRESS_MASK);
                    InMessage.VnCommand = (byte)(ProcessedMessage & SerialDefines.VN_RTKN_MASK);
                    break;

                case SerialDefines.VN_TYPE_DATA:
                    InMessage.VnData = (byte)(ProcessedMessage & 0xFF);
                    break;
            }

            return false;
        }

        /// <summary>
        /// Decodes one word with correction and advances crcWord with its VnData, using the same
        /// update as DataMessageEncode. Feeding the size, ExtM, destination, payload and CRC words
        /// of an intact bulk frame therefore ends with crcWord at zero.
        /// </summary>
        public void ReceiveDataCorrection(int startIndex, ref ushort crcWord, VnMessage InMessage)
        {
            MessageDecodeCorrect( startIndex, InMessage);
            crcWord = (ushort)((crcWord << 8) ^ SystemTools.CrcTable[(byte)((crcWord >> 8) ^ InMessage.VnData)]);
        }

        /// <summary>
        /// Decodes the whole of InBuffer into vMessage; messageCollection keeps a copy of each
        /// token as it is decoded. The return value is false on a header word that fails to
        /// decode, or on a failed EXTM size or CRC check.
        /// </summary>
        public bool DecodeAll(VnMessage vMessage)
        {
            bool retVal = true;
            ushort crc = 0;
            
            int index = 0;

            // The header is decoded strictly and its result kept, but the collections are emptied
            // before returning, so a failed call still leaves Tokens and DataExchangeBuffer empty.
            retVal = MessageDecodeDetect(index, vMessage);
            index += 2;

            // Clear the message container
            messageCollection.Clear();
            vMessage.DataExchangeBuffer.Clear();
            if (retVal == false)
                return retVal;

            // The branch follows the command bits of the header; a command not listed returns true
            // with nothing collected.
            switch (vMessage.VnCommand)
            {
                // CTKN or RTKN
                case SerialDefines.VN_RTKN:
                case SerialDefines.VN_RTKN1:

                    vMessage.VnType = SerialDefines.VN_TYPE_RTKN;
                    messageCollection.Add(vMessage);
                    break;

                // EXT8
                case SerialDefines.VN_CCMD8:

                    // The single EXT8 payload word sits at index 2.
                    MessageDecodeDetect(index, vMessage);
                    vMessage.DataExchangeBuffer.Add(vMessage.VnData);
                    messageCollection.Add(vMessage);
                    break;

                // EXT16
                case SerialDefines.VN_CCMD16:

                    int size16 = 2;
                    // The two EXT16 payload words sit at indexes 2 and 4.
                    for (int i = index; i < (index + (size16 * 2)); i += 2)
                    {
                        MessageDecodeDetect(i, vMessage);
                        vMessage.DataExchangeBuffer.Add(vMessage.VnData);
                        messageCollection.Add(vMessage);
                    }
                    break;

                // EXT32
                case SerialDefines.VN_CCMD32:

                    // The three EXT32 payload words sit at indexes 2, 4 and 6.
                    int size32 = 3;
                    for (int i = index; i < (index + (size32 * 2)); i += 2)
                    {
                        MessageDecodeDetect(i, vMessage);
                        vMessage.DataExchangeBuffer.Add(vMessage.VnData);
                        messageCollection.Add(vMessage);
                    }
                    break;

                // EXTM
                case SerialDefines.VN_CCMDM:

                    // Bulk words use corrected decoding, and every word from the size onward goes
                    // through the CRC.
                    ushort receivedSize = 0;
                    ReceiveDataCorrection(index, ref crc, vMessage);
                    index += 2;

                    receivedSize = vMessage.VnData;

                    ReceiveDataCorrection(index, ref crc, vMessage);
                    index += 2;

                    // The size is rebuilt low byte first, as ExtMEncode sends it. A size of 0 is
                    // accepted only when the frame holds exactly 65536 words beyond its seven
                    // fixed ones.
                    receivedSize += (ushort)(vMessage.VnData * 0x100);

                    if (0 == receivedSize)
                    {
                        if (65536 != (InBuffer.Count / 2 - 7))
                        {
                            // Something is wrong !
                            retVal = false;
                            break;
                        }
                    }

                    // The frame must hold the data words and the CRC that the size gives.
                    if (InBuffer.Count / 2 - 7 < receivedSize)
                    {
                        retVal = false;
                        break;
                    }

                    //  EXT0..7 not used
                    ReceiveDataCorrection(index, ref crc, vMessage);
                    index += 2;

                    ReceiveDataCorrection(index, ref crc, vMessage);
                    index += 2;

                    vMessage.DataExchangeBuffer.Clear();

                    for (int i = index; i < (index + receivedSize * 2); i += 2)
                    {
                        ReceiveDataCorrection(i, ref crc, vMessage);
                        vMessage.DataExchangeBuffer.Add(vMessage.VnData);
                        messageCollection.Add(vMessage);
                    }

                    index += receivedSize * 2;

                    // The two CRC words go through the CRC too, high byte first. An intact frame
                    // leaves crc at zero; any other value fails the call, while the decoded tokens
                    // stay collected.
                    ReceiveDataCorrection(index, ref crc, vMessage);
                    index += 2;

                    ReceiveDataCorrection(index, ref crc, vMessage);

                    if (0 != crc)
                    {
                        retVal = false;
                    }

                    break;
            }
            return retVal;
        }
        #endregion


        #region Codec tables and variables

        /// <summary>
        /// 128 entries, all from 0 to 15, giving the first step of the check nibble. Encode indexes
        /// it with the value shifted right by four, and decode with the high byte of the value that
        /// still carries its check nibble.
        /// </summary>
        static byte[] DecodeFirstTable = 
		{
			0,  3,  6,  5, 12, 15, 10, 9, 11, 8, 13, 14,  7,  4,  1,  2,
			5,  6,  3,  0,  9, 10, 15,12, 14, 13,  8, 11,  2,  1,  4,  7,
			10,  9,  12, 15,  6,  5,  0,  3,  1,  2,  7,  4, 13, 14, 11,  8,
			15, 12,  9, 10,  3,  0,  5,  6,  4,  7,  2,  1,  8, 11, 14, 13,
			7,  4,  1,  2, 11,  8, 13, 14, 12, 15, 10,  9,  0,  3,  6,  5,
			2,  1,  4,  7, 14, 13,  8, 11,  9, 10, 15, 12,  5,  6,  3,  0,
			13,  14,  11,  8,  1,  2,  7,  4,  6,  5,  0,  3, 10,  9,  12, 15,
			8, 11,  14,  13,  4,  7,  2,  1,  3,  0,  5,  6, 15, 12,  9,  10,
		};


		/// <summary>
		/// 256 entries, all from 0 to 15, indexed by a nibble in the upper four bits plus the
		/// running check value, so indexes stay within 0 to 255. Encode and strict decode make one
		/// lookup, and corrected decode makes two.
		/// </summary>
		static byte[] DecodeSubsequentTable = 
		{
			0,  3,  6,  5, 12, 15, 10, 9, 11, 8, 13, 14,  7,  4,  1,  2,
			3,  0,  5,  6, 15, 12,  9, 10,  8,  11,  14,  13,  4,  7,  2,  1,
			6,  5,  0,  3, 10,  9,  12, 15, 13,  14,  11,  8,  1,  2,  7,  4,
			5,  6,  3,  0,  9,  10,  15, 12, 14, 13,  8, 11,  2,  1,  4,  7,
			12, 15, 10,  9,  0,  3,  6,  5, 7, 4,  1,  2, 11,  8, 13,  14,
			15,  12,  9, 10,  3,  0,  5,  6,  4,  7,  2,  1,  8, 11, 14, 13,
			10,  9,  12, 15,  6,  5,  0,  3,  1,  2,  7,  4, 13, 14, 11,  8,
			9, 10,  15, 12,  5,  6,  3,  0,  2,  1,  4,  7, 14,  13,  8,  11,
			11,  8,  13,  14,  7,  4,  1,  2,  0, 3,  6,  5, 12, 15, 10,  9,  
			8,  11,  14, 13,  4,  7,  2,  1,  3,  0,  5,  6, 15,  12,  9,  10,
			13,  14,  11,  8,  1,  2,  7,  4, 6, 5,  0,  3, 10,  9,  12, 15,
			14,13,  8,  11,  2,  1,  4,  7, 5,  6,  3,  0, 9,  10,  15,  12,
			7,  4,  1,  2,  11,  8,  13,  14,  12, 15,  10,  9,  0, 3,  6, 5,
			4,  7,  2,  1,  8,  11, 14,  13, 15,  12,  9, 10,  3, 0,  5, 6,
			1,  2,  7,  4, 13,  14,  11,  8, 10,  9,  12,  15,  6, 5,  0, 3,
			2,  1,  4,  7, 14,  13, 8,  11,  9, 10,  15,  12,  5,  6, 3, 0,

		};

		/// <summary>
		/// One mask per syndrome value from 0 to 15, each either zero or a single bit, XORed into
		/// the word by the corrected decoders.
		/// </summary>
		static ushort[] SyndromeMap =
		{
			0x0000, 0x0800, 0x1000, 0x0001, 0x2000, 0x0010, 0x0002, 0x0040,
			0x4000, 0x0400, 0x0020, 0x0008, 0x0004, 0x0200, 0x0080, 0x0100
		};
        #endregion
    }
}
