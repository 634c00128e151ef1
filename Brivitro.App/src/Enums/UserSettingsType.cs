/*
 * Scope of user settings: Public, the default zero value, or Personal.
 */
namespace Brivitro.App.Enums
{
    public enum UserSettingsType
    {
        Public,
        Personal,
    }
}
