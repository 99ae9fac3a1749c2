// Stand-in for the host program's contract of its messages to the user; the library calls none of its members.
namespace Obtanix.SettingsConversion
{
    public interface IUserMessages
    {
    }
}
