/*
 * Four trigger scopes valued 0 to 3 in declaration order; Zone is the default.
 */
namespace GalbeTo
{
    public enum TriggerProgram { Zone, Command, Chassis, System }
}
