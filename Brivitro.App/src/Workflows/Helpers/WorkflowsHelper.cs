/*
 * Exposes whether the current licence includes the Workflows functionality, for gating workflow
 * features.
 */
using Brivitro.App.Licences;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.App.Workflows.Helpers
{
    public static class WorkflowsHelper
    {
        public static bool HasLicense => Functionalities.HasFunctionality(FunctionalityEnum.Functionality.Workflows);
    }
}
