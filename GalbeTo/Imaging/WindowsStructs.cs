using System.Runtime.InteropServices;

namespace GalbeTo.Imaging
{
    public class WindowsStructs
    {
        /// <summary>
        /// One 32 bpp pixel as it lies in memory (blue, green, red, alpha).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Color32
        {
            public byte Blue;
            public byte Green;
            public byte Red;
            public byte Alpha;
        }
    }
}
