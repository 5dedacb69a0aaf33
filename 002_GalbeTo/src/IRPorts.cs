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
        IRPort05 = 0x16,
        IRPort06 = 0x32,
        IRPort07 = 0x64,
        IRPort08 = 0x128,
        IRPort09 = 0x256,
        IRPort10 = 0x512,
        IRPort11 = 0x1024,
        IRPort12 = 0x2048,
        IRPortNone = 0x4096,
    }
}
