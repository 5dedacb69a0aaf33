/*
 * Names compression choices with fixed numeric values: zero for none, one for ZLib.
 */
namespace GalbeTo.GenericData {
    public enum CompressionType {
        None = 0,
        ZLib = 1,
    }
}
