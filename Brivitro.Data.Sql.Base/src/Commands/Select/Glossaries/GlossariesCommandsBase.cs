/*
 * Runs the glossary read queries: each public method obtains a command for the calling method,
 * binds typed parameters and text-substituted custom parameters, and maps the result rows to
 * objects or a scalar. GetObjectsWithDataLinks is the exception. It builds its SQL at run time by
 * choosing one subquery per requested object family, joining them with UNION, and wrapping the
 * result in an outer SELECT that can apply TOP. The search text is wildcard-escaped and split into
 * words, and each Get…WhereFilterParameter method turns that word list into the filter for one
 * branch of the union.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Data.Base.Commands.Executing;
using Brivitro.Data.Base.Interfaces.Select.Glossaries;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Executing;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Helpers.Extensions.SQL;
using Brivitro.Helpers.SQL;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Glossary.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Sql.Base.Commands.Select.Glossaries
{
    /// <summary>
    /// Generic over the connection type so one set of glossary queries can run on any DbConnection
    /// with a parameterless constructor.
    /// </summary>
    public class GlossariesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IGlossariesCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The "Select.Glossaries" string is the only context handed to the base class besides the
        /// configuration.
        /// </summary>
        public GlossariesCommandsBase(ConfigurationDataBase configurationData)
            : base(configurationData, "Select.Glossaries") { }

        /// <summary>
        /// without_exclusions is true when excludedTypes is null or empty, and then EXCLUDED_TYPES
        /// becomes the literal ''. Both type lists are text-substituted rather than bound, so each
        /// item has its single quotes doubled. For example, ["A", "B'C"] becomes 'A','B''C'. A null
        /// item becomes an empty entry. A null availableTermTypes throws, because Select is called
        /// on it directly.
        /// </summary>
        public List<TermDocObject> GetTermsDoc(int databaseId, string[] availableTermTypes, string[] excludedTypes,
            bool withOther, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("without_exclusions", (excludedTypes?.Length ?? 0) == 0)
                .AddParameter("with_other", withOther)
                .AddCustomParameter("AVAILABLE_TYPES", "'" + string.Join("','", availableTermTypes.Select(x => x?.Replace("'", "''"))) + "'")
                .AddCustomParameter("EXCLUDED_TYPES", "'" + string.Join("','", (excludedTypes ?? Array.Empty<string>()).Select(x => x?.Replace("'", "''"))) + "'")
                .SetCustomFieldsForSelect("gt", "CUSTOM_FIELDS")
                .ExecuteForObjects<TermDocObject>();
        }

        /// <summary>
        /// A null termId is bound as a null parameter rather than skipped, so how a null is treated
        /// is decided by the SQL text.
        /// </summary>
        public List<T> GetTermRelationships<T>(int? termId, DbTransaction transaction = null)
            where T : TermRelationshipObject, new()
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("term_id", termId)
                .ExecuteForObjects<T>();
        }

        /// <summary>
        /// Takes no filter and returns every row the stored query yields, mapped to
        /// TermRelationshipTypeObject.
        /// </summary>
        public List<TermRelationshipTypeObject> GetTermRelationshipTypes(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForObjects<TermRelationshipTypeObject>();
        }

        /// <summary>
        /// Both ids may be null. CUSTOM_FIELDS is filled from the "gt" alias so the extra term
        /// columns are selected alongside the relationship data.
        /// </summary>
        public List<T> GetTermsAndTermRelationships<T>(int? termId, int? termIdFilter, DbTransaction transaction = null)
            where T : TermObjectWithRelationshipExtended, new()
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("term_id", termId)
                .AddParameter("term_id_filter", termIdFilter)
                .SetCustomFieldsForSelect("gt", "CUSTOM_FIELDS")
                .ExecuteForObjects<T>();
        }

        /// <summary>
        /// Every filter is optional and bound as a nullable parameter. The async overload below
        /// binds the same set, so the two must be changed together.
        /// </summary>
        public List<T> GetTermsAndTermLinks<T>(int? termId, int? objectId, int? elementId, string objectType, string elementType,
            DbTransaction transaction = null)
            where T : TermObjectWithLink, new()
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("term_id", termId)
                .AddParameter("object_id", objectId)
                .AddParameter("element_id", elementId)
                .AddParameter("object_type", objectType)
                .AddParameter("element_type", elementType)
                .SetCustomFieldsForSelect("gt", "CUSTOM_FIELDS")
                .ExecuteForObjects<T>();
        }

        public async Task<List<T>> GetTermsAndTermLinks<T>(int? termId, int? objectId, int? elementId, string objectType,
            string elementType, CancellationToken cancellationToken, DbTransaction transaction = null)
            where T : TermObjectWithLink, new()
        {
            // Inside an async method the reflected current method is the state-machine's MoveNext
            // rather than this method, so the command name is supplied explicitly from nameof
            // instead.
            return await GetCommand(MethodName.GetMethodName(nameof(GetTermsAndTermLinks)), transaction)
                .AddParameter("term_id", termId)
                .AddParameter("object_id", objectId)
                .AddParameter("element_id", elementId)
                .AddParameter("object_type", objectType)
                .AddParameter("element_type", elementType)
                .SetCustomFieldsForSelect("gt", "CUSTOM_FIELDS")
                .ExecuteForObjectsAsync<T>(cancellationToken);
        }

        /// <summary>
        /// The three *_OBJECT_TYPES lists come from base-class helpers and let the query route each
        /// object type to the table that stores it.
        /// </summary>
        public List<T> GetDataLinks<T>(int? termId, int? objectId, string objectType, DbTransaction transaction = null)
            where T : DataLinkObject, new()
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("term_id", termId)
                .AddParameter("object_id", objectId)
                .AddParameter("object_type", objectType)
                .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                .AddCustomParameter("PROCEDURES_OBJECT_TYPES", GetListOfTypesStoredInProceduresTable())
                .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                .ExecuteForObjects<T>();
        }

        /// <summary>
        /// The match is on all five mapping fields, including element id and type, so two links
        /// that differ only in element count as distinct.
        /// </summary>
        public bool CheckIfLinkExists(IGlossaryMappingInsertable item, DbTransaction transaction = null)
        {
            var result = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("term_id", item.TermId)
                .AddParameter("object_type", item.ObjectType)
                .AddParameter("object_id", item.ObjectId)
                .AddParameter("element_id", item.ElementId)
                .AddParameter("element_type", item.ElementType)
                .ExecuteScalarManaged<int?>();
            // result is int?, so a null scalar compares as false, just as 0 does; only a positive
            // count means the link exists.
            return result > 0;
        }

        /// <summary>
        /// Binds the same object-type routing lists as GetDataLinks, but filters on object and
        /// element type instead of a term.
        /// </summary>
        public List<T> GetLinkableObjects<T>(int? objectId, string objectType, string elementType,
            DbTransaction transaction = null)
            where T : LinkableObject, new()
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("object_type", objectType)
                .AddParameter("element_type", elementType)
                .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                .AddCustomParameter("PROCEDURES_OBJECT_TYPES", GetListOfTypesStoredInProceduresTable())
                .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                .ExecuteForObjects<T>();
        }

        /// <summary>
        /// Not async. The out parameter receives the wrapper around the built command before
        /// execution starts, and the returned task comes straight from its ExecuteForObjects.
        /// typesList must be non-null, because the script builder calls Any on it.
        /// </summary>
        public Task<List<T>> GetObjectsWithDataLinks<T>(int? termId, string word, bool mappedOnly, IEnumerable<int> documentationsIds,
            IEnumerable<SharedObjectTypeEnum.ObjectType> typesList, int? maxResultsCount, bool getColumnsAndParameters,
            out ICommandExtended dbCommandExtended, DbTransaction transaction = null)
            where T : ObjectWithDataLink, new()
        {
            // Escaping happens before splitting, so wildcard characters typed by the user are
            // matched literally by the LIKE filters.
            var wordsList = FilteringHelpers.SplitSearchWords(EscapeSearchWordsWildcards(word));
            var typesStringsIEnumerable = typesList?.Select(x => SharedObjectTypeEnum.TypeToString(x));
            // The SQL text depends on which object families are requested, so it is built here
            // instead of being fetched by method name.
            var innerScriptBody = PrepareGetObjectsWithDataLinksScript(typesList, getColumnsAndParameters);

            // DOCUMENTATIONS becomes a bare comma list, e.g. [3, 7] gives 3,7, or the word NULL
            // when no ids are given. TOP_RESULTS gives "TOP 50" for 50, or nothing for null. TYPES
            // is not quote-escaped, since its values come from the enum.
            var cmd = CreateCommand(innerScriptBody, transaction)
                .AddParameter("term_id", termId)
                .AddParameter("mapped_only", mappedOnly)
                .AddParameter("get_columns_and_parameters", getColumnsAndParameters)
                .AddCustomParameter("DOCUMENTATIONS",
                    documentationsIds != null && documentationsIds.Count() > 0
                        ? string.Join(",", documentationsIds)
                        : "NULL")
                .AddCustomParameter("TYPES", "'" + string.Join("','", typesStringsIEnumerable) + "'")
                .AddCustomParameter("TABLES_FILTER", GetTablesWhereFilterParameterForGetObjectsWithDataLinks(wordsList))
                .AddCustomParameter("COLUMNS_FILTER", GetColumnsWhereFilterParameterForGetObjectsWithDataLinks(wordsList))
                .AddCustomParameter("TABLES_COLUMNS_FILTER", GetTablesColumnsWhereFilterParameterForGetObjectsWithDataLinks(wordsList))
                .AddCustomParameter("PROCEDURES_FILTER", GetProceduresWhereFilterParameterForGetObjectsWithDataLinks(wordsList))
                .AddCustomParameter("PROCEDURES_PARAMETERS_FILTER", GetProceduresParametersWhereFilterParameterForGetObjectsWithDataLinks(wordsList))
                .AddCustomParameter("PARAMETERS_FILTER", GetParametersWhereFilterParameterForGetObjectsWithDataLinks(wordsList))
                .AddCustomParameter("LOOKUPS_FILTER", GetLookupsWhereFilterParameterForGetObjectsWithDataLinks(wordsList))
                .AddCustomParameter("TOP_RESULTS", !maxResultsCount.HasValue ? string.Empty : $"TOP {maxResultsCount}")
                .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                .AddCustomParameter("PROCEDURES_OBJECT_TYPES", GetListOfTypesStoredInProceduresTable())
                .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable());

            // Assigned before execution so the out value exists even if running the query fails.
            dbCommandExtended = new DbCommandExtended(cmd);
            return (dbCommandExtended as DbCommandExtended).ExecuteForObjects<T>();
        }

        protected string PrepareGetObjectsWithDataLinksScript(IEnumerable<SharedObjectTypeEnum.ObjectType> typesList, bool getColumnsAndParameters)
        {
            // The union is wrapped as the derived table [results] so TOP limits the combined rows,
            // not one branch. The doubled braces produce a literal {@CUSTOM_PARAMETER_TOP_RESULTS}
            // token, which lines up with the TOP_RESULTS custom parameter.
            return $"SELECT {{@CUSTOM_PARAMETER_TOP_RESULTS}} *{Environment.NewLine}  FROM{Environment.NewLine}      ({Environment.NewLine}"
          + PrepareGetObjectsWithDataLinksInnerScriptBody(typesList, getColumnsAndParameters)
          + Environment.NewLine
          + "           ) AS [results];";
        }

        /// <summary>
        /// Prepare a UNION query containing only the specified types of objects
        /// </summary>
        protected string PrepareGetObjectsWithDataLinksInnerScriptBody(IEnumerable<SharedObjectTypeEnum.ObjectType> typesList, bool getColumnsAndParameters)
        {
            // Branches are added in a fixed order: tables, columns via parents, procedures,
            // parameters via parents, columns, parameters, lookups, reports. For example, { Column
            // } with getColumnsAndParameters false yields only the column subquery.
            var listOfQueries = new List<string>();
            if (typesList.Any(x => SharedObjectTypeEnum.IsTableLikeObject(x)))
            {
                listOfQueries.Add(GetTableObjectsWithDataLinks());
            }

            // The parent-derived columns branch is used only when the flag is set and a table-like
            // or report-like type was requested.
            if (getColumnsAndParameters)
            {
                if (typesList.Any(x => SharedObjectTypeEnum.IsTableLikeObject(x))
                    || typesList.Any(x => SharedObjectTypeEnum.IsReportLikeObject(x)))
                {
                    listOfQueries.Add(GetColumnsObjectsFromParentWithDataLinks());
                }
            }

            if (typesList.Any(x => SharedObjectTypeEnum.IsProcedureLikeObject(x)))
            {
                listOfQueries.Add(GetProcedureObjectsWithDataLinks());
            }
            // Same rule for parameters, triggered by procedure-like or report-like types.
            if (getColumnsAndParameters)
            {
                if (typesList.Any(x => SharedObjectTypeEnum.IsProcedureLikeObject(x))
                    || typesList.Any(x => SharedObjectTypeEnum.IsReportLikeObject(x)))
                {
                    listOfQueries.Add(GetParametersObjectsFromParentWithDataLinks());
                }
            }

            // Column, Parameter and Lookup are matched exactly, unlike the family checks above.
            if (typesList.Contains(SharedObjectTypeEnum.ObjectType.Column))
            {
                listOfQueries.Add(GetColumnsObjectsWithDataLinks());
            }
            if (typesList.Contains(SharedObjectTypeEnum.ObjectType.Parameter))
            {
                listOfQueries.Add(GetParametersObjectsWithDataLinks());
            }
            if (typesList.Contains(SharedObjectTypeEnum.ObjectType.Lookup))
            {
                listOfQueries.Add(GetLookupObjectsWithDataLinks());
            }

            if (typesList.Any(x => SharedObjectTypeEnum.IsReportLikeObject(x)))
            {
                listOfQueries.Add(GetReportObjectsWithDataLinks());
            }

            // Without this fallback an empty type list would give an empty derived table and
            // invalid SQL. The fallback keeps the statement valid while returning no rows.
            if (listOfQueries.Count == 0)
            {
                listOfQueries.Add(GetNoResultsQuery());
            }

            // UNION, not UNION ALL, so identical rows from different branches collapse into one.
            // Blank fragments are dropped so an empty query text cannot leave a dangling UNION.
            return string.Join(Environment.NewLine + "       UNION " + Environment.NewLine, listOfQueries?.Where(x => !string.IsNullOrWhiteSpace(x)));
        }

        /// <summary>
        /// Each fragment getter passes only its own reflected method to GetCommandQuery, so the
        /// fragment returned depends on which method asks.
        /// </summary>
        protected string GetTableObjectsWithDataLinks()
        {
            return GetCommandQuery(MethodBase.GetCurrentMethod());
        }
        protected string GetColumnsObjectsFromParentWithDataLinks()
        {
            return GetCommandQuery(MethodBase.GetCurrentMethod());
        }
        protected string GetColumnsObjectsWithDataLinks()
        {
            return GetCommandQuery(MethodBase.GetCurrentMethod());
        }
        protected string GetProcedureObjectsWithDataLinks()
        {
            return GetCommandQuery(MethodBase.GetCurrentMethod());
        }
        protected string GetParametersObjectsFromParentWithDataLinks()
        {
            return GetCommandQuery(MethodBase.GetCurrentMethod());
        }
        protected string GetParametersObjectsWithDataLinks()
        {
            return GetCommandQuery(MethodBase.GetCurrentMethod());
        }
        protected string GetLookupObjectsWithDataLinks()
        {
            return GetCommandQuery(MethodBase.GetCurrentMethod());
        }
        protected string GetReportObjectsWithDataLinks()
        {
            return GetCommandQuery(MethodBase.GetCurrentMethod());
        }
        /// <summary>
        /// TOP(0) returns no rows but still yields one column, so the outer SELECT * has something
        /// to read.
        /// </summary>
        protected string GetNoResultsQuery()
        {
            return "SELECT TOP(0) NULL AS [NULL]";
        }

        /// <summary>
        /// The filters below declare backslash as the LIKE escape character, so words must be
        /// escaped before they are substituted.
        /// </summary>
        protected string EscapeSearchWordsWildcards(string words)
        {
            return EscapingSql.EscapeSearchWordsWildcards(words);
        }

        /// <summary>
        /// An empty word list gives an empty filter, so the placeholder adds no condition.
        /// Otherwise each word is formatted into {0} and the pieces are combined by
        /// FilteringHelpers.JoinConditionStrings. Matching ignores case on either the
        /// schema-qualified name or the title.
        /// </summary>
        protected string GetTablesWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            if (wordsList.Count == 0)
            {
                return String.Empty;
            }

            // COALESCE drops the prefix when the schema is null, since null + '.' is null. So
            // schema dbo with name Orders is searched as dbo.orders, and a schemaless Orders as
            // orders.
            string condition = "(LOWER(COALESCE([current].[schema] + '.', '') + [current].[name]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\\'"
                + Environment.NewLine +
                "             OR LOWER([current].[title]) LIKE '%' + LOWER('{0}') + '%' ESCAPE '\\')";

            return FilteringHelpers.JoinConditionStrings(wordsList, condition, true);
        }

        /// <summary>
        /// Column text is qualified by its parent, e.g. dbo.Orders.Id, so a word such as orders.id
        /// matches across the dot.
        /// </summary>
        protected string GetTablesColumnsWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            if (wordsList.Count == 0)
            {
                return string.Empty;
            }

            string condition = "(LOWER(COALESCE([current_parent].[schema] + '.', '') + [current_parent].[name] + '.' + [current].[name]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\\'"
                + Environment.NewLine +
                "             OR LOWER([current].[title]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\\')";

            return FilteringHelpers.JoinConditionStrings(wordsList, condition, true);
        }

        /// <summary>
        /// Same shape as the table filter, applied to procedure rows.
        /// </summary>
        protected string GetProceduresWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            if (wordsList.Count == 0)
            {
                return string.Empty;
            }

            string condition = "(LOWER(COALESCE([current].[schema] + '.', '') + [current].[name]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\\'"
                + Environment.NewLine +
                "             OR LOWER([current].[title]) LIKE '%' + LOWER('{0}') + '%' ESCAPE '\\')";

            return FilteringHelpers.JoinConditionStrings(wordsList, condition, true);
        }

        /// <summary>
        /// Procedure parameters are matched only on parent-qualified name; their title is not
        /// searched.
        /// </summary>
        protected string GetProceduresParametersWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            if (wordsList.Count == 0)
            {
                return string.Empty;
            }

            string condition = "(LOWER(COALESCE([current_parent].[schema] + '.', '') + [current_parent].[name] + '.' + [current].[name]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\\'"
                + Environment.NewLine +
                "             )";

            return FilteringHelpers.JoinConditionStrings(wordsList, condition, true);
        }

        /// <summary>
        /// Standalone parameters are matched on bare name only, with neither parent nor title.
        /// </summary>
        protected string GetParametersWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            if (wordsList.Count == 0)
            {
                return string.Empty;
            }

            string condition = "(LOWER([current].[name]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\\')";

            return FilteringHelpers.JoinConditionStrings(wordsList, condition, true);
        }

        /// <summary>
        /// Standalone columns are matched on bare name or title, without parent qualification,
        /// unlike the parent-derived column filter.
        /// </summary>
        protected string GetColumnsWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            if (wordsList.Count == 0)
            {
                return string.Empty;
            }

            string condition = "(LOWER([current].[name]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\\'"
                + Environment.NewLine +
                "             OR LOWER([current].[title]) LIKE '%' + LOWER('{0}') + '%' ESCAPE '\\')";

            return FilteringHelpers.JoinConditionStrings(wordsList, condition, true);
        }

        /// <summary>
        /// Lookups use the same name-or-title rule as columns.
        /// </summary>
        protected string GetLookupsWhereFilterParameterForGetObjectsWithDataLinks(List<string> wordsList)
        {
            if (wordsList.Count == 0)
            {
                return string.Empty;
            }

            string condition = "(LOWER([current].[name]) LIKE '%'+LOWER('{0}')+'%' ESCAPE '\\'"
                + Environment.NewLine +
                "             OR LOWER([current].[title]) LIKE '%' + LOWER('{0}') + '%' ESCAPE '\\')";

            return FilteringHelpers.JoinConditionStrings(wordsList, condition, true);
        }
    }
}
