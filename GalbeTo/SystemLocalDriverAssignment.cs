/*
 * Three assignment choices valued 0 to 2 in declaration order; both is the default.
 */
namespace GalbeTo
{
    public enum SystemLocalDriverAssignment { both, system, local }
}
