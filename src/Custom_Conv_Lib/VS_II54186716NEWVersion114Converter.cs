/*
 * Converts one source settings set to the target layout by first classifying the source into a
 * settings group, then applying a fixed sequence of per-setting rules that depend on that group.
 * Convert sets the shared _settingsGroup field from marker setting names and only afterwards calls
 * ConvertParameter and CheckParameterRange, which both read that field, so the classification must
 * run first. ConvertParameter copies, defaults or removes a target setting, while
 * CheckParameterRange only overwrites a target setting whose source value falls outside numeric
 * bounds. All reads and writes go through the injected ISettingsAccess2.
 */
namespace Obtanix
{
    using System;
    using System.Collections.Generic;
    using Obtanix.SettingsConversion;
    using System.Globalization;

    public class VS_II54186716NEWVersion114Converter : ISettingsConverter
        {
            private readonly ISettingsAccess2 _settingsAccess;
            /// <summary>
            /// Stays "No Groups" when the source has none of the three marker names; no group list
            /// in Convert contains that text, so in that case every range check is skipped and the
            /// analog output mode is removed from the target.
            /// </summary>
            private string _settingsGroup = "No Groups";

            public VS_II54186716NEWVersion114Converter(ISettingsAccess2 settingsAccess)
            {
                _settingsAccess = settingsAccess;
            }

            /// <summary>
            /// Chooses among three outcomes: when the current group is not in
            /// parameterSettingsGroups the target setting is removed; otherwise an existing source
            /// value is copied under the target name; otherwise a default is written,
            /// initialFromMapFile when isInMapFile is true and initialFromTargetSid when false.
            /// Example: group "Customer DVP Settings", a list containing it, a source lacking the
            /// name and isInMapFile false, so the target gets initialFromTargetSid.
            /// </summary>
            public void ConvertParameter(string originalParameterName, string targetParameterName, List<string> parameterSettingsGroups, bool isInMapFile, IConvertible initialFromMapFile, IConvertible initialFromTargetSid)
            {
                if (parameterSettingsGroups.Contains(_settingsGroup))
                {
                    if (isInMapFile)
                    {
                        if (_settingsAccess.SourceSettingNames.Contains(originalParameterName))
                        {
                            _settingsAccess.AddTargetBasicSetting(targetParameterName, _settingsAccess.SourceBasicSetting(originalParameterName).Value);
                        }
                        else
                        {
                            _settingsAccess.AddTargetBasicSetting(targetParameterName, initialFromMapFile);
                        }
                    }
                    else
                    {
                        if (_settingsAccess.SourceSettingNames.Contains(originalParameterName))
                        {
                            _settingsAccess.AddTargetBasicSetting(targetParameterName, _settingsAccess.SourceBasicSetting(originalParameterName).Value);
                        }
                        else
                        {
                            _settingsAccess.AddTargetBasicSetting(targetParameterName, initialFromTargetSid);
                        }
                    }
                }
                else
                {
                    _settingsAccess.RemoveSettingFromTarget(targetParameterName);
                }
            }

            /// <summary>
            /// When the source has the setting and its value's string form is a key in
            /// valueMappings, that same source string, not the dictionary's value, replaces
            /// initialFromMapFile as the map-file default. It then defers to the six-argument
            /// overload, so the group, copy and default rules are the same.
            /// </summary>
            public void ConvertParameter(string originalParameterName, string targetParameterName, List<string> parameterSettingsGroups, bool isInMapFile, IDictionary<string, string> valueMappings, IConvertible initialFromMapFile, IConvertible initialFromTargetSid)
            {
                IConvertible fromMapFile = initialFromMapFile;
                if (_settingsAccess.SourceSettingNames.Contains(originalParameterName))
                {
                    if (valueMappings.ContainsKey(_settingsAccess.SourceBasicSetting(originalParameterName).Value.ToString()))
                    {
                        fromMapFile = _settingsAccess.SourceBasicSetting(originalParameterName).Value.ToString();
                    }
                }
                ConvertParameter(originalParameterName, targetParameterName, parameterSettingsGroups, isInMapFile, fromMapFile, initialFromTargetSid);
            }

            /// <summary>
            /// Leaves the target untouched unless the current group is listed, the source has the
            /// setting and its value lies outside the bounds; both bounds are inclusive, so a value
            /// equal to a bound is kept. An out-of-range value is replaced with initialFromMapFile
            /// or initialFromTargetSid depending on isInMapFile.
            /// </summary>
            public void CheckParameterRange(string originalParameterName, string targetParameterName, List<string> parameterSettingsGroups, bool isInMapFile, IDictionary<string, string> valueMappings, IConvertible minimumRange, IConvertible maximumRange, IConvertible initialFromMapFile, IConvertible initialFromTargetSid)
            {
                double value;

                if (parameterSettingsGroups.Contains(_settingsGroup))
                {
                    if (_settingsAccess.SourceSettingNames.Contains(originalParameterName))
                    {
                        // The source value is converted with the current culture, while the bounds
                        // are parsed with the invariant culture, so decimal bounds such as
                        // "50.7632" always use a dot separator.
                        value = _settingsAccess.SourceBasicSetting(originalParameterName).Value.ToDouble(CultureInfo.CurrentCulture);
                        if ((value < minimumRange.ToDouble(CultureInfo.InvariantCulture)) || (value > maximumRange.ToDouble(CultureInfo.InvariantCulture)))
                        {
                            if (isInMapFile)
                            {
                                _settingsAccess.TargetBasicSetting(targetParameterName).Value = initialFromMapFile;
                            }
                            else
                            {
                                _settingsAccess.TargetBasicSetting(targetParameterName).Value = initialFromTargetSid;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// The group must be chosen before any per-setting rule runs, since every rule below
            /// reads _settingsGroup.
            /// </summary>
            public void Convert(IUserMessages userMessages)
            {
                            // The marker checks are ordered: a source holding
                            // _LATControlParms._ParK1_Q20 counts as "Software update settings"
                            // even if it also holds _AnalogInputParams._Mode, and the valve marker
                            // is consulted only when both earlier names are absent.
                            if (_settingsAccess.SourceSettingNames.Contains("_LATControlParms._ParK1_Q20"))
            {
                _settingsGroup = "Software update settings";
            }
            else
            {
                if (_settingsAccess.SourceSettingNames.Contains("_AnalogInputParams._Mode"))
                {
                    _settingsGroup = "Customer DVP Settings";
                }
                else
                {
                    if (_settingsAccess.SourceSettingNames.Contains("_ValveTypeId._IdModuleVersion"))
                    {
                        _settingsGroup = "DVP Valve Settings";
                    }
                }
            }
            List<string> settingsGroupsGroup0 = new List<string>();
            settingsGroupsGroup0.Add("Customer DVP Settings");
            settingsGroupsGroup0.Add("Software update settings");
            // For the customer and software-update groups, an analog input mode equal to either
            // 4-20 mA option causes that setting name to be passed to EditSettings; other modes
            // and the valve group skip this step.
            if (settingsGroupsGroup0.Contains(_settingsGroup))
            {
                if ((_settingsAccess.SourceBasicSetting("_AnalogInputParams._Mode").Value.ToString() == "4-20 mA Latched") || (_settingsAccess.SourceBasicSetting("_AnalogInputParams._Mode").Value.ToString() == "4-20 mA Not Latched"))
                {
                    _settingsAccess.EditSettings(new string[]{ "_AnalogInputParams._Mode" });
                }
            }
            // Supply pressure outside 50.7632 to 498.9299 is reset to 498.9299 because isInMapFile
            // is false; for example a source value of 600 or of 20 becomes 498.9299, while 250
            // leaves the target as it is.
            CheckParameterRange("_VaristrokeUserParms._SupplyPressure", "_VaristrokeUserParms._SupplyPressure", new List<string>() 
{
"Customer DVP Settings" ,
                    "Software update settings" 
}, false, new Dictionary<string, string>(), "50.7632", "498.9299", "InitialValueNotSet", "498.9299");
            List<string> settingsGroupsGroup1 = new List<string>();
            settingsGroupsGroup1.Add("Customer DVP Settings");
            settingsGroupsGroup1.Add("Software update settings");
            // With isInMapFile false and an empty mapping, a listed group copies the source output
            // mode or writes "TURNED OFF" when the source lacks it; the valve group or "No Groups"
            // removes the target setting.
            ConvertParameter("_AnalogOutputParams._Mode", "_AnalogOutputParams._Mode", settingsGroupsGroup1, false, new Dictionary<string, string>() 
{

}, "InitialValueNotSet", "TURNED OFF");
            // Each rule builds its own group list; a repeated entry does not change the Contains
            // test, so this list matches the valve and software-update groups.
            List<string> settingsGroupsGroup2 = new List<string>();
            settingsGroupsGroup2.Add("DVP Valve Settings");
            settingsGroupsGroup2.Add("DVP Valve Settings");
            settingsGroupsGroup2.Add("Software update settings");
            // Motor direction limit: for the valve and software-update groups, values outside -1
            // to 1 reset to "1".
            CheckParameterRange("_BLDC2PosStateParams._MotorDirectionCheckLimit", "_BLDC2PosStateParams._MotorDirectionCheckLimit", settingsGroupsGroup2, false, new Dictionary<string, string>() 
{
 
}, "-1", "1", "InitialValueNotSet", "1");
            List<string> settingsGroupsGroup3 = new List<string>();
            settingsGroupsGroup3.Add("DVP Valve Settings");
            // The calculated limit is checked only for the valve group, with bounds -100 to 100;
            // an out-of-range value is replaced by an empty string.
            CheckParameterRange("_BLDC2PosStateParams._MotorDirectionCheckLimitCalc", "_BLDC2PosStateParams._MotorDirectionCheckLimitCalc", settingsGroupsGroup3, false, new Dictionary<string, string>() 
{

}, "-100", "100", "InitialValueNotSet", "");
            List<string> settingsGroupsGroup4 = new List<string>();
            settingsGroupsGroup4.Add("DVP Valve Settings");
            settingsGroupsGroup4.Add("DVP Valve Settings");
            settingsGroupsGroup4.Add("Software update settings");
            CheckParameterRange("_BLDCPosStateParams._MotorDirectionCheckLimit", "_BLDCPosStateParams._MotorDirectionCheckLimit", settingsGroupsGroup4, false, new Dictionary<string, string>() 
{

}, "-1", "1", "InitialValueNotSet", "1");
            List<string> settingsGroupsGroup5 = new List<string>();
            settingsGroupsGroup5.Add("DVP Valve Settings");
            CheckParameterRange("_BLDCPosStateParams._MotorDirectionCheckLimitCalc", "_BLDCPosStateParams._MotorDirectionCheckLimitCalc", settingsGroupsGroup5, false, new Dictionary<string, string>() 
{

}, "-100", "100", "InitialValueNotSet", "");
            List<string> settingsGroupsGroup6 = new List<string>();
            settingsGroupsGroup6.Add("Software update settings");
            // Bounds 0 to 4294967295 (2^32 − 1) apply here and to each later check; an
            // out-of-range value such as -5 resets the target to the given default, "0" in this
            // case.
            CheckParameterRange("_DynamicTestStand._SendToIp", "_DynamicTestStand._SendToIp", settingsGroupsGroup6, false, new Dictionary<string, string>() 
{

}, "0", "4294967295", "InitialValueNotSet", "0");
            List<string> settingsGroupsGroup7 = new List<string>();
            settingsGroupsGroup7.Add("Software update settings");
            // An out-of-range port resets to "2000" rather than "0".
            CheckParameterRange("_DynamicTestStand._SendToPort", "_DynamicTestStand._SendToPort", settingsGroupsGroup7, false, new Dictionary<string, string>() 
{

}, "0", "4294967295", "InitialValueNotSet", "2000");
            List<string> settingsGroupsGroup8 = new List<string>();
            settingsGroupsGroup8.Add("Software update settings");
            CheckParameterRange("_ElecTest._CanBaudRate", "_ElecTest._CanBaudRate", settingsGroupsGroup8, false, new Dictionary<string, string>() 
{

}, "0", "4294967295", "InitialValueNotSet", "0");
            List<string> settingsGroupsGroup9 = new List<string>();
            settingsGroupsGroup9.Add("DVP Valve Settings");
            settingsGroupsGroup9.Add("DVP Valve Settings");
            settingsGroupsGroup9.Add("Software update settings");
            // Range -1 to 1 as for the motor direction limits, but an out-of-range value resets to
            // "0" instead of "1".
            CheckParameterRange("_ResolverScalingParms._Motor1Resolver._LinearScaling._MinInValue", "_ResolverScalingParms._Motor1Resolver._LinearScaling._MinInValue", settingsGroupsGroup9, false, new Dictionary<string, string>() 
{

}, "-1", "1", "InitialValueNotSet", "0");
            List<string> settingsGroupsGroup10 = new List<string>();
            settingsGroupsGroup10.Add("DVP Valve Settings");
            CheckParameterRange("_ResolverScalingParms._Motor1Resolver._LinearScaling._MinInValueCalc", "_ResolverScalingParms._Motor1Resolver._LinearScaling._MinInValueCalc", settingsGroupsGroup10, false, new Dictionary<string, string>() 
{

}, "-100", "100", "InitialValueNotSet", "");
            List<string> settingsGroupsGroup11 = new List<string>();
            settingsGroupsGroup11.Add("Software update settings");
            // Applies only when the source was classified as software-update settings.
            CheckParameterRange("_ValveTypeDefParams._ConfigBits", "_ValveTypeDefParams._ConfigBits", settingsGroupsGroup11, false, new Dictionary<string, string>() 
{

}, "0", "4294967295", "InitialValueNotSet", "0");
            List<string> settingsGroupsGroup12 = new List<string>();
            settingsGroupsGroup12.Add("DVP Valve Settings");
            settingsGroupsGroup12.Add("Software update settings");
            // The valve identifier checks from here to the end share the 0 to 4294967295 bounds
            // and the "0" default, and each applies to both the valve and software-update groups.
            CheckParameterRange("_ValveTypeId._Spare2", "_ValveTypeId._Spare2", settingsGroupsGroup12, false, new Dictionary<string, string>() 
{

}, "0", "4294967295", "InitialValueNotSet", "0");
            List<string> settingsGroupsGroup13 = new List<string>();
            settingsGroupsGroup13.Add("DVP Valve Settings");
            settingsGroupsGroup13.Add("Software update settings");
            CheckParameterRange("_ValveTypeId._Spare3", "_ValveTypeId._Spare3", settingsGroupsGroup13, false, new Dictionary<string, string>() 
{

}, "0", "4294967295", "InitialValueNotSet", "0");
            List<string> settingsGroupsGroup14 = new List<string>();
            settingsGroupsGroup14.Add("DVP Valve Settings");
            settingsGroupsGroup14.Add("Software update settings");
            CheckParameterRange("_ValveTypeId._Spare4", "_ValveTypeId._Spare4", settingsGroupsGroup14, false, new Dictionary<string, string>() 
{

}, "0", "4294967295", "InitialValueNotSet", "0");
            List<string> settingsGroupsGroup15 = new List<string>();
            settingsGroupsGroup15.Add("DVP Valve Settings");
            settingsGroupsGroup15.Add("Software update settings");
            CheckParameterRange("_ValveTypeId._Spare5", "_ValveTypeId._Spare5", settingsGroupsGroup15, false, new Dictionary<string, string>() 
{

}, "0", "4294967295", "InitialValueNotSet", "0");
            List<string> settingsGroupsGroup16 = new List<string>();
            settingsGroupsGroup16.Add("DVP Valve Settings");
            settingsGroupsGroup16.Add("Software update settings");
            CheckParameterRange("_ValveTypeId._ValveCalibrationNr", "_ValveTypeId._ValveCalibrationNr", settingsGroupsGroup16, false, new Dictionary<string, string>() 
{

}, "0", "4294967295", "InitialValueNotSet", "0");
            List<string> settingsGroupsGroup17 = new List<string>();
            settingsGroupsGroup17.Add("DVP Valve Settings");
            settingsGroupsGroup17.Add("Software update settings");
            CheckParameterRange("_ValveTypeId._ValveProductCode", "_ValveTypeId._ValveProductCode", settingsGroupsGroup17, false, new Dictionary<string, string>() 
{

}, "0", "4294967295", "InitialValueNotSet", "0");
            List<string> settingsGroupsGroup18 = new List<string>();
            settingsGroupsGroup18.Add("DVP Valve Settings");
            settingsGroupsGroup18.Add("Software update settings");
            CheckParameterRange("_ValveTypeId._ValveSerialNum", "_ValveTypeId._ValveSerialNum", settingsGroupsGroup18, false, new Dictionary<string, string>() 
{

}, "0", "4294967295", "InitialValueNotSet", "0");
            }
        }
}
