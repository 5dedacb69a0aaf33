/*
 * On is 0 and so the default value; Off is 1 and Toggle 2.
 */
namespace GalbeTo
{
    public enum OnOffState
    {
        On,
        Off,
        Toggle
    }
}
