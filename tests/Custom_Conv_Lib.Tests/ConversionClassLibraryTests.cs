/*
 * Checks the conversion library's public contract with xUnit: the target specification it reports,
 * the source specifications it accepts, that one instance converts two settings sets one after
 * another, and that an unsupported specification throws. Each test makes its own library, fills
 * the stub SettingsAccess from in-memory dictionaries and passes null for user messages.
 */
namespace Obtanix.Tests
{
    using System;
    using System.Collections.Generic;
    using Obtanix.SettingsConversion;
    using Xunit;

    public class ConversionClassLibraryTests
    {
        [Fact]
        public void TellsTargetSpecificationAndWhichSourceSpecificationsItConverts()
        {
            ConversionClassLibrary conversionClassLibrary = new ConversionClassLibrary();

            Assert.Equal("VS_II 5418-7151NEW Version-122", conversionClassLibrary.Specification);
            Assert.True(conversionClassLibrary.CanConvertFrom("VS_II 5418-6716NEW Version-122"));
            Assert.True(conversionClassLibrary.CanConvertFrom("VS_II 5418-6716NEW Version-114"));
            // The library's own target specification is not accepted as a source.
            Assert.False(conversionClassLibrary.CanConvertFrom("VS_II 5418-7151NEW Version-122"));
        }

        [Theory]
        [InlineData("VS_II 5418-6716NEW Version-122")]
        [InlineData("VS_II 5418-6716NEW Version-114")]
        public void ConvertsEachSidWithItsOwnSettingsAccess(string sidSpecification)
        {
            ConversionClassLibrary conversionClassLibrary = new ConversionClassLibrary();
            SettingsAccess firstSettingsAccess = new SettingsAccess(
                new Dictionary<string, IConvertible> { { "_AnalogInputParams._Mode", "0-10 V" } },
                new Dictionary<string, IConvertible>());
            SettingsAccess secondSettingsAccess = new SettingsAccess(
                new Dictionary<string, IConvertible> { { "_AnalogInputParams._Mode", "0-10 V" }, { "_VaristrokeUserParms._SupplyPressure", "600" } },
                new Dictionary<string, IConvertible> { { "_VaristrokeUserParms._SupplyPressure", "300" } });

            // The first run sees a source with no supply pressure. The second must still give the
            // value that a single conversion of these settings gives in ConversionTests, so
            // nothing from the first run may carry into the second.
            conversionClassLibrary.Convert(sidSpecification, firstSettingsAccess, null);
            conversionClassLibrary.Convert(sidSpecification, secondSettingsAccess, null);

            Assert.Equal("498.9299", secondSettingsAccess.TargetBasicSetting("_VaristrokeUserParms._SupplyPressure").Value);
        }

        [Fact]
        public void RefusesToConvertASpecificationItCannotConvert()
        {
            ConversionClassLibrary conversionClassLibrary = new ConversionClassLibrary();

            // Version-100 is rejected before the settings access is used, so null works here.
            // Assert.Throws<Exception> passes only for exactly Exception, not for a subclass.
            Assert.Throws<Exception>(() => conversionClassLibrary.Convert("VS_II 5418-6716NEW Version-100", null, null));
        }
    }
}
