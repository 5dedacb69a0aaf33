/*
 * LED states with explicit codes; Off, at 0, is the default.
 */
namespace GalbeTo
{
    public enum LEDState
    {
        Off = 0x0,
        Bright = 0x1,
        Dim = 0x2
    }
}
