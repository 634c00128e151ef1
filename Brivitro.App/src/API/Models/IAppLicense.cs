/*
 * Describes a license held by an account: its package, modules, roles, validity timestamps and
 * token, along with checks for functionalities and connectors. Default members turn the raw type
 * strings into enums and the optional end timestamp into a display suffix.
 */
using System;
using System.Collections.Generic;
using Brivitro.App.API.Enums;
using Brivitro.App.Import.DataLake;
using Brivitro.Import.Enums;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.LicenseShared.Licenses.Models;
using Brivitro.Shared.Enums;
using Brivitro.App.LoginFormTools.Tools;

namespace Brivitro.App.API.Models
{
    public interface IAppLicense
    {
        string Id { get; }
        int? AccountId { get; }
        string AccountName { get; }
        string Type { get; }
        List<ModuleDataResult> Modules { get; }
        long? ValidTill { get; }
        long? Start { get; }
        long? End { get; }
        DateTime? ValidTillUtcDateTime { get; }
        DateTime? EndUtcDateTime { get; }
        string UserType { get; }
        string PackageCode { get; }
        string PackageName { get; }
        List<AccountRoleResult> AccountRoles { get; }
        string University { get; }
        string Token { get; }
        bool IsValid { get; }
        bool IsFileLicense { get; }
        /// <summary>
        /// Recomputed from Type on every access, so implementers store only the string.
        /// </summary>
        public LicenseTypeEnum.LicenseType LicenseTypeValue => LicenseTypeEnum.GetValue(Type);
        public LicenseUserTypeEnum.LicenseUserType LicenseUserTypeValue => LicenseUserTypeEnum.GetValue(UserType);

        bool HasFunctionality(FunctionalityEnum.Functionality functionality);
        bool HasAllFunctionalities();
        int GetFunctionalityMaxCount(FunctionalityEnum.Functionality functionality);
        bool HasAllConnectors();
        bool HasNoConnectors();
        bool HasDatabaseTypeConnector(SharedDatabaseTypeEnum.DatabaseType databaseType);
        bool HasDataLakeTypeConnector(DataLakeTypeEnum.DataLakeType dataLakeType);
        bool HasCloudStorageTypeConnector(CloudStorageTypeEnum.CloudStorageType cloudStorageType);

        /// <summary>
        /// Returns null without an end time; otherwise EndDateSuffixService builds the suffix
        /// against the utcNow the caller supplies instead of the clock.
        /// </summary>
        public string GetEndDateSuffix(DateTime utcNow)
        {
            if (!EndUtcDateTime.HasValue)
            {
                return null;
            }

            return EndDateSuffixService.GetEndDateSuffix(EndUtcDateTime.Value, utcNow);
        }

        /// <summary>
        /// Converts Unix seconds to a UTC DateTime, passing null through; for example 60 gives one
        /// minute past the epoch.
        /// </summary>
        protected static DateTime? GetUtcDateTime(long? timestamp)
        {
            if (!timestamp.HasValue)
            {
                return null;
            }

            // Values in milliseconds would be misread here, and ones outside the supported range
            // throw ArgumentOutOfRangeException.
            return DateTimeOffset.FromUnixTimeSeconds(timestamp.Value).UtcDateTime;
        }
    }
}
