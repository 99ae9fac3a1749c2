/*
 * Checks the library's conversion rules case by case. Each case builds the stub SettingsAccess
 * from literal source and starting target values, runs a fresh library and asserts the target
 * values, removed names or edit requests that result. Theories run both accepted source versions.
 * Facts cover cases tested for one version only. Values are compared as strings, so the conversion
 * must write text in exactly the expected form.
 */
namespace Obtanix.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Obtanix.SettingsConversion;
    using Xunit;

    public class ConversionTests
    {
        const string Version122 = "VS_II 5418-6716NEW Version-122";
        const string Version114 = "VS_II 5418-6716NEW Version-114";

        /// <summary>
        /// Uses a new library for every call, so no state is shared between cases. It returns the
        /// access object so that a test can read target names, target values and
        /// SettingNamesToEdit. User messages are null.
        /// </summary>
        static SettingsAccess Convert(string sidSpecification, Dictionary<string, IConvertible> sourceSettings, Dictionary<string, IConvertible> targetSettings)
        {
            SettingsAccess settingsAccess = new SettingsAccess(sourceSettings, targetSettings);
            new ConversionClassLibrary().Convert(sidSpecification, settingsAccess, null);
            return settingsAccess;
        }

        [Theory]
        [InlineData(Version122)]
        [InlineData(Version114)]
        public void CustomerSettings_ResetsOutOfRangeSupplyPressureAndCarriesTextAnalogOutputMode(string sidSpecification)
        {
            // The source supply pressure 600 with a target of 300 is expected to become
            // "498.9299". The source analog output mode text "0-10 V" replaces the target's
            // "TURNED OFF".
            SettingsAccess settingsAccess = Convert(sidSpecification,
                new Dictionary<string, IConvertible> { { "_AnalogInputParams._Mode", "0-10 V" }, { "_VaristrokeUserParms._SupplyPressure", "600" }, { "_AnalogOutputParams._Mode", "0-10 V" } },
                new Dictionary<string, IConvertible> { { "_VaristrokeUserParms._SupplyPressure", "300" }, { "_AnalogOutputParams._Mode", "TURNED OFF" } });

            // Assert.Equal passes only if Value is the string "498.9299", with a point as
            // separator and four decimals.
            Assert.Equal("498.9299", settingsAccess.TargetBasicSetting("_VaristrokeUserParms._SupplyPressure").Value);
            Assert.Equal("0-10 V", settingsAccess.TargetBasicSetting("_AnalogOutputParams._Mode").Value);
        }

        [Theory]
        [InlineData(Version122)]
        [InlineData(Version114)]
        public void CustomerSettings_InRangeSupplyPressureStaysUnderCommaDecimalCultureAndMissingAnalogOutputModeIsDefaulted(string sidSpecification)
        {
            // de-DE uses a comma as its decimal separator. Running under it shows whether the
            // conversion's number handling depends on the current culture. The finally block
            // restores the culture so later tests on this thread are unaffected.
            CultureInfo previousCulture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                SettingsAccess settingsAccess = Convert(sidSpecification,
                    new Dictionary<string, IConvertible> { { "_AnalogInputParams._Mode", "0-10 V" }, { "_VaristrokeUserParms._SupplyPressure", "100" } },
                    new Dictionary<string, IConvertible> { { "_VaristrokeUserParms._SupplyPressure", "300" } });

                // A source pressure of 100 leaves the target's 300 as it was. The target had no
                // analog output mode, and the test expects it to be added as "TURNED OFF".
                Assert.Equal("300", settingsAccess.TargetBasicSetting("_VaristrokeUserParms._SupplyPressure").Value);
                Assert.Equal("TURNED OFF", settingsAccess.TargetBasicSetting("_AnalogOutputParams._Mode").Value);
            }
            finally
            {
                CultureInfo.CurrentCulture = previousCulture;
            }
        }

        [Fact]
        public void Version122_SourceWithoutGroupMarker_RemovesAnalogOutputMode()
        {
            // Unlike the customer-settings cases, this source has no _AnalogInputParams._Mode
            // entry. With Version122 the target's analog output mode is then expected to be
            // removed rather than overwritten.
            SettingsAccess settingsAccess = Convert(Version122,
                new Dictionary<string, IConvertible> { { "_AnalogOutputParams._Mode", "2" } },
                new Dictionary<string, IConvertible> { { "_AnalogOutputParams._Mode", "TURNED OFF" } });

            // Checking the names shows that the setting is gone, not just emptied.
            Assert.DoesNotContain("_AnalogOutputParams._Mode", settingsAccess.TargetSettingNames);
        }

        [Fact]
        public void Version114_LatchedAnalogInputMode_AsksToEditIt()
        {
            SettingsAccess settingsAccess = Convert(Version114,
                new Dictionary<string, IConvertible> { { "_AnalogInputParams._Mode", "4-20 mA Latched" } },
                new Dictionary<string, IConvertible>());

            // The sequence comparison is ordered and exact, so the mode must be the one and only
            // edit request.
            Assert.Equal(new[] { "_AnalogInputParams._Mode" }, settingsAccess.SettingNamesToEdit);
        }

        [Fact]
        public void Version114_DvpValveSettings_ResetsOutOfRangeMotorDirectionCheckLimit()
        {
            // Source module version 3 with a limit of 5 is expected to turn the target's 0 into
            // "1" and to ask for no edits.
            SettingsAccess settingsAccess = Convert(Version114,
                new Dictionary<string, IConvertible> { { "_ValveTypeId._IdModuleVersion", "3" }, { "_BLDCPosStateParams._MotorDirectionCheckLimit", "5" } },
                new Dictionary<string, IConvertible> { { "_BLDCPosStateParams._MotorDirectionCheckLimit", "0" } });

            Assert.Equal("1", settingsAccess.TargetBasicSetting("_BLDCPosStateParams._MotorDirectionCheckLimit").Value);
            Assert.Empty(settingsAccess.SettingNamesToEdit);
        }

        [Fact]
        public void Version114_SoftwareUpdateSettings_ResetsOutOfRangeSendToPort()
        {
            // The mode "4-20 mA Not Latched" still produces an edit request in this combination.
            // The target's 3000 becomes "2000" with a source value of -1.
            SettingsAccess settingsAccess = Convert(Version114,
                new Dictionary<string, IConvertible> { { "_LATControlParms._ParK1_Q20", "1" }, { "_AnalogInputParams._Mode", "4-20 mA Not Latched" }, { "_DynamicTestStand._SendToPort", "-1" } },
                new Dictionary<string, IConvertible> { { "_DynamicTestStand._SendToPort", "3000" } });

            Assert.Equal("2000", settingsAccess.TargetBasicSetting("_DynamicTestStand._SendToPort").Value);
            Assert.Equal(new[] { "_AnalogInputParams._Mode" }, settingsAccess.SettingNamesToEdit);
        }
    }
}
