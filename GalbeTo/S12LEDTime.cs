/*
 * Each value equals its name counted in seconds, so fiveMin is 300 = 5 × 60 and fourHour is 14400.
 */
namespace GalbeTo
{
    public enum S12LEDTime
    {
        oneSec = 1,
        twoSec = 2,
        fiveSec = 5,
        tenSec = 10,
        fifteenSec = 15,
        thirtySec = 30,
        oneMin = 60,
        fiveMin = 300,
        tenMin = 600,
        fifteenMin = 900,
        thirtyMin = 1800,
        oneHour = 3600,
        twoHour = 7200,
        fourHour = 14400
    }
}
