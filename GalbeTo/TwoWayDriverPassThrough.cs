/*
 * Three modes valued 0 to 2 in declaration order; token is the default.
 */
namespace GalbeTo
{
    public enum TwoWayDriverPassThrough { token, passthrough, both }
}
