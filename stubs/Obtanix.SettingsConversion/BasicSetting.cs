// Stand-in for the host program's setting of a SID: one named value.
namespace Obtanix.SettingsConversion
{
    using System;

    public class BasicSetting
    {
        public BasicSetting(IConvertible value)
        {
            Value = value;
        }

        public IConvertible Value { get; set; }
    }
}
