/*
 * Exposes whether the current licence includes the Glossaries functionality, along with the
 * tooltip text shown when it does not.
 */
using Brivitro.App;
using Brivitro.App.Licences;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.App.Helpers.Glossary
{
    internal static class GlossariesHelper
    {
        public const string NO_LICENCE_TOOLTIP = "You do not have a license for Glossaries.";
        public static bool HasLicense { get { return Functionalities.HasFunctionality(FunctionalityEnum.Functionality.Glossaries); } }
    }
}
