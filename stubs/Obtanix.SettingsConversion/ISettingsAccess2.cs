// Stand-in for the host program's contract of its access to the source and target SID settings.
namespace Obtanix.SettingsConversion
{
    using System;
    using System.Collections.Generic;

    public interface ISettingsAccess2
    {
        ICollection<string> SourceSettingNames { get; }

        BasicSetting SourceBasicSetting(string settingName);

        BasicSetting TargetBasicSetting(string settingName);

        void AddTargetBasicSetting(string settingName, IConvertible value);

        void RemoveSettingFromTarget(string settingName);

        void EditSettings(string[] settingNames);
    }
}
