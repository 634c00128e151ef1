/*
 * Converts repository container classes to stored codes, display names, menu plurals and default
 * titles, and maps each class to the object kind its containers have and to the objects they may
 * hold. Every code and display name starts from SplitWords, which cuts a member name into words at
 * underscores and case changes. TypeToString joins those words with underscores in upper case.
 * BuildCodes indexes both that code and the plain member name, so StringToType accepts either.
 * Four static arrays sort classes into documentation, glossary, domain and area families, and the
 * object-kind, containment, description and SQL-list methods test membership in them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Classes of repository containers (documentations, glossaries, domains, areas). The repository
    /// stores a class as an upper-case code with an underscore between words (BusinessArea is
    /// "BUSINESS_AREA").
    /// </summary>
    public static class SharedDatabaseClassEnum
    {
        /// <summary>
        /// Codes and display names are derived from the member names, so renaming a member changes
        /// what is stored and shown; for example, UNIVERSAL_DESIGN keeps its code
        /// "UNIVERSAL_DESIGN" and LfPD becomes "LF_PD".
        /// </summary>
        public enum DatabaseClass
        {
            AKA,
            All,
            AMA,
            Area,
            Areas,
            Business,
            BusinessArea,
            BusinessDataCatalog,
            BusinessDomain,
            BusinessGlossary,
            BusinessLine,
            BusinessProcess,
            BusinessTermsDomain,
            CloudResource,
            Common,
            Custom,
            Data,
            DataArea,
            Database,
            DataDictionary,
            DataDomain,
            DataDomainArea,
            DataMart,
            Domain,
            Domains,
            Excel,
            ExternalLinks,
            FabricLakehouse,
            Folder,
            GenericDatabase,
            Global,
            Glossary,
            HasNoClass,
            LfPD,
            Manual,
            Original,
            Other,
            Queries,
            Report,
            Reporting,
            SqlServerInstance,
            Subareas,
            Subdomains,
            UNIVERSAL_DESIGN,
            Unknown,
            Databases,
            DataStore,
            ServerLevelObjects,
            Lookup
        }

        /// <summary>
        /// Fallback returned by GetManualTypeIdentificator when the class code has no "_AREA" or
        /// "_DOMAIN" ending.
        /// </summary>
        private const string MANUAL_TYPE = "MANUAL";

        /// <summary>
        /// Membership in this array gives the Database object kind, allows non-term objects and
        /// description import, and puts the class code in the databases-table SQL list.
        /// </summary>
        private static readonly DatabaseClass[] databaseClasses =
        {
            DatabaseClass.Database, DatabaseClass.GenericDatabase, DatabaseClass.SqlServerInstance, DatabaseClass.DataMart,
            DatabaseClass.DataDictionary, DatabaseClass.Manual, DatabaseClass.Report, DatabaseClass.Reporting,
            DatabaseClass.FabricLakehouse, DatabaseClass.Excel, DatabaseClass.CloudResource, DatabaseClass.Queries,
            DatabaseClass.Data
        };

        /// <summary>
        /// Membership in this array gives the Glossary kind, limits containers to term kinds, and
        /// adds the class code to the databases-table SQL list after the documentation codes.
        /// </summary>
        private static readonly DatabaseClass[] glossaryClasses =
        {
            DatabaseClass.Glossary, DatabaseClass.BusinessGlossary, DatabaseClass.BusinessDataCatalog, DatabaseClass.BusinessTermsDomain
        };

        /// <summary>
        /// Classes that GetDatabaseClassObjectType maps to Domain and IsDomainClass accepts;
        /// MayContainObject gives them no objects.
        /// </summary>
        private static readonly DatabaseClass[] domainClasses =
        {
            DatabaseClass.Domain, DatabaseClass.Domains, DatabaseClass.Subdomains, DatabaseClass.DataDomain,
            DatabaseClass.BusinessDomain, DatabaseClass.BusinessProcess, DatabaseClass.Business, DatabaseClass.BusinessLine
        };

        /// <summary>
        /// Classes that map to the Area kind and that IsAreaClass accepts; like domains, they hold
        /// no objects of their own.
        /// </summary>
        private static readonly DatabaseClass[] areaClasses =
        {
            DatabaseClass.Area, DatabaseClass.Areas, DatabaseClass.Subareas, DatabaseClass.BusinessArea, DatabaseClass.DataArea,
            DatabaseClass.DataDomainArea, DatabaseClass.AKA, DatabaseClass.AMA
        };

        /// <summary>
        /// Built once when the class is first used; BuildCodes relies only on SplitWords and no
        /// other static field.
        /// </summary>
        private static readonly Dictionary<string, DatabaseClass> classesByCode = BuildCodes();

        private static Dictionary<string, DatabaseClass> BuildCodes()
        {
            // Case-insensitive keys, so "business_area", "BUSINESS_AREA" and "businessarea" all
            // find BusinessArea.
            var codes = new Dictionary<string, DatabaseClass>(StringComparer.OrdinalIgnoreCase);
            foreach (DatabaseClass databaseClass in Enum.GetValues(typeof(DatabaseClass)))
            {
                // Both keys are written with the indexer, so a code equal to another member's name
                // would keep only the member enumerated later.
                codes[TypeToString(databaseClass)] = databaseClass;
                codes[databaseClass.ToString()] = databaseClass;
            }
            return codes;
        }

        /// <summary>
        /// Code stored in the repository; null for null.
        /// </summary>
        public static string TypeToString(DatabaseClass? databaseClass)
        {
            if (!databaseClass.HasValue)
            {
                return null;
            }
            // For example, BusinessDataCatalog splits into Business, Data and Catalog and gives
            // "BUSINESS_DATA_CATALOG".
            return string.Join("_", SplitWords(databaseClass.Value.ToString())).ToUpperInvariant();
        }

        /// <summary>
        /// Reads a code or member name, ignoring case. An unknown or empty code gives null when
        /// returnNullIfUnknown is set and Database otherwise.
        /// </summary>
        public static DatabaseClass? StringToType(string databaseClass, bool returnNullIfUnknown = false)
        {
            // Blank text skips the lookup, and surrounding spaces are trimmed before it.
            if (!string.IsNullOrWhiteSpace(databaseClass) && classesByCode.TryGetValue(databaseClass.Trim(), out DatabaseClass found))
            {
                return found;
            }
            // Without the flag, any unrecognized text reads as a Database documentation.
            return returnNullIfUnknown ? (DatabaseClass?)null : DatabaseClass.Database;
        }

        /// <summary>
        /// Name shown to the user: the member name split into words ("Business area").
        /// </summary>
        public static string TypeToStringForDisplay(DatabaseClass? databaseClass)
        {
            if (!databaseClass.HasValue)
            {
                return null;
            }

            string[] words = SplitWords(databaseClass.Value.ToString());
            var text = new StringBuilder();
            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i];
                // A word counts as an acronym only if it is longer than one character and none of
                // its letters is lower case, so "AKA" and "PD" are kept as written.
                bool acronym = word.Length > 1 && word.All(ch => !char.IsLetter(ch) || char.IsUpper(ch));
                if (i > 0)
                {
                    text.Append(' ');
                }
                if (acronym)
                {
                    text.Append(word);
                }
                else if (i == 0)
                {
                    // Only the first word is capitalized, which gives "Sql server instance" for
                    // SqlServerInstance and "Lf PD" for LfPD.
                    text.Append(char.ToUpperInvariant(word[0])).Append(word.Substring(1).ToLowerInvariant());
                }
                else
                {
                    text.Append(word.ToLowerInvariant());
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Plural display name for menus ("Business areas").
        /// </summary>
        public static string TypeToStringForMenu(DatabaseClass? databaseClass)
        {
            string single = TypeToStringForDisplay(databaseClass);
            if (single == null)
            {
                return null;
            }
            // Display names already ending in s, such as "Queries", "Areas" and "Subdomains", are
            // used as they are.
            if (single.EndsWith("s", StringComparison.OrdinalIgnoreCase))
            {
                return single;
            }
            // A consonant before a final lower-case y becomes "ies", so "Business glossary"
            // becomes "Business glossaries", while a vowel before the y keeps the plain "s" rule.
            if (single.EndsWith("y", StringComparison.Ordinal) && single.Length > 1 && "aeiou".IndexOf(single[single.Length - 2]) < 0)
            {
                return single.Substring(0, single.Length - 1) + "ies";
            }
            // For example, "Business area" becomes "Business areas" and "AKA" becomes "AKAs".
            return single + "s";
        }

        /// <summary>
        /// Name of the repository tree folder that holds containers of the class.
        /// </summary>
        public static string GetRepositoryFolderName(DatabaseClass? databaseClass)
        {
            return TypeToStringForMenu(databaseClass);
        }

        /// <summary>
        /// Title given to a new container of the class.
        /// </summary>
        public static string GetDefaultContainerName(this DatabaseClass databaseClass)
        {
            // Extension form for a non-null class; it forwards to the nullable overload.
            return GetDefaultContainerName((DatabaseClass?)databaseClass);
        }

        /// <summary>
        /// Title given to a new container of the class.
        /// </summary>
        public static string GetDefaultContainerName(DatabaseClass? databaseClass)
        {
            // The whole display name is lower-cased, acronyms included, so BusinessArea gives "New
            // business area", AKA gives "New aka" and null gives "New documentation".
            return "New " + (TypeToStringForDisplay(databaseClass) ?? "documentation").ToLowerInvariant();
        }

        /// <summary>
        /// Type stored for a manually created container: the class code without its "_AREA" or
        /// "_DOMAIN" ending for areas and domains (BusinessArea gives "BUSINESS"), "MANUAL" otherwise.
        /// </summary>
        public static string GetManualTypeIdentificator(DatabaseClass? databaseClass)
        {
            // The test uses the code's ending, not the area or domain arrays: DataDomainArea gives
            // "DATA_DOMAIN", and the glossary class BusinessTermsDomain gives "BUSINESS_TERMS".
            string code = TypeToString(databaseClass);
            if (code != null)
            {
                foreach (string suffix in new[] { "_AREA", "_DOMAIN" })
                {
                    // The first matching suffix wins and only one suffix is removed; Domain gives
                    // the code "DOMAIN", which lacks the underscore, so it falls through to
                    // "MANUAL".
                    if (code.EndsWith(suffix, StringComparison.Ordinal) && code.Length > suffix.Length)
                    {
                        return code.Substring(0, code.Length - suffix.Length);
                    }
                }
            }
            return MANUAL_TYPE;
        }

        /// <summary>
        /// Object kind of a container of the class; null for classes that are no container.
        /// </summary>
        public static SharedObjectTypeEnum.ObjectType? GetDatabaseClassObjectType(DatabaseClass? databaseClass)
        {
            if (!databaseClass.HasValue)
            {
                return null;
            }
            // The families are checked in order and no class appears in two arrays, so the order
            // does not change the result.
            if (databaseClasses.Contains(databaseClass.Value))
            {
                return SharedObjectTypeEnum.ObjectType.Database;
            }
            if (glossaryClasses.Contains(databaseClass.Value))
            {
                return SharedObjectTypeEnum.ObjectType.Glossary;
            }
            if (domainClasses.Contains(databaseClass.Value))
            {
                return SharedObjectTypeEnum.ObjectType.Domain;
            }
            if (areaClasses.Contains(databaseClass.Value))
            {
                return SharedObjectTypeEnum.ObjectType.Area;
            }
            if (databaseClass == DatabaseClass.Folder)
            {
                return SharedObjectTypeEnum.ObjectType.Folder;
            }
            // Classes outside the four families other than Folder, such as All, Custom or Unknown,
            // have no object kind.
            return null;
        }

        public static bool IsDomainClass(DatabaseClass? databaseClass)
        {
            return databaseClass.HasValue && domainClasses.Contains(databaseClass.Value);
        }

        public static bool IsAreaClass(DatabaseClass? databaseClass)
        {
            return databaseClass.HasValue && areaClasses.Contains(databaseClass.Value);
        }

        /// <summary>
        /// Glossaries hold terms only; documentations hold every other tree folder kind; domains and
        /// areas hold no objects of their own (objects are linked to them).
        /// </summary>
        public static bool MayContainObject(DatabaseClass? databaseClass, SharedObjectTypeEnum.ObjectType? objectType)
        {
            if (!objectType.HasValue)
            {
                return false;
            }
            // These four kinds are treated as terms; every other kind counts as a non-term.
            bool isTerm = objectType is SharedObjectTypeEnum.ObjectType.Term or SharedObjectTypeEnum.ObjectType.GlossaryTerm
                or SharedObjectTypeEnum.ObjectType.GlossaryEntry or SharedObjectTypeEnum.ObjectType.BusinessGlossary;
            // A missing class is treated like a documentation, so it accepts every non-term kind.
            if (!databaseClass.HasValue || databaseClasses.Contains(databaseClass.Value))
            {
                return !isTerm;
            }
            if (glossaryClasses.Contains(databaseClass.Value))
            {
                return isTerm;
            }
            // Domain, area, folder and all unlisted classes accept nothing.
            return false;
        }

        /// <summary>
        /// Descriptions can be imported and copied only for documentations of sources.
        /// </summary>
        public static bool MayImportAndCopyDescriptions(DatabaseClass? databaseClass)
        {
            // A missing class counts as a documentation here as well.
            return !databaseClass.HasValue || databaseClasses.Contains(databaseClass.Value);
        }

        /// <summary>
        /// Codes of the classes kept in the databases table as a SQL list: 'DATABASE','GLOSSARY',...
        /// </summary>
        public static string GetListOfClassesStoredInDatabasesTable()
        {
            // Documentation codes come first, then glossary codes, each wrapped in single quotes
            // and joined by commas, for example
            // 'DATABASE','GENERIC_DATABASE',...,'BUSINESS_TERMS_DOMAIN'.
            return string.Join(",", databaseClasses.Concat(glossaryClasses).Select(x => "'" + TypeToString(x) + "'").Distinct());
        }

        private static string[] SplitWords(string name)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                // Underscores only end a word and are never copied, so repeated or leading
                // underscores produce no empty words.
                if (c == '_')
                {
                    if (word.Length > 0)
                    {
                        words.Add(word.ToString());
                        word.Clear();
                    }
                    continue;
                }
                // A capital starts a new word after a lower-case letter, or when it follows a
                // capital and comes before a lower-case letter. In LfPD, 'P' splits after 'f', and
                // 'D' is last, so "PD" stays one word.
                if (word.Length > 0 && char.IsUpper(c)
                    && (char.IsLower(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]) && char.IsUpper(name[i - 1]))))
                {
                    words.Add(word.ToString());
                    word.Clear();
                }
                word.Append(c);
            }
            // Flushes the last word; an empty name gives an empty array.
            if (word.Length > 0)
            {
                words.Add(word.ToString());
            }
            return words.ToArray();
        }
    }
}
