// Does the host program's part: loads the conversion library and converts one SID's settings files.
namespace Obtanix.Example
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Obtanix.SettingsConversion;

    public static class Program
    {
        public static int Main(string[] arguments)
        {
            // Any argument count other than three prints usage and exits with 2 before the library
            // is created.
            if (arguments.Length != 3)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- \"<source SID specification>\" <source settings file> <target settings file>");
                return 2;
            }
            ConversionClassLibrary conversionClassLibrary = new ConversionClassLibrary();
            Console.WriteLine("Target specification: " + conversionClassLibrary.Specification);
            // The source specification is checked before either file is read, so an unsupported
            // one returns 1 without touching the files.
            if (!conversionClassLibrary.CanConvertFrom(arguments[0]))
            {
                Console.WriteLine("Can't convert from " + arguments[0]);
                return 1;
            }
            // The target file gives the starting target settings, which the conversion then
            // changes in place through this access object.
            SettingsAccess settingsAccess = new SettingsAccess(ReadSettings(arguments[1]), ReadSettings(arguments[2]));
            // No user-message object is passed.
            conversionClassLibrary.Convert(arguments[0], settingsAccess, null);
            Console.WriteLine("Converted target settings:");
            // Names are read after conversion, so settings the conversion added appear and removed
            // ones don't.
            foreach (string settingName in settingsAccess.TargetSettingNames)
            {
                Console.WriteLine(settingName + "=" + settingsAccess.TargetBasicSetting(settingName).Value);
            }
            Console.WriteLine("Settings to edit: " + string.Join(", ", settingsAccess.SettingNamesToEdit));
            return 0;
        }

        // A settings file holds name=value lines; the values stay text.
        static Dictionary<string, IConvertible> ReadSettings(string settingsFile)
        {
            Dictionary<string, IConvertible> settings = new Dictionary<string, IConvertible>();
            foreach (string line in File.ReadAllLines(settingsFile))
            {
                int separatorIndex = line.IndexOf('=');
                // A separatorIndex above zero skips lines with no '=' and lines starting with '='.
                // Only the first '=' splits, so "a=b=c" gives name "a" and value "b=c". A repeated
                // name keeps its last line's value.
                if (separatorIndex > 0)
                {
                    settings[line.Substring(0, separatorIndex)] = line.Substring(separatorIndex + 1);
                }
            }
            return settings;
        }
    }
}
