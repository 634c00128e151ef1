using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.App.Licences
{
    /// <summary>
    /// Licence checks of the program's functionalities. Without a verified licence every check
    /// refuses.
    /// </summary>
    public static class Functionalities
    {
        public static bool HasFunctionality(FunctionalityEnum.Functionality functionality)
        {
            return StaticData.License?.IsValid == true && StaticData.License.HasFunctionality(functionality);
        }

        /// <summary>
        /// The message shown when an action needs a functionality the licence does not include.
        /// </summary>
        public static string GetUnavailableActionMessage(FunctionalityEnum.Functionality functionality)
        {
            return $"{FunctionalityEnum.GetDisplayName(functionality)} is not available in your licence. Upgrade your licence to use this action.";
        }
    }
}
