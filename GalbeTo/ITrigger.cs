/*
 * Read-only trigger capabilities in two parallel sets, unit triggers and triggers: whether each is
 * programmable, how many there are, and a default string.
 */
namespace GalbeTo
{
    /// <summary>
    /// Summary description for ITrigger.
    /// </summary>
    public interface ITrigger
    {
	    bool CanProgramUnitTriggers { get; }

        bool CanProgramTriggers { get; }

        int NumberOfUnitTriggers { get; }

        int NumberOfTriggers { get; }

        string UnitTriggerDefault { get; }
        
        string TriggerDefault { get; }
    
    }
}
