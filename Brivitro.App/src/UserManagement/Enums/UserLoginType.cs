/*
 * Lists None, OnlyServerLogin, OnlyInLicenses and ServerPlusLicenses, which have no explicit
 * values and so are 0 to 3.
 */
namespace Brivitro.App.UserManagement.Enums
{
    enum UserLoginType
    {
        None,
        OnlyServerLogin,
        OnlyInLicenses,
        ServerPlusLicenses
    }
}
