using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Who created or changed a repository object; stored as an upper-case code (SynchronizationNewObject is "SYNCHRONIZATION_NEW_OBJECT"),
    /// except an object imported from its source, which the synchronization stores as "DBMS".
    /// </summary>
    public static class UserTypeEnum
    {
        public enum UserType
        {
            AddTable,
            Agent,
            ApplicationUser,
            AppUser,
            AutoAndManual,
            AutoExtracted,
            Automatic,
            Brivitro,
            Calculated,
            CloudAgent,
            Custom,
            DataLineageAutomation,
            DdlTrigger,
            Default,
            Designer,
            Document,
            External,
            FILE,
            Fivetran,
            Hevo,
            HevoJobs,
            Human,
            Import,
            LinkedSource,
            Local,
            Manual,
            Neutral,
            Objectflow,
            Original,
            PlugIn,
            Repository,
            RepositoryUser,
            Script,
            Source,
            SourceProject,
            SqlParser,
            Ssas,
            SSIS,
            Static,
            Synchronization,
            SynchronizationNewObject,
            Synchronizer,
            System,
            Tool,
            Unknown,
            User,
            Web,
            Website,
            // An imported object's parts (columns, keys, relations...) name the same source.
            Database = AutoExtracted
        }

        private const string AutoExtractedCode = "DBMS";

        public static string TypeToString(UserType? userType)
        {
            return userType == UserType.AutoExtracted ? AutoExtractedCode : userType.HasValue ? EnumCodes.ToCode(userType.Value) : null;
        }

        /// <summary>
        /// Reads a stored code; null for an empty or unknown code.
        /// </summary>
        public static UserType? ObjectToType(object userType)
        {
            return userType == null || userType is DBNull ? null
                : string.Equals(userType.ToString().Trim(), AutoExtractedCode, StringComparison.OrdinalIgnoreCase) ? UserType.AutoExtracted
                : EnumCodes.FromCode<UserType>(userType.ToString());
        }
    }
}
