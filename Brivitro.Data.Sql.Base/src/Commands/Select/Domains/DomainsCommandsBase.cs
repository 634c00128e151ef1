/*
 * Each public method loads a stored command from the "Select.Domains" set, binds values as
 * parameters, fills placeholders with SQL text and maps the rows to model objects.
 * GetObjectsWithDataLinksAsync is the most involved path. It escapes wildcards in the filter and
 * splits it into words. It then builds one LIKE condition per object family from those words and
 * splices the conditions, a TOP clause and a quoted type list into the command text. The private
 * filter builders are static and only turn a word list into condition text. Each one returns an
 * empty string when there are no words, so its placeholder adds no condition.
 */
using Brivitro.Data.Base.Interfaces.Select.Domains;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Helpers;
using Brivitro.Helpers.SQL;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Data.Base.Tools;
using Brivitro.Helpers.Extensions.SQL;

namespace Brivitro.Data.Sql.Base.Commands.Select.Domains
{
    public class DomainsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IDomainsCommands
    where ConnectionType : DbConnection, new()
    {
        public DomainsCommandsBase(ConfigurationDataBase configurationData)
            : base(configurationData, "Select.Domains")
        {
        }

        public List<LinkedObject> GetAllDomainsLinksForMenu(int? domainId, DbTransaction transaction = null)
        {
            // MethodBase.GetCurrentMethod() works here because the method is synchronous, so the
            // command is resolved by this method's own name.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("domain_id", domainId)
                .ExecuteForObjects<LinkedObject>();
        }

        public async Task<List<LinkedObject>> GetAllDomainsLinksForMenuAsync(int? domainId, DbTransaction transaction = null)
        {
            // The async overload passes the synchronous method's name as a literal, so both run
            // the same command text. Renaming GetAllDomainsLinksForMenu breaks this lookup. No
            // cancellation token is passed.
            return await GetCommand("GetAllDomainsLinksForMenu", transaction)
                .AddParameter("domain_id", domainId)
                .ExecuteForObjectsAsync<LinkedObject>();
        }

        public async Task<List<ObjectWithLinkForDomainArea>> GetDomainLinksByIdAsync(int domainId, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // The class list is spliced into the SQL text as the shared enum helper returns it,
            // not bound as a parameter.
            return await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddParameter("domain_id", domainId)
                    .AddCustomParameter($"DATABASES_CLASSES", SharedDatabaseClassEnum.GetListOfClassesStoredInDatabasesTable())
                    .ExecuteForObjectsAsync<ObjectWithLinkForDomainArea>(cancellationToken);
        }

        public async Task<List<ObjectWithLinkForDomainArea>> GetObjectsWithDataLinksAsync(int domainId, string filter,
            IEnumerable<string> types, int? maxResultsCount, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // Wildcards are escaped before the split, so each word reaches the LIKE templates
            // already escaped to match their ESCAPE '\' clause.
            var searchwordsList = FilteringHelpers.SplitSearchWords(filter.EscapeSearchWordsWildcards());

            // A null maxResultsCount leaves the TOP placeholder empty, so there is no limit, while
            // 50 gives "TOP 50". Each type is quoted with its single quotes doubled, so O'Neil
            // becomes 'O''Neil'. types must not be null, because Select throws on a null source.
            return await GetCommand(MethodName.GetMethodName(), transaction)
                .AddCustomParameter($"TOP_RESULTS", !maxResultsCount.HasValue ? string.Empty : $"TOP {maxResultsCount}")
                .AddCustomParameter($"OBJECT_FILTER", GetObjectWhereFilterParameterForGetObjectsWithDataLinks(searchwordsList))
                .AddCustomParameter($"LOOKUP_FILTER", GetLookupWhereFilterParameterForGetObjectsWithDataLinks(searchwordsList))
                .AddCustomParameter($"DOCUMENTATION_FILTER", GetDocumentationWhereFilterParameterForGetObjectsWithDataLinks(searchwordsList))
                .AddCustomParameter($"LINKED_SOURCE_FILTER", GetLinkedSourceWhereFilterParameterForGetObjectsWithDataLinks(searchwordsList))
                .AddCustomParameter($"TYPES", "'" + string.Join("','", types.Select(x => x?.Replace("'", "''"))) + "'")
                .ExecuteForObjectsAsync<ObjectWithLinkForDomainArea>(cancellationToken);
        }

        /// <summary>
        /// Each word replaces {0} inside a quoted literal. The match is case-insensitive on
        /// "schema.name" or on the title, and a null schema drops the "schema." prefix through
        /// COALESCE.
        /// </summary>
        private static string GetObjectWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            if (wordsList.Count == 0)
            {
                return string.Empty;
            }
            var searchTextTemplate = @"(LOWER(COALESCE([current].[schema] + '.', '') + [current].[name]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\'
            OR LOWER([current].[title]) LIKE '%' + LOWER('{0}') + '%' ESCAPE '\')";
            return FilteringHelpers.JoinConditionStrings(wordsList, searchTextTemplate);
        }

        /// <summary>
        /// Linked sources build the prefix from default_schema instead of schema.
        /// </summary>
        private static string GetLinkedSourceWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            if (wordsList.Count == 0)
            {
                return string.Empty;
            }
            var searchTextTemplate = @"(LOWER(COALESCE([current].[default_schema] + '.', '') + [current].[name]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\'
            OR LOWER([current].[title]) LIKE '%' + LOWER('{0}') + '%' ESCAPE '\')";
            return FilteringHelpers.JoinConditionStrings(wordsList, searchTextTemplate);
        }

        /// <summary>
        /// Lookups are matched on name or title, with no schema prefix.
        /// </summary>
        private static string GetLookupWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            if (wordsList.Count == 0)
            {
                return string.Empty;
            }
            var searchTextTemplate = @"(LOWER([current].[name]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\'
            OR LOWER([current].[title]) LIKE '%' + LOWER('{0}') + '%' ESCAPE '\')";
            return FilteringHelpers.JoinConditionStrings(wordsList, searchTextTemplate);
        }

        /// <summary>
        /// Documentation is matched on its title alone.
        /// </summary>
        private static string GetDocumentationWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            if (wordsList.Count == 0)
            {
                return string.Empty;
            }
            var searchTextTemplate = @"(LOWER([current].[title]) LIKE '%' + LOWER('{0}') + '%' ESCAPE '\')";
            return FilteringHelpers.JoinConditionStrings(wordsList, searchTextTemplate);
        }

        public List<AreaDomainLinkObject> GetAllLinkedDomains(int objectId, string objectType, DbTransaction transaction = null)
        {
           // Both the id and the type are bound as parameters, so nothing is spliced into this
           // command's text.
           return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("object_id", objectId)
            .AddParameter("object_type", objectType)
            .ExecuteForObjects<AreaDomainLinkObject>();
        }
    }
}
