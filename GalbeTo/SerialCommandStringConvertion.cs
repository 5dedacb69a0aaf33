namespace GalbeTo
{
    /// <summary>
    /// Explicit values fix the number of each mode. The comments show each digit range with example
    /// input and output.
    /// </summary>
    public enum SerialCommandStringConvertion
    {
        None = 0,
        SingleDigit = 1, //  0-9 - 001-009 - 001-009
        DoubleDigit = 2, // 10-99 - 010-099 - 10-99
        TripleDigit = 3, //100-Max - 100-nnn - 100-Max
        SignedDoubleDigit = 4, // -01 - -001 - -01 - hard for cpu to do because -1 means to convert all chars and display -001
        SignedTripleDigit = 5, // -001 - -001 - -001
        SignedDoubleDigitWithLast = 6, // -01 with lastChar added -> 01550 - -001 - -01550
        OnOffLast = 7, // use the name of the LastChar as the value : eg. lastChar=2, DescriptorID.OnOff -> 2On
        StringAsIs = 8, // just put the value in as it is set up - eg. user puts in "ho" - we use "ho"
        BoolNumber = 9, // True - 1n 
        BoolArrayToString = 10, // {0, 1, 0} - 1000001
        ABCToNumber = 11,
    }

}
