/*
 * Object kinds numbered 0 to 4 in declaration order; None is zero and the default.
 */
namespace GalbeTo
{
    public enum TWFBObjectType  { None, SystemController, VIA2X24Textbox, Binary, Analog  };
}
