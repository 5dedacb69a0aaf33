/*
 * Builds a download package for one device from a file descriptor. The descriptor's parent folder
 * name picks a device type, and the type sets the network version and whether the file is padded
 * for a memory download. Those values go into one TransferDevice holding one TransferFile, plus
 * one Session, all wrapped in a Transfer. Creating a TransferFile reads the whole file at once
 * and, for four device types, stores a load address in Header. Load must run after that, and
 * SetCRC after Load, because SetCRC writes into the last two bytes of the padded buffer.
 */
#region Using References
#region System
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
#endregion

#region PelriRen Project
using PelriRen;
using static PelriRen.SerialDefines;
#endregion

#endregion

namespace Work
{
    #region Class Work

    public class Work
    {
        #region Constructor
        public Work()
        {
        }
        #endregion
        
        #region Public Static Methods
        /// <summary>
        /// The folder name must match a ConnectionDeviceType member name, or Enum.Parse throws.
        /// Direct, VIA1, SS1, SC4, None and numeric values outside the enum fall to the default
        /// branch and return null instead of a Transfer.
        /// </summary>
        public static Transfer BuildTransferDevice(FileVersionInfo fvi)
        {
            List<TransferDevice> transferDevice;
            List<Session> sessions;

            ConnectionDeviceType deviceType = (ConnectionDeviceType)Enum.Parse(typeof(ConnectionDeviceType), fvi.ParentFolder); 

            // The cases form three groups. OLE2, OLE_XL, OLED2 and SC1 use VNet2 with memory
            // download. C2, S86, D16, D12, M86 and IRL2 use VNet2 with no download type. S12, DT22
            // and AH66T use VNet1 with no download type. Every group gets an automatic session.
            switch (deviceType)
            {
                case ConnectionDeviceType.OLE2:
                case ConnectionDeviceType.OLE_XL:
                case ConnectionDeviceType.OLED2:
                    transferDevice = buildTransferDevice(VNetVersion.VNet2, fvi.FilePath, deviceType, DownloadType.Memory,fvi.VersionDot);
                    sessions = buildSession(ModeType.Automatic, deviceType);
                    break;
                case ConnectionDeviceType.SC1:
                    transferDevice = buildTransferDevice(VNetVersion.VNet2, fvi.FilePath, deviceType, DownloadType.Memory,fvi.VersionDot);
                    sessions = buildSession(ModeType.Automatic, deviceType);
                    break;
                case ConnectionDeviceType.C2:
                case ConnectionDeviceType.S86:
                case ConnectionDeviceType.D16:
                case ConnectionDeviceType.D12:
                case ConnectionDeviceType.M86:
                case ConnectionDeviceType.IRL2:
                    transferDevice = buildTransferDevice(VNetVersion.VNet2, fvi.FilePath, deviceType, DownloadType.None, fvi.VersionDot);
                    sessions = buildSession(ModeType.Automatic, deviceType);
                    break;
                case ConnectionDeviceType.S12:
                    transferDevice = buildTransferDevice(VNetVersion.VNet1, fvi.FilePath, deviceType, DownloadType.None, fvi.VersionDot);
                    sessions = buildSession(ModeType.Automatic, deviceType);
                    break;
                case ConnectionDeviceType.DT22:
                case ConnectionDeviceType.AH66T:
                    transferDevice = buildTransferDevice(VNetVersion.VNet1, fvi.FilePath, deviceType, DownloadType.None, fvi.VersionDot);
                    sessions = buildSession(ModeType.Automatic, deviceType);
                    break;
                default:
                    return null;
            }
            return new Transfer(sessions, transferDevice);
        }
        #endregion

        #region Private Static Methods
        /// <summary>
        /// Returns a one-element list whose single device carries one file. The device gets the
        /// version string, but the file's own Version is left empty.
        /// </summary>
        static List<TransferDevice> buildTransferDevice(VNetVersion vNetVersion, string fileName, ConnectionDeviceType deviceType, DownloadType downLoadType, string version)
        {
            // The fixed id 127 becomes ViaNetId, so the device's ToString shows "VNetAddress =
            // 127".
            TransferDevice device = new TransferDevice(127, vNetVersion, deviceType, "Transfer Device", version);

            var transferDevice = new List<TransferDevice>();       // Devices that are to be download are put in this list. 
            transferDevice.Add(device);

            // Constructing the TransferFile opens and reads the file immediately, so a missing
            // file fails here, wrapped by the TransferFile constructor.
            TransferFile tf = new TransferFile(deviceType, fileName, downLoadType, string.Empty);
            device.FileList.Add(tf);
            
            return transferDevice;
        }

        /// <summary>
        /// Wraps a single session in a list to match the Transfer constructor.
        /// </summary>
        static List<Session> buildSession(ModeType modeType, ConnectionDeviceType deviceType ) 
        {
            Session session = new Session(modeType, deviceType);
            var sessions = new List<Session>();
            sessions.Add(session);
            return sessions;
        }
        #endregion Private Static Methods
    }
    #endregion Work

    #region Public Class Transfer
    public class Transfer
    {
        #region Variable Declarations
        List<Session> sessions;
        List<TransferDevice> transferDevice;
        #endregion

        #region Properties
        public List<Session> Sessions
        {
            get
            {
                // The getter never returns null: a null field is replaced by a new empty list that
                // is kept for later reads. The setter accepts null, which the next read turns into
                // an empty list.
                if (sessions == null)
                {
                    sessions = new List<Session>();
                }
                return sessions;
            }
            set
            {
                sessions = value;
            }
        }
        public List<TransferDevice> Devices
        {
            get
            {
                if (transferDevice == null)
                {
                    transferDevice = new List<TransferDevice>();
                }
                return transferDevice;
            }
            set
            {
                transferDevice = value;
            }
        }
        #endregion

        #region Constructor
        public Transfer()
        {
        }

        /// <summary>
        /// Assigns through the properties, so null arguments read back later as empty lists.
        /// </summary>
        public Transfer(List<Session> sessions, List<TransferDevice> transferDevice)
        {
            Sessions = sessions;
            Devices = transferDevice;
        }
        #endregion
    }
    #endregion 

    #region TransferFile

    public class TransferFile
    {
        public string FileName;
        public DownloadType Mode;
        public string Version;
        /// <summary>
        /// Filled only by Load, from Header.
        /// </summary>
        public UInt32 MemoryLocation;
        public byte[] Buffer;
        /// <summary>
        /// Four bytes holding the load address, low byte first.
        /// </summary>
        public byte[] Header;
        public bool CheckCRC = false;
        public bool Skipped = false;

        #region Constructor(s)

        /// <summary>
        /// Any failure while storing the fields or reading the file is rethrown as a general
        /// Exception, with the original as its inner exception.
        /// </summary>
        public TransferFile(ConnectionDeviceType deviceType, string filename, DownloadType mode, string version)
        {
            try
            {
                this.FileName = filename;
                this.Mode = mode;
                this.Version = version;
               
                createTST(deviceType, filename);
            }
            catch (Exception e)
            {
                throw new Exception("Error creating transfer file", e);
            }
        }
        #endregion


        /// <summary>
        /// Only OLE2, OLE_XL, OLED2 and SC1 get a Header and Buffer here. For every other type both
        /// stay null. OLE_XL and OLED2 share one address.
        /// </summary>
        void createTST(ConnectionDeviceType deviceType, string filename)
        {
            switch (deviceType)
            {
                case ConnectionDeviceType.OLE2:
                    createTransfer(filename, 0x1005C000);
                    break;
                case ConnectionDeviceType.OLE_XL:
                case ConnectionDeviceType.OLED2:
                    createTransfer(filename, 0x80008000);
                    break;
                case ConnectionDeviceType.SC1:
                    createTransfer(filename, 0x00008000);
                    break;
            }
        }

        void createTransfer(string filename, UInt32 address)
        {
            FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read);
            // The address 0x1005C000 is stored as {0x00, 0xC0, 0x05, 0x10}.
            this.Header = new byte[4] {
            Convert.ToByte(address & 0xff),  
            Convert.ToByte((address >> 8) & 0xff), 
            Convert.ToByte((address >> 16) & 0xff), 
            Convert.ToByte((address >> 24) & 0xff)
        };
            // The buffer is sized to the whole file, and the int cast limits a single read to
            // under 2 GiB.
            this.Buffer = new byte[file.Length];
            file.Read(this.Buffer, 0, (int)file.Length); // Fill the buffer. 
            file.Close();
        }

        #region Log Entries
        public override string ToString()
        {
            return FileName + "  (Download type = " + Mode + ")";
        }
        #endregion
        
        #region Functional Access
        /// <summary>
        /// Runs only when Buffer is longer than 4 bytes. Otherwise MemoryLocation and Buffer are
        /// left unchanged.
        /// </summary>
        public void Load()
        {
            FileStream fileStream = null;
            try
            {
                if (this.Buffer.Length > 4)
                {
                    MemoryLocation = 0x0;
                    // Rebuilds the address from the high byte down. For Header {0x00, 0xC0, 0x05,
                    // 0x10}: i=3 gives 0x10 then 0x1000, i=2 gives 0x1005 then 0x100500, i=1 gives
                    // 0x1005C0 then 0x1005C000, and adding Header[0] leaves 0x1005C000.
                    for (int i = 3; i > 0; i--)
                    {
                        MemoryLocation += this.Header[i];
                        MemoryLocation <<= 8;
                    }
                    MemoryLocation += this.Header[0];

                    // We add 0xFF to make a minimum of 2 byte availability to compute the CRC. 
                    if (Mode == DownloadType.Memory)
                    {
                        // The padding rounds the buffer up to a multiple of 512 with at least two
                        // 0xFF bytes at the end. 1000 bytes: 1000 % 512 = 488, and 512 - 488 = 24
                        // gives 1024. 1023 bytes: the padding would be 1, so it becomes 513 and
                        // the total is 1536. 1024 bytes: the padding is a full 512, giving 1536.
                        int length = this.Buffer.Length % 512;
                        length = 512 - length;

                        //if requred length is less than 2, add padding of 512.
                        if (length < 2)
                        {
                            length += 512;
                        }
                        int old = this.Buffer.Length;

                        Array.Resize<byte>(ref this.Buffer, old + length); 
                        for (int i = old; i < this.Buffer.Length; i++)
                        {
                            this.Buffer[i] = 0xFF;
                        }
                    }
                }
            }
            finally
            {
                if (fileStream != null) 
                    fileStream.Close();
            }
        }

        /// <summary>
        /// Overwrites the last two bytes, high byte first, so 0x1234 ends the buffer with 0x12,
        /// 0x34. After Load in memory mode those two bytes are always 0xFF padding, never file
        /// data.
        /// </summary>
        public void SetCRC(UInt16 CRC)
        {
            this.Buffer[this.Buffer.Length - 2] = (byte)(CRC >> 8);
            this.Buffer[this.Buffer.Length - 1] = (byte)CRC;
        }
        #endregion
    }
    #endregion TransferFile

    #region public Class TransferDevice
    public class TransferDevice
    {
        #region Variable Declarations

        public List<TransferFile> FileList;
        public ConnectionDeviceType DeviceType;
        public string Name;
        /// <summary>
        /// Set to "dt" for DT22 and "AH66" for AH66T. Every other type keeps the empty string.
        /// </summary>
        public string CmdPrefixHdr = "";
        public UInt32 ViaNetId;
        public VNetVersion ViaNetVersion;
        public PelriRen.SerialDefines2.DeviceCapabilities Capabilities;
        public string Version;
        
        #endregion

        #region Constructor

        public TransferDevice(UInt32 id, VNetVersion viaNetVersion, ConnectionDeviceType deviceType, string Name, string version)
        {
            this.Name = Name;
            this.DeviceType = deviceType;
            ViaNetId = id;
            ViaNetVersion = viaNetVersion;
            FileList = new List<TransferFile>();
            this.Version = version;
            if (DeviceType == ConnectionDeviceType.DT22)
            {
                CmdPrefixHdr = "dt";
            }
            else if(DeviceType == ConnectionDeviceType.AH66T)
            {
                CmdPrefixHdr = "AH66";
            }
        }

        /// <summary>
        /// Leaves Name, Version and the other fields at their defaults and creates only an empty
        /// file list.
        /// </summary>
        public TransferDevice()
        {
            FileList = new List<TransferFile>();
        }
        #endregion

        #region Log Entries
        public override string ToString()
        {
            string s = string.Empty;
            // A null Name also passes this check but adds nothing, since concatenating null
            // appends nothing. A device from buildTransferDevice prints as "Transfer Device (OLE2)
            // VNetAddress = 127".
            if (Name != string.Empty)
            {
                s += Name;
            }
            s += " (" + DeviceType + ")";
            if (ViaNetId != 0)
            {
                s += "   VNetAddress = " + ViaNetId;
            }
            return s;
        }
        #endregion
    }
    #endregion

    #region Enumerations
    /// <summary>
    /// BuildTransferDevice matches folder names against these member names, so renaming a member
    /// changes which folders are recognized. Only 13 of these types produce a Transfer.
    /// </summary>
    public enum ConnectionDeviceType
    {
        Direct = 0,
        C2 = 1,
        VIA1 = 2,
        OLE2 = 3,
        OLE_XL = 4,
        SS1 = 5,
        SC4 = 6,
        S86 = 7,
        SC1 = 8,
        S12 = 9,
        DT22 = 10,
        D16 = 11,
        D12 = 12,
        M86 = 13,
        AH66T = 14,
        IRL2 = 15,
        OLED2 = 16,
        None = 17,
    }

    /// <summary>
    /// Of these, only Memory makes Load pad the buffer.
    /// </summary>
    public enum DownloadType
    {
        None = 0,
        Page = 1,
        Memory = 2,
    }

    public enum ExpectedDelayInRespond
    {
        Standard = 1,
        Short = 3,
        Long = 35,
    }

    public enum ModeType
    {
        None = 0,
        Automatic = 1,
        Manual = 2,
    }
    #endregion
}
