using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class RegistrationTests
    {
        const string RegSubKey = "Software\\ELAN Home Systems\\Registration";

        [Fact]
        public void NoStoredIdMeansRegistrationNeeded()
        {
            Registry.CurrentUser.DeleteSubKeyTree(RegSubKey, false);
            var registration = new HLUserRegistration.UserRegistration(null, null);
            Assert.False(registration.IsRegistered);
            Assert.True(registration.RegistrationNeeded());
        }
    }
}
