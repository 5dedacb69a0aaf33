using System;

namespace GalbeTo
{
    [Flags]
    public enum LockedOutSources
    {
        Source01 = 0x1,
        Source02 = 0x2,
        Source03 = 0x4,
        Source04 = 0x8,
        Source05 = 0x16,
        Source06 = 0x32,
        Source07 = 0x64,
        Source08 = 0x128,
        Source09 = 0x256,
        Source10 = 0x512,
        Source11 = 0x1024,
        Source12 = 0x2048,
        SourceNone = 0x4096
    }
}
