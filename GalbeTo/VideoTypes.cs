/*
 * Signal kinds valued 0 to 5; None is 4, so the zero default is ComponentPb.
 */
namespace GalbeTo
{
    public enum VideoTypes { ComponentPb, ComponentPr, ComponentY, Composite, None, Component }
}
