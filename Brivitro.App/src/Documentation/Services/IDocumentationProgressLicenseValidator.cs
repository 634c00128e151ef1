/*
 * Tells whether an object type is allowed under the license.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.Documentation.Services
{
    public interface IDocumentationProgressLicenseValidator
    {
        bool IsTypeValidForLicense(SharedObjectTypeEnum.ObjectType type);
    }
}
