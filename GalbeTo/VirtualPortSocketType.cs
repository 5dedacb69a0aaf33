/*
 * Socket kinds with explicit values; None is 255, so the zero default reads as TCP.
 */
namespace GalbeTo
{
    public enum VirtualPortSocketType { None = 255, TCP = 0x0, UDP = 0x1 }
}
