/*
 * Two scales; fahrenheit is 0 and therefore the default value.
 */
namespace GalbeTo
{
    public enum TemperatureScale { fahrenheit, celsius }
}
