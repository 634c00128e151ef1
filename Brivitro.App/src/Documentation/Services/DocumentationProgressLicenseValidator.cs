/*
 * Decides whether documentation progress may be shown for an object type under the current
 * licence. Report-like types need the report units functionality, terms need the term
 * functionality, lookups follow the lookup licence flag, and every other type passes.
 */
using Brivitro.App.Licences;
using Brivitro.App.Forms.Lookups;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Documentation.Services
{
    public class DocumentationProgressLicenseValidator : IDocumentationProgressLicenseValidator
    {
        public bool IsTypeValidForLicense(SharedObjectTypeEnum.ObjectType type)
        {
            if (SharedObjectTypeEnum.IsReportLikeObject(type)
                && !Functionalities.HasFunctionality(FunctionalityEnum.Functionality.ReportUnits))
            {
                return false;
            }

            // A report-like type that passes the check above still ends up returning true, unless
            // it is also Term or Lookup.
            switch (type)
            {
                case SharedObjectTypeEnum.ObjectType.Term:
                    return Functionalities.HasFunctionality(FunctionalityEnum.Functionality.Term);
                case SharedObjectTypeEnum.ObjectType.Lookup:
                    return LookupsHelper.HasLicense;
            }

            return true;
        }
    }
}
