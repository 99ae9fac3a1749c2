// Stand-in for the host program's settings access: holds the source and target SID settings by name.
namespace Obtanix.SettingsConversion
{
    using System;
    using System.Collections.Generic;

    public class SettingsAccess : ISettingsAccess2
    {
        private readonly Dictionary<string, BasicSetting> _sourceSettings = new Dictionary<string, BasicSetting>();
        private readonly Dictionary<string, BasicSetting> _targetSettings = new Dictionary<string, BasicSetting>();
        private readonly List<string> _settingNamesToEdit = new List<string>();

        public SettingsAccess(IDictionary<string, IConvertible> sourceSettings, IDictionary<string, IConvertible> targetSettings)
        {
            foreach (KeyValuePair<string, IConvertible> setting in sourceSettings)
            {
                _sourceSettings.Add(setting.Key, new BasicSetting(setting.Value));
            }
            foreach (KeyValuePair<string, IConvertible> setting in targetSettings)
            {
                _targetSettings.Add(setting.Key, new BasicSetting(setting.Value));
            }
        }

        public ICollection<string> SourceSettingNames
        {
            get
            {
                return _sourceSettings.Keys;
            }
        }

        public ICollection<string> TargetSettingNames
        {
            get
            {
                return _targetSettings.Keys;
            }
        }

        // The names the conversion asked to edit; the host would have the user enter them again.
        public IList<string> SettingNamesToEdit
        {
            get
            {
                return _settingNamesToEdit;
            }
        }

        public BasicSetting SourceBasicSetting(string settingName)
        {
            return _sourceSettings[settingName];
        }

        public BasicSetting TargetBasicSetting(string settingName)
        {
            return _targetSettings[settingName];
        }

        public void AddTargetBasicSetting(string settingName, IConvertible value)
        {
            _targetSettings[settingName] = new BasicSetting(value);
        }

        public void RemoveSettingFromTarget(string settingName)
        {
            _targetSettings.Remove(settingName);
        }

        public void EditSettings(string[] settingNames)
        {
            _settingNamesToEdit.AddRange(settingNames);
        }
    }
}
