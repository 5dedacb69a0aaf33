/*
 * Twelve IR ports as single bits, so IRPort01 | IRPort03 is 0x5; IRPortNone is its own bit,
 * 0x1000.
 */
using System;

namespace GalbeTo
{
    [Flags]
    public enum IRPorts
    {
        IRPort01 = 0x1,
        IRPort02 = 0x2,
        IRPort03 = 0x4,
        IRPort04 = 0x8,
        IRPort05 = 0x10,
        IRPort06 = 0x20,
        IRPort07 = 0x40,
        IRPort08 = 0x80,
        IRPort09 = 0x100,
        IRPort10 = 0x200,
        IRPort11 = 0x400,
        IRPort12 = 0x800,
        IRPortNone = 0x1000,
    }
}
