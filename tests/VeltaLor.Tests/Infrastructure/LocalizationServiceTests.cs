using System.Globalization;
using VeltaLor.Infrastructure.Localization;
using Xunit;

namespace VeltaLor.Tests.Infrastructure
{
    public class LocalizationServiceTests
    {
        [Fact]
        public void AResourceIsLookedUpByItsFileAndKeyWithTheDefaultForAMissingKey()
        {
            var localization = new LocalizationService();

            Assert.Equal("And", localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "And", new CultureInfo("en")));
            Assert.Equal("fallback", localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "NoSuchKey", new CultureInfo("en"), "fallback"));
        }
    }
}
