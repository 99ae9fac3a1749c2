// Stand-in for the host program's contract of a conversion class library.
namespace Obtanix.SettingsConversion
{
    public interface ISettingsConversionLibrary2
    {
        string Specification { get; }

        bool CanConvertFrom(string sidSpecification);

        void Convert(string sidSpecification, ISettingsAccess2 settingsAccess, IUserMessages userMessages);
    }
}
