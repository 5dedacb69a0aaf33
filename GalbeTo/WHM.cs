/*
 * Three states valued 0 to 2 in order; On is zero, therefore the default.
 */
namespace GalbeTo
{
    public enum WHM { On, Off, None }
}
