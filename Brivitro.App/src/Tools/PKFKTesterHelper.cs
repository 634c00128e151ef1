/*
 * Decides whether primary/foreign key testing is offered for a database engine, based on its type,
 * version text and optional SQL Server compatibility level. Also maps test result strings to
 * messages and colours: "OK" gives green, "FAIL" gives red, and anything else gives yellow.
 * NotSupportedInfo builds the message shown when testing is unavailable.
 */
using System;
using System.Drawing;
using Brivitro.App.Data.SqlServer;
using Brivitro.Shared.Enums;
using System.Text.RegularExpressions;

namespace Brivitro.App.Tools
{
    public static class PKFKTesterHelper
    {
        #region SQL Server

        /// <summary>
        /// Keep this, the compatibility level below and the friendly name consistent, because
        /// NotSupportedInfo shows the friendly name for every SQL Server rejection.
        /// </summary>
        public const int MINIMUM_SQL_SERVER_VERSION_FOR_PK_FK_TESTER = 12;
        /// <summary>
        /// When a compatibility level is supplied, it replaces the major-version check; 120 is the
        /// SQL Server 2014 level.
        /// </summary>
        private const int MINIMUM_SQL_SERVER_COMPATIBILITY_LEVEL_FOR_PK_FK_TESTER = 120;
        public const string MINIMUM_SQL_SERVER_FIRENDLY_NAME = "SQL Server 2014";

        #endregion

        #region Results

        /// <summary>
        /// Each state has a light background and a darker foreground so that text stays readable on
        /// its own fill.
        /// </summary>
        private static readonly Color backGreen = Color.FromArgb(226, 239, 218);
        private static readonly Color backYellow = Color.FromArgb(255, 242, 204);
        private static readonly Color backRed = Color.FromArgb(255, 205, 205);
        private static readonly Color foreGreen = Color.FromArgb(88, 145, 127);
        private static readonly Color foreYellow = Color.FromArgb(191, 143, 0);
        private static readonly Color foreRed = Color.FromArgb(192, 0, 0);

        /// <summary>
        /// The switch is an exact, case-sensitive match, so null, "ok" or any unexpected value gets
        /// the uncertain message.
        /// </summary>
        public static string GetPKTestResultText(string result)
        {
            switch (result)
            {
                case "OK":
                    return "This is a correct primary/unique key";
                case "FAIL":
                    return "This is not a correct primary/unique key";
                case "UNKNOWN":
                default:
                    return "This primary/unique key might not be correct";
            }
        }

        public static string GetFKTestResultText(string result)
        {
            switch (result)
            {
                case "OK":
                    return "This is a correct relationship";
                case "FAIL":
                    return "This is not a correct relationship";
                case "UNKNOWN":
                default:
                    return "This relationship might not be correct";
            }
        }

        /// <summary>
        /// Uses the same three-way mapping as the text methods, so null falls to yellow.
        /// </summary>
        public static Color GetTestResultBackColor(string result)
        {
            switch (result)
            {
                case "OK":
                    return backGreen;
                case "FAIL":
                    return backRed;
                case "UNKNOWN":
                default:
                    return backYellow;
            }
        }
        /// <summary>
        /// The boolean overloads have no uncertain state: true gives green and false gives red.
        /// </summary>
        public static Color GetTestResultBackColor(bool result)
        {
            return result ? backGreen : backRed;
        }

        public static Color GetTestResultForeColor(string result)
        {
            switch (result)
            {
                case "OK":
                    return foreGreen;
                case "FAIL":
                    return foreRed;
                case "UNKNOWN":
                default:
                    return foreYellow;
            }
        }
        public static Color GetTestResultForeColor(bool result)
        {
            return result ? foreGreen : foreRed;
        }
        #endregion

        /// <summary>
        /// Returns (enabled, detail). Detail is null except on the SQL Server path, where it is
        /// "Unknown" when no version can be parsed, or the matched version when the server is too
        /// old. A null type or an engine with no case returns (false, null).
        /// </summary>
        public static (bool, string) IsEnabledForDatabase(SharedDatabaseTypeEnum.DatabaseType? databaseType, string dbmsVersion, string compatibilityMode = null)
        {
            if(databaseType != null)
            {
                switch (databaseType)
                {
                    // These engines are enabled whatever the version text, even if it is empty.
                    case SharedDatabaseTypeEnum.DatabaseType.Oracle:
                    case SharedDatabaseTypeEnum.DatabaseType.MySql:
                    case SharedDatabaseTypeEnum.DatabaseType.Impala:
                    case SharedDatabaseTypeEnum.DatabaseType.PostgreSql:
                    case SharedDatabaseTypeEnum.DatabaseType.MariaDb:
                    case SharedDatabaseTypeEnum.DatabaseType.Snowflake:
                        return (true, null);
                    case SharedDatabaseTypeEnum.DatabaseType.SqlServer:
                        if (string.IsNullOrEmpty(dbmsVersion))
                        {
                            return (false, "Unknown");
                        }
                        // Pulls the first four-part dotted number out of free-form version text;
                        // for example, "Microsoft SQL Server 2012 - 11.0.2100.60 (X64)" yields
                        // "11.0.2100.60" with Major 11. A three-part version does not match and
                        // reports "Unknown".
                        Match match = Regex.Match(dbmsVersion, @"\d+\.\d+\.\d+\.\d+");
                        if (!match.Success || !Version.TryParse(match.Value, out Version version))
                        {
                            return (false, "Unknown");
                        }
                        // The version must still parse before this point, but once a compatibility
                        // level is given it alone decides: level "110" is rejected and "130"
                        // passes, whatever the major version.
                        if(!string.IsNullOrEmpty(compatibilityMode))
                        {
                            // Short-circuiting means int.Parse only runs after the format check
                            // has passed.
                            if(!SqlServerHelper.IsCorrectCompatibilityLevelFormat(compatibilityMode) || int.Parse(compatibilityMode) < MINIMUM_SQL_SERVER_COMPATIBILITY_LEVEL_FOR_PK_FK_TESTER)
                            {
                                return (false, match.Value);
                            }
                        }
                        else if(version.Major < MINIMUM_SQL_SERVER_VERSION_FOR_PK_FK_TESTER)
                        {
                            // Without a compatibility level, major version 11 is rejected and 12
                            // or above passes.
                            return (false, match.Value);
                        }
                        return (true, null);

                    // These engines only need non-empty version text, whatever its content; a
                    // missing version disables testing with no detail.
                    case SharedDatabaseTypeEnum.DatabaseType.Redshift:
                    case SharedDatabaseTypeEnum.DatabaseType.Vertica:
                        if (string.IsNullOrEmpty(dbmsVersion))
                        {
                            return (false, null);
                        }
                        return (true, null);

                    case SharedDatabaseTypeEnum.DatabaseType.Teradata:
                    case SharedDatabaseTypeEnum.DatabaseType.Db2:
                    case SharedDatabaseTypeEnum.DatabaseType.Synapse:
                    case SharedDatabaseTypeEnum.DatabaseType.GoogleBigQuery:
                        if (string.IsNullOrEmpty(dbmsVersion))
                        {
                            return (false, null);
                        }
                        return (true, null);
                    case SharedDatabaseTypeEnum.DatabaseType.Sybase:
                    case SharedDatabaseTypeEnum.DatabaseType.SybaseIQ:
                        if (string.IsNullOrEmpty(dbmsVersion))
                        {
                            return (false, null);
                        }
                        return (true, null);

                }
            }
            // Reached for a null type or for any engine not listed above.
            return (false, null);
        }

        /// <summary>
        /// For example, "15.0" gives ", version 15.0", and null or empty gives an empty string, so
        /// no dangling separator appears.
        /// </summary>
        public static string VersionOrEmptyString(string version)
        {
            return !string.IsNullOrEmpty(version) ? $", version {version}" : string.Empty;
        }

        /// <summary>
        /// SQL Server always gets the minimum-version message and ignores the version argument.
        /// Other engines get their display name plus version, or a generic phrase.
        /// </summary>
        public static string NotSupportedInfo(string keyType, SharedDatabaseTypeEnum.DatabaseType? databaseType, string version)
        {
            if (databaseType == SharedDatabaseTypeEnum.DatabaseType.SqlServer)
            {
                return $"{keyType} key testing is supported for {MINIMUM_SQL_SERVER_FIRENDLY_NAME} or newer";
            }

            string databaseTypeString = SharedDatabaseTypeEnum.TypeToStringForDisplay(databaseType);
            // When there is no display name, the version is dropped too, since the generic phrase
            // names no engine.
            if (string.IsNullOrEmpty(databaseTypeString))
            {
                databaseTypeString = "this database engine";
            }
            else
            {
                databaseTypeString += VersionOrEmptyString(version);
            }

            return $"{keyType} key testing is not supported in {databaseTypeString}";
        }
    }
}
