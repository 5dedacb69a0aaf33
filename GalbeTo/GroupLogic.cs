/*
 * Membership rule for groups; NoRestrictions, at 0, is the default value.
 */
namespace GalbeTo
{
    public enum GroupLogic
    {
        NoRestrictions,
        OnlyOne
    }
}
