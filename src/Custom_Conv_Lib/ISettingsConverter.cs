/*
 * Single-call contract that every converter here implements to run one conversion.
 */
namespace Obtanix
{
    using Obtanix.SettingsConversion;

    public interface ISettingsConverter
        {
            void Convert (IUserMessages userMessages);
        }
}
