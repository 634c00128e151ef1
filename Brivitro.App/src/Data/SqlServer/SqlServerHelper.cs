/*
 * Static helpers for SQL Server metadata: they check a version string and a compatibility level
 * against minimums, split a bracket-quoted multi-part object name, and map such a name to a
 * documentation database id. IsDBMSVersionSupported uses IsCorrectCompatibilityLevelFormat for its
 * range check. ParseName builds the ObjectQualifiedName that GetBaseObjectDatabaseId can take. The
 * class holds no state beyond constants.
 */
using Brivitro.App.Data.SqlServer.Models;
using Brivitro.Import.Interfaces;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.LinkedSources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.SqlServer
{
    public static class SqlServerHelper
    {
        public const int MINIMUM_SQL_SERVER_COMPATIBILITY_LEVEL_FOR_INTERFACE_TABLES = 130;
        public const int MINIMUM_SQL_SERVER_VERSION_FOR_INTERFACE_TABLES = 13;

        /// <summary>
        /// Inclusive bounds that IsCorrectCompatibilityLevelFormat accepts.
        /// </summary>
        private const int MINIMAL_COMPATIBILITY_LEVEL = 80;
        private const int MAXIMAL_COMPATIBILITY_LEVEL = 160;
        /// <summary>
        /// Matches four dot-separated digit groups, such as "13.0.5026.0".
        /// </summary>
        public const string REGEX_DBMS_VERSION_PATTERN = @"\d+\.\d+\.\d+\.\d+";

        /// <summary>
        /// Returns false for null, empty or non-integer text, since the parse failure is caught.
        /// For example, "130" gives true and "170" gives false.
        /// </summary>
        public static bool IsCorrectCompatibilityLevelFormat(string compatibilityLevel)
        {
            if (string.IsNullOrEmpty(compatibilityLevel))
            {
                return false;
            }

            try
            {
                int compatibilityLevelNumber = int.Parse(compatibilityLevel);
                if (MINIMAL_COMPATIBILITY_LEVEL <= compatibilityLevelNumber && MAXIMAL_COMPATIBILITY_LEVEL >= compatibilityLevelNumber)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// For "13.0.5026.0" and "130" with minimums 13 and 130, every check passes and the result
        /// is true. With "120" as the mode, the last check fails.
        /// </summary>
        public static bool IsDBMSVersionSupported(string dbmsVersion, string compatibilityMode, int minimumDBMSVersion, int minimumCompatibilityMode)
        {
            if (string.IsNullOrEmpty(dbmsVersion))
            {
                return false;
            }

            Version versionNumber;
            if (!Version.TryParse(dbmsVersion, out versionNumber))
            {
                return false;
            }

            // The major version is compared only when the mode is blank. A blank mode then fails
            // the format check below whatever the version is.
            if (string.IsNullOrWhiteSpace(compatibilityMode) && versionNumber.Major < minimumDBMSVersion)
            {
                return false;
            }

            if (!IsCorrectCompatibilityLevelFormat(compatibilityMode))
            {
                return false;
            }

            // The result is ignored because the format check above has already proved the text
            // parses.
            int.TryParse(compatibilityMode, out int compatibility);
            if (compatibility < minimumCompatibilityMode)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Dots split parts only after a closing bracket has ended a bracketed part and before the
        /// next '['. So "[dbo].[T]" gives schema dbo and name T, while "dbo.T" stays one part. A
        /// doubled "]]" is an escaped bracket and becomes "]".
        /// </summary>
        public static ObjectQualifiedName ParseName(string qualifiedNameString)
        {
            var result = new ObjectQualifiedName();
            var namesParts = new List<string>();

            var splitingDot = true;
            int start = 0;

            // The loop stops before the last character so that the look-ahead at i + 1 stays in
            // range. The final part is added after the loop.
            for (var i = 0; i < qualifiedNameString.Length - 1; i++)
            {
                if (qualifiedNameString[i] == '[')
                {
                    splitingDot = true;
                }
                else if (qualifiedNameString[i] == ']')
                {
                    if (qualifiedNameString[i + 1] == ']')
                    {
                        // Skips the second bracket of an escaped pair so the name stays inside its
                        // quotes.
                        i++;
                    }
                    else
                    {
                        splitingDot = false;
                    }
                }
                else if (qualifiedNameString[i] == '.' && !splitingDot)
                {
                    namesParts.Add(qualifiedNameString
                        .Substring(start, i - start)
                        .Trim(new char[] { '[', ']' })
                        .Replace("]]", "]"));
                    start = i + 1;
                }
            }

            namesParts.Add(qualifiedNameString
                    .Substring(start, qualifiedNameString.Length - start)
                    .Trim(new char[] { '[', ']' })
                    .Replace("]]", "]"));

            // The parts are reversed so that the last written part is the name. Up to four parts
            // fill name, schema, database and server. Any further parts are ignored.
            namesParts.Reverse();

            if (namesParts.Count >= 1)
            {
                result.Name = namesParts[0].TrimEnd(']');
            }
            if (namesParts.Count >= 2)
            {
                result.Schema = namesParts[1].TrimStart('[');
            }
            if (namesParts.Count >= 3)
            {
                result.Database = namesParts[2].TrimStart('[');
            }
            if (namesParts.Count >= 4)
            {
                result.Server = namesParts[3].TrimStart('[');
            }

            return result;
        }

        /// <summary>
        /// Takes the most specific part that is present. A server is resolved through the linked
        /// sources, a database through documented SQL Server databases on the same host, and a
        /// schema or name alone through the database being synchronized. No match gives null.
        /// </summary>
        public static int? GetBaseObjectDatabaseId(ObjectQualifiedName objectQualifiedName, List<LinkedSourceObjectWithoutDescription> linkedSources, List<DocumentationObject> databases, ISynchronizeParameters synchronizeParameters)
        {
            if (objectQualifiedName.Server != null)
            {
                var linkedSource = linkedSources.FirstOrDefault(x => x.Name == objectQualifiedName.Server);
                if (linkedSource == null || !linkedSource.SourceDatabaseId.HasValue)
                {
                    return null;
                }
                return linkedSource.SourceDatabaseId.Value;
            }
            else if (objectQualifiedName.Database != null)
            {
                var database = databases.FirstOrDefault(x => x.Name == objectQualifiedName.Database && x.Type == "SQLSERVER" && x.Host == synchronizeParameters.Host);
                if (database == null)
                {
                    return null;
                }
                return database.Id;
            }
            else if (objectQualifiedName.Schema != null || objectQualifiedName.Name != null)
            {
                return synchronizeParameters.DatabaseId;
            }
            else
            {
                return null;
            }
        }
    }
}
