/*
 * Twelve sources as single bits, so Source02 | Source04 is 0xA; SourceNone is its own bit, 0x1000.
 */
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
        Source05 = 0x10,
        Source06 = 0x20,
        Source07 = 0x40,
        Source08 = 0x80,
        Source09 = 0x100,
        Source10 = 0x200,
        Source11 = 0x400,
        Source12 = 0x800,
        SourceNone = 0x1000
    }
}
