/*
 * Classifies the source settings into a group from marker setting names, stores it in
 * _settingsGroup, and then applies two group-dependent rules: a supply-pressure range check and
 * the analog output mode conversion. Both helper methods read _settingsGroup, so Convert must set
 * it before calling them. All reads and writes go through the injected ISettingsAccess2.
 */
namespace Obtanix
{
    using System;
    using System.Collections.Generic;
    using Obtanix.SettingsConversion;
    using System.Globalization;

    public class VS_II54186716NEWVersion122Converter : ISettingsConverter
        {
            private readonly ISettingsAccess2 _settingsAccess;
            /// <summary>
            /// Remains "No Groups" when no marker name is present; then the range check does
            /// nothing and the analog output mode is removed from the target.
            /// </summary>
            private string _settingsGroup = "No Groups";

            public VS_II54186716NEWVersion122Converter(ISettingsAccess2 settingsAccess)
            {
                _settingsAccess = settingsAccess;
            }

            /// <summary>
            /// Removes the target setting when the current group is not listed; otherwise copies
            /// the source value if the source has the name, else writes initialFromMapFile or
            /// initialFromTargetSid according to isInMapFile.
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
            /// If the source value's string form is a key of valueMappings, that string itself
            /// becomes the map-file default before the call is passed to the six-argument overload.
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
            /// Overwrites the target only for a listed group when the source has the setting and
            /// its value falls strictly outside the bounds; in-range or missing source values leave
            /// the target as it is.
            /// </summary>
            public void CheckParameterRange(string originalParameterName, string targetParameterName, List<string> parameterSettingsGroups, bool isInMapFile, IDictionary<string, string> valueMappings, IConvertible minimumRange, IConvertible maximumRange, IConvertible initialFromMapFile, IConvertible initialFromTargetSid)
            {
                double value;

                if (parameterSettingsGroups.Contains(_settingsGroup))
                {
                    if (_settingsAccess.SourceSettingNames.Contains(originalParameterName))
                    {
                        // The source value is converted with the current culture but the bounds
                        // with the invariant culture, so "50.7632" always parses with a dot.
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

            public void Convert(IUserMessages userMessages)
            {
                            // Precedence: the _LATControlParms marker wins over the analog input
                            // marker, which wins over the valve marker.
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
            // With isInMapFile false, a pressure of for example 700 or 10 resets to 498.9299 and
            // 300 is left unchanged; the check is skipped for the valve group.
            CheckParameterRange("_VaristrokeUserParms._SupplyPressure", "_VaristrokeUserParms._SupplyPressure", new List<string>() 
{
"Customer DVP Settings" ,
                    "Software update settings" 
}, false, new Dictionary<string, string>(), "50.7632", "498.9299", "InitialValueNotSet", "498.9299");
            List<string> settingsGroupsGroup0 = new List<string>();
            settingsGroupsGroup0.Add("Customer DVP Settings");
            settingsGroupsGroup0.Add("Software update settings");
            // Listed groups copy the source mode or default to "TURNED OFF"; the valve group and
            // "No Groups" remove the target mode.
            ConvertParameter("_AnalogOutputParams._Mode", "_AnalogOutputParams._Mode", settingsGroupsGroup0, false, new Dictionary<string, string>() 
{

}, "InitialValueNotSet", "TURNED OFF");
            }
        }
}
