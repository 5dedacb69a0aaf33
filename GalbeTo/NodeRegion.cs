/*
 * Seven positions relative to a tree node; FirstNode, at 0, is the default.
 */
namespace GalbeTo
{
    public enum NodeRegion
    {
        FirstNode,
        OnTree,
        Top,
        Middle,
        Bottom,
        LastChildNode,
        None
    }
}
