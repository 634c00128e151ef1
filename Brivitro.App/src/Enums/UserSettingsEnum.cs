/*
 * Gives the label for a user settings scope.
 */
namespace Brivitro.App.Enums
{
    public static class UserSettingsEnum
    {
        public static string GetSettingsString(UserSettingsType type)
        {
            switch (type)
            {
                case UserSettingsType.Public: return "Public";
                case UserSettingsType.Personal: return "Personal";
            }

            // Scopes other than Public and Personal get an empty string, not null.
            return string.Empty;
        }
    }
}
