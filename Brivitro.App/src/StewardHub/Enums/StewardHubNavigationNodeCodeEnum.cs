/*
 * Groups the navigation node codes of the steward hub inside one enum nested in this class.
 */
namespace Brivitro.App.StewardHub.Enums
{
    /// <summary>
    /// Steward hub navigation codes.
    /// </summary>
    public class StewardHubNavigationNodeCodeEnum
    {
        /// <summary>
        /// None is -1 and BusinessDomainsFolder is 0, and each later member counts up by one, so
        /// inserting or reordering members shifts the values of all members after it.
        /// </summary>
        public enum NavigationNodeCode { None = -1, BusinessDomainsFolder = 0, BusinessDomainsLinkObjects, DataDomainsFolder, DataDomainsLinkObjects, DataRoles, UserCF, UserCFAssignToObjects, UserCFVerifySuggestions, DataModel, PrimaryKeys, PKSetForTables, PKSuggestions, ForeignKeys, FKVerify, FKVerifyColumns, Glossary, Terms, TermSuggesstions, TermSolmeTra, TermColumnLinkSuggestions, TermReportLinkSuggestions, TermsNoLinkedReports, TermsNoLinkedData, ReferenceData, Lookups, LookupSuggestions, LookupLinks, LookupColumnSuggestions, LookupTermSuggestions, LookupsValues, LookupAddValues, LookupReviewValues, LookupImportValues, LookupRefreshValues, DataClassification, DataLineage, DataProfiling, Home };

    }
}
