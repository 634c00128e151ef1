using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.App.Licences
{
    /// <summary>
    /// Limits that the licence sets. Without a verified licence every limit is 0.
    /// </summary>
    public static class Licence
    {
        /// <summary>
        /// How many custom fields may be loaded; 0 without the custom fields functionality.
        /// </summary>
        public static int GetCustomFieldsLimit()
        {
            if (!Functionalities.HasFunctionality(FunctionalityEnum.Functionality.CustomFields))
            {
                return 0;
            }

            return StaticData.License.GetFunctionalityMaxCount(FunctionalityEnum.Functionality.CustomFields);
        }
    }
}
