using System;
using System.IO.Ports;
using GalbeTo;
using Xunit;

namespace Tests
{
    // G1: strings come from the shipped table BrivelorResourceLibrary.BrivelorResourceLib.
    public class GalbeToStringTests
    {
        [Fact]
        public void GlobalSettingsReadTheirStringsFromTheTable()
        {
            Assert.Equal("Source", GlobalDefaultSettings.SOURCE);
            Assert.Equal("None", GlobalDefaultSettings.FlowControl);
            Assert.Equal("Xon/Xoff", StringLib.stringXonXoff);
        }

        [Fact]
        public void SerialListsConvertToTextAndBack()
        {
            foreach (Parity p in GlobalDefaultSettings.AllParity)
                Assert.Equal(p, DescriptorStringConverter.ConvertstringParityToPortsParity(DescriptorStringConverter.ConvertPortsParityToLanguageParity(p)));
            Assert.Equal("Odd", DescriptorStringConverter.ConvertDBStringToLanguageParity(GlobalDefaultSettings.ParityDBOddString));
            foreach (StopBits s in GlobalDefaultSettings.AllStopBits)
                Assert.Equal(s, DescriptorStringConverter.ConvertDBStopBitsToPortsStopBits(DescriptorStringConverter.ConvertPortsStopBitsToDBStopBits(s)));
            Assert.Equal(StopBits.OnePointFive, DescriptorStringConverter.ConvertPortsLanguageToDBStopBits("1.5"));
            foreach (string f in GlobalDefaultSettings.AllFlowControl)
                Assert.Equal(f, DescriptorStringConverter.ConvertLanguageFlowControlToDBString(DescriptorStringConverter.ConvertDBStringToLanguageFlowControl(f)));
            Assert.Equal("Hardware", DescriptorStringConverter.ConvertDBStringToLanguageFlowControl("Hardware"));
        }

        [Fact]
        public void EachBaudRateHasItsDriverCode()
        {
            foreach (int rate in GlobalDefaultSettings.AllBaudRates)
            {
                object code = typeof(GlobalDefaultSettings).GetProperty("DriverBaudRate_" + rate.ToString("D6")).GetValue(null, null);
                Assert.Equal((ushort)Math.Round(1843200.0 / rate), code);
            }
        }

        [Fact]
        public void DescriptorsConvertToTextAndBack()
        {
            foreach (DescriptorID id in new[] { DescriptorID.System_Controller, DescriptorID.ComponentPb, DescriptorID.Componsite, DescriptorID.Automation, DescriptorID.None })
                Assert.Equal(id, DescriptorStringConverter.ConvertLanguageStringToDiscriptorID(DescriptorStringConverter.ConvertDiscriptorIDToLanguageString(id)));
            Assert.Equal("System Controller", DescriptorStringConverter.ConvertEnumToLanguageString("SystemController"));
        }

        [Fact]
        public void KeyMissingFromTheTableGivesNullOrTheLiteral()
        {
            Assert.Null(StringLib.GetStr("strNoSuchKey"));
            Assert.Null(StringLib.stringZone);
            Assert.Equal("Zone", DescriptorStringConverter.GetLiteralString("Zone"));
        }
    }
}
