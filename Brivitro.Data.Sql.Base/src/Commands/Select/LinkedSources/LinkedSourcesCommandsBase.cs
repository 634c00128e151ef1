/*
 * Reads linked sources for menus, synchronization and summary views. Most methods get a stored
 * command from the base class, bind their ids and map the rows to model objects. The domain and
 * area summary methods instead take one of four SQL texts from
 * LinkedSourceSummaryViewCommandFactory, which assembles each text with a new
 * LinkedSourceSummaryViewCommandBuilder, and run it through CreateCommand. The builder appends
 * fragments in call order, so every recipe goes select columns, FROM, optional WHERE, optional
 * documentation filter, then ORDER BY.
 */
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Data.Base.Interfaces.Select.LinkedSources;
using Brivitro.Data.Sql.Base.Commands.Common;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using System.Threading.Tasks;
using System;
using System.Text;
using Brivitro.Shared.Enums;
using Brivitro.Data.Base.Commands.Parameters.Types.Synchronization;

namespace Brivitro.Data.Sql.Base.Commands.Select.LinkedSources
{
    public class LinkedSourcesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ILinkedSourcesCommands
        where ConnectionType : DbConnection, new()
    {
        public LinkedSourcesCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.LinkedSources")
        {
        }

        public List<LinkedSourceObjectForMenuObject> GetAllLinkedSourcesForMenu(DbTransaction transaction = null)
        {
            // Reuses the by-database query with a null database id; what a null id selects is up
            // to that command's SQL.
            return GetLinkedSourcesForMenuByDatabase(null, transaction);
        }

        public async Task<List<LinkedSourceObjectForMenuObject>> GetAllLinkedSourcesForMenuAsync(DbTransaction transaction = null)
        {
            return await GetLinkedSourcesForMenuByDatabaseAsync(null, transaction);
        }

        public List<LinkedSourceObjectForMenuObject> GetLinkedSourcesForMenuByDatabase(int? databaseId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForObjects<LinkedSourceObjectForMenuObject>();
        }

        public async Task<List<LinkedSourceObjectForMenuObject>> GetLinkedSourcesForMenuByDatabaseAsync(int? databaseId, DbTransaction transaction = null)
        {
            // Inside an async method GetCurrentMethod does not report this method's name, so the
            // name is spelled out to reuse the same stored command as the synchronous version.
            return await GetCommand("GetLinkedSourcesForMenuByDatabase", transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForObjectsAsync<LinkedSourceObjectForMenuObject>();
        }

        public List<LinkedSourceObjectForMenuObject> GetLinkedSourcesForMenuBySourceDB(int? sourceDatabaseId, DbTransaction transaction = null)
        {
            // Filters on the source database rather than on the owning database, binding
            // source_database_id.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("source_database_id", sourceDatabaseId)
                .ExecuteForObjects<LinkedSourceObjectForMenuObject>();
        }

        public LinkedSourceObject GetLinkedSource(int linkedSourceId, 
            DbTransaction transaction = null)
        {
            // Maps the result to one object rather than a list.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("linked_source_id", linkedSourceId)
                .ExecuteForObject<LinkedSourceObject>();
        }

        public List<LinkedSourceForSynchronization> GetLinkedSourcesForSynchronization(int databaseId, 
            string source, DbTransaction transaction = null)
        {
            // Both the database id and the source string are bound as parameters.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("source", source)
                .ExecuteForObjects<LinkedSourceForSynchronization>();
        }

        public List<LinkedSourceObjectWithoutDescription> GetLinkedSourcesByDatabaseWithoutDescription(int databaseId, 
            DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteForObjects<LinkedSourceObjectWithoutDescription>();
        }

        public List<LinkedSourceObjectWithoutDescription> GetLinkedSourcesByDomainWithoutDescription(int domainId, 
            bool isTreeView, bool includeNestedAreas, int? documentationId = null, DbTransaction transaction = null)
        {
            // Picks one of four texts: includeNestedAreas chooses between direct domain links and
            // links through the domain's areas, and the documentation filter is used only when
            // isTreeView is true and documentationId has a value. For example, includeNestedAreas
            // true, isTreeView false and documentationId 5 give GetDomainCommandForNested, and the
            // 5 is ignored.
            var commandString = includeNestedAreas
                ? (isTreeView && documentationId != null
                    ? LinkedSourceSummaryViewCommandFactory.GetDomainCommandForNestedWithDocumentationFilter() 
                    : LinkedSourceSummaryViewCommandFactory.GetDomainCommandForNested()) 
                : (isTreeView && documentationId != null
                    ? LinkedSourceSummaryViewCommandFactory.GetDomainCommandWithDocumentationFilter() 
                    : LinkedSourceSummaryViewCommandFactory.GetDomainCommand());

            // The text is built here, not stored, so CreateCommand is used instead of GetCommand.
            // The object_type value, the enum's string form, restricts the link tables to rows for
            // linked sources.
            var command = CreateCommand(commandString, transaction)
                .AddParameter("domain_id", domainId)
                .AddParameter("object_type", SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.LinkedSource));

            // Same test as in the text choice above; only the filtered texts reference
            // @documentation_id, so the two conditions have to change together.
            if (isTreeView && documentationId != null)
            {
                command.AddParameter("documentation_id", documentationId.Value);
            }

            return command.ExecuteForObjects<LinkedSourceObjectWithoutDescription>();
        }

        public List<LinkedSourceObjectWithoutDescription> GetLinkedSourcesByAreaWithoutDescription(int areaId,
            bool isTreeView, bool includeNestedAreas, int? documentationId = null, DbTransaction transaction = null)
        {
            // Same selection as the domain method, with the area texts; nested here means the area
            // plus two levels of child areas below it.
            var commandString = includeNestedAreas
                ? (isTreeView && documentationId != null 
                        ? LinkedSourceSummaryViewCommandFactory.GetAreaCommandForNestedWithDocumentationFilter() 
                        : LinkedSourceSummaryViewCommandFactory.GetAreaCommandForNested())
                : (isTreeView && documentationId != null
                        ? LinkedSourceSummaryViewCommandFactory.GetAreaCommandWithDocumentationFilter()
                        : LinkedSourceSummaryViewCommandFactory.GetAreaCommand());

            var command = CreateCommand(commandString, transaction)
                .AddParameter("area_id", areaId)
                .AddParameter("object_type", SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.LinkedSource));

            // Must match the test in the text choice, as in the domain method.
            if (isTreeView && documentationId != null)
            {
                command.AddParameter("documentation_id", documentationId.Value);
            }

            return command.ExecuteForObjects<LinkedSourceObjectWithoutDescription>();
        }
    }
}

namespace Brivitro.Data.Sql.Base.Commands.Select.LinkedSources
{
    /// <summary>
    /// Collects SQL fragments for the linked source summary view. Each chained call appends one
    /// fragment and a line break, and GetCommandString returns everything appended so far. Nothing
    /// is ever cleared, so one instance builds one command.
    /// </summary>
    internal class LinkedSourceSummaryViewCommandBuilder
    {
        /// <summary>
        /// Keeps fragments in append order, so the caller's call order is the clause order.
        /// </summary>
        private readonly StringBuilder sb;

        internal LinkedSourceSummaryViewCommandBuilder()
        {
            sb = new StringBuilder();
        }

        // ===== Builder methods chained ===== //

        internal LinkedSourceSummaryViewCommandBuilder SelectColumns()
        {
            sb.AppendLine(SelectColumnsInternal());
            return this;
        }

        internal LinkedSourceSummaryViewCommandBuilder FromDomain()
        {
            sb.AppendLine(FromDomainInternal());
            return this;
        }

        internal LinkedSourceSummaryViewCommandBuilder FromArea()
        {
            sb.AppendLine(FromAreaInternal());
            return this;
        }

        internal LinkedSourceSummaryViewCommandBuilder FromNested()
        {
            sb.AppendLine(FromNestedInternal());
            return this;
        }

        internal LinkedSourceSummaryViewCommandBuilder WhereDomainNested()
        {
            sb.AppendLine(WhereDomainNestedInternal());
            return this;
        }

        internal LinkedSourceSummaryViewCommandBuilder WhereAreaNested()
        {
            sb.AppendLine(WhereAreaNestedInternal());
            return this;
        }

        internal LinkedSourceSummaryViewCommandBuilder WhereDocumentation(bool appendCondition)
        {
            sb.AppendLine(WhereDocumentationInternal(appendCondition));
            return this;
        }

        internal LinkedSourceSummaryViewCommandBuilder OrderBy()
        {
            sb.AppendLine(OrderByInternal());
            return this;
        }

        // ===== Return command result ===== //

        internal string GetCommandString()
        {
            return sb.ToString();
        }

        /// <summary>
        /// The outer SELECT names [databases], [source_database], [linked_sources] and
        /// [linked_objects], so the FROM fragment after it must join under those names, as all
        /// three here do. The CTE groups every linked_sources row, so the LEFT JOIN to it always
        /// finds a row and linked_objects_count is a plain sum; 2 processes, 3 tables and 0
        /// procedures read 5.
        /// </summary>
        private static string SelectColumnsInternal()
        {
            // The CTE counts linked processes, procedures and tables per source. Because all three
            // are LEFT JOINs on one source, the rows multiply, so each count takes distinct ids.
            // For example, 2 processes and 3 tables give 6 rows, yet the counts read 2 and 3.
            // COUNT ignores nulls, so a missing kind counts 0.
            return
                "WITH linked_objects AS (\r\n" +
                "\t    SELECT\r\n" +
                "\t\t    [linked_sources].[linked_source_id] AS [linked_source_id],\r\n" +
                "\t\t    COUNT(DISTINCT [data_processes].[process_id]) AS [linked_processes_count],\r\n" +
                "\t\t    COUNT(DISTINCT [procedures].[procedure_id]) AS [linked_procedures_count],\r\n" +
                "\t\t    COUNT(DISTINCT [tables].[table_id]) AS [linked_tables_count]\r\n" +
                "\t    FROM [linked_sources]\r\n" +
                "\t\t    LEFT JOIN [databases] ON [linked_sources].[database_id] = [databases].[database_id]\r\n" +
                "\t\t    LEFT JOIN [data_processes]  ON [data_processes].[linked_source_id] = [linked_sources].[linked_source_id]\r\n" +
                "\t\t    LEFT JOIN [procedures]  ON [procedures].[linked_source_id] = [linked_sources].[linked_source_id]\r\n" +
                "\t\t    LEFT JOIN [tables]  ON [tables].[linked_source_id] = [linked_sources].[linked_source_id]\r\n" +
                "\t\t    GROUP BY [linked_sources].[linked_source_id])\r\n" +
                "        SELECT\r\n" +
                "\t        [databases].[database_id],\r\n" +
                "\t        [databases].[type] AS [database_type],\r\n" +
                "\t        [databases].[title] AS [database_title],\r\n" +
                "            [databases].[class] AS [database_class],\r\n" +
                "            [databases].[multiple_schemas] AS [database_multiple_schemas],\r\n" +
                "            [databases].[show_schema] AS [database_show_schema],\r\n" +
                "            [databases].[show_schema_override] AS [database_show_schema_override],\r\n" +
                "            [databases].[name] AS [database_name],\r\n" +
                "            [databases].[host] AS [database_host],\r\n" +
                "            \r\n" +
                "\t        [linked_sources].[source_database_id],\r\n" +
                "            [source_database].[title] as [source_database_title],\r\n" +
                "\t        [source_database].[type] as [source_database_type],\r\n" +
                "\t        [source_database].[class] as [source_database_class],\r\n" +
                "            [source_database].[sql_dialect] AS [source_database_sql_dialect],\r\n" +
                "\t        \r\n" +
                "\t        [linked_sources].[linked_source_id] AS [linked_source_id],\r\n" +
                "            [linked_sources].[name],\r\n" +
                "\t        [linked_sources].[title],\r\n" +
                "            [linked_sources].[source],\r\n" +
                "\t        [linked_sources].[status],\r\n" +
                "\t        [linked_sources].[sql_dialect],\r\n" +
                "\t        [linked_sources].[default_schema],\r\n" +
                "\t        [linked_sources].[connection_details],\r\n" +
                "\r\n" +
                "\t        [linked_sources].[creation_date],\r\n" +
                "\t        [linked_sources].[created_by],\r\n" +
                "\t        [linked_sources].[last_modification_date],\r\n" +
                "\t        [linked_sources].[modified_by],\r\n" +
                "            [linked_objects].[linked_processes_count] \r\n\t\t    + [linked_objects].[linked_tables_count] \r\n\t\t    + [linked_objects].[linked_procedures_count] AS [linked_objects_count]";
        }

        /// <summary>
        /// Only sources linked directly to the domain pass, through an INNER JOIN on domain_links
        /// with the domain and object type in its ON clause. No WHERE is opened, so a documentation
        /// filter after this fragment must start one.
        /// </summary>
        private static string FromDomainInternal()
        {
            return
                "FROM [linked_sources]\r\n" +
                "\t        LEFT OUTER JOIN [databases] ON [linked_sources].[database_id] = [databases].[database_id]\r\n" +
                "            LEFT JOIN [databases] [source_database] ON [linked_sources].[source_database_id] = [source_database].[database_id]\r\n" +
                "\t        INNER JOIN [domain_links] [dl] ON [linked_sources].[linked_source_id] = [dl].[object_id]\r\n" +
                "\t        AND [dl].[domain_id] = @domain_id AND [dl].[object_type] = @object_type\r\n" +
                "            LEFT JOIN [linked_objects] ON [linked_sources].[linked_source_id] = [linked_objects].[linked_source_id]";
        }

        private static string FromAreaInternal()
        {
            return
                "FROM [linked_sources]\r\n" +
                "\t        LEFT OUTER JOIN [databases] ON [linked_sources].[database_id] = [databases].[database_id]\r\n" +
                "            LEFT JOIN [databases] [source_database] ON [linked_sources].[source_database_id] = [source_database].[database_id]\r\n" +
                "\t        INNER JOIN [area_links] [al] ON [linked_sources].[linked_source_id] = [al].[object_id]\r\n" +
                "\t        AND [al].[area_id] = @area_id AND [al].[object_type] = @object_type\r\n" +
                "            LEFT JOIN [linked_objects] ON [linked_sources].[linked_source_id] = [linked_objects].[linked_source_id]";
        }

        /// <summary>
        /// Here databases is an outer join, as in the domain and area variants, so sources with no
        /// matching database row are kept. The filtering comes from the WHERE clause that follows.
        /// </summary>
        private static string FromNestedInternal()
        {
            return
                "FROM [linked_sources]\r\n" +
                "            LEFT OUTER JOIN [databases] ON [linked_sources].[database_id] = [databases].[database_id]\r\n" +
                "            LEFT JOIN [databases] [source_database] ON [linked_sources].[source_database_id] = [source_database].[database_id]\r\n" +
                "            LEFT JOIN [linked_objects] ON [linked_sources].[linked_source_id] = [linked_objects].[linked_source_id]";
        }

        /// <summary>
        /// Keeps sources linked to the domain itself or to any area whose domain_id is that domain;
        /// the inner joins also require the domain or area row to exist. UNION drops repeats, so a
        /// source linked to domain 2 and to area 9 of domain 2 matches once.
        /// </summary>
        private static string WhereDomainNestedInternal()
        {
            return "WHERE [linked_sources].[linked_source_id] IN (\r\n" +
                   "\t\t    SELECT [dl].[object_id]\r\n" +
                   "\t\t    FROM [domain_links] [dl]\r\n" +
                   "\t\t    INNER JOIN [domains] [d] ON [d].[domain_id] = [dl].[domain_id]\r\n" +
                   "\t\t    WHERE [dl].[object_type] = @object_type AND [d].[domain_id] = @domain_id\r\n" +
                   "\t\t    UNION\r\n" +
                   "\t\t    SELECT [al].[object_id]\r\n" +
                   "\t\t    FROM [area_links] [al]\r\n" +
                   "\t\t    INNER JOIN [areas] [a] ON [a].[area_id] = [al].[area_id]\r\n" +
                   "\t\t    WHERE [al].[object_type] = @object_type AND [a].[domain_id] = @domain_id)";
        }

        private static string WhereAreaNestedInternal()
        {
            return
                "WHERE [linked_sources].[linked_source_id] IN (\r\n" +
                "\t\tSELECT DISTINCT [object_id]\r\n" +
                "\t\tFROM [area_links] [links]\r\n" +
                "\t\tWHERE [links].[object_type] = @object_type and [links].[area_id] in\r\n" +
                "\t\t-- id poziomu 1\r\n" +
                "\t\t((SELECT [a1].[area_id] FROM [areas] [a1] where [a1].[area_id] = @area_id)\r\n" +
                "\t\tUNION\r\n" +
                "\t\t-- id poziomu 2\r\n" +
                "\t\t(SELECT [a2].[area_id] FROM [areas] [a2] where [a2].parent_area_id = @area_id)\r\n" +
                "\t\tUNION\r\n" +
                "\t\t-- id poziomu 3\r\n" +
                "\t\t(SELECT [a3].[area_id]\r\n" +
                "\t\tFROM [areas] [a2]\r\n" +
                "\t\tINNER JOIN [areas] [a3] on [a2].[area_id] = [a3].[parent_area_id]\r\n" +
                "\t\tWHERE [a2].[parent_area_id] = @area_id))\r\n" +
                "\t\t)";
        }

        private static string WhereDocumentationInternal(bool appendCondition)
        {
            return appendCondition
                ? "      AND [linked_sources].[database_id] = @documentation_id"
                : "     WHERE [linked_sources].[database_id] = @documentation_id";
        }

        /// <summary>
        /// Ends the statement with a semicolon, so it has to be the last fragment appended.
        /// </summary>
        private static string OrderByInternal()
        {
            return "       ORDER BY [linked_sources].[name];";
        }
    }
}

namespace Brivitro.Data.Sql.Base.Commands.Select.LinkedSources
{
    /// <summary>
    /// Holds eight fixed recipes: domain or area, direct or nested, each with or without the
    /// documentation filter. Each call uses a new builder, so the texts share no state.
    /// </summary>
    internal static class LinkedSourceSummaryViewCommandFactory
    {
        internal static string GetDomainCommandForNested()
        {
            return new LinkedSourceSummaryViewCommandBuilder()
                .SelectColumns()
                .FromNested()
                .WhereDomainNested()
                .OrderBy()
                .GetCommandString();
        }

        /// <summary>
        /// The nested source of rows, filtered by the three-level area condition.
        /// </summary>
        internal static string GetAreaCommandForNested()
        {
            return new LinkedSourceSummaryViewCommandBuilder()
                .SelectColumns()
                .FromNested()
                .WhereAreaNested()
                .OrderBy()
                .GetCommandString();
        }

        internal static string GetDomainCommand()
        {
            // FromDomain already filters through its join, so no WHERE fragment is needed.
            return new LinkedSourceSummaryViewCommandBuilder()
                .SelectColumns()
                .FromDomain()
                .OrderBy()
                .GetCommandString();
        }

        internal static string GetAreaCommand()
        {
            return new LinkedSourceSummaryViewCommandBuilder()
                .SelectColumns()
                .FromArea()
                .OrderBy()
                .GetCommandString();
        }

        internal static string GetDomainCommandForNestedWithDocumentationFilter()
        {
            // WhereDomainNested has opened the WHERE, so the documentation filter joins it with
            // AND.
            return new LinkedSourceSummaryViewCommandBuilder()
                .SelectColumns()
                .FromNested()
                .WhereDomainNested()
                .WhereDocumentation(true)
                .OrderBy()
                .GetCommandString();
        }

        internal static string GetAreaCommandForNestedWithDocumentationFilter()
        {
            // WhereAreaNested has opened the WHERE, so the documentation filter is added with AND.
            return new LinkedSourceSummaryViewCommandBuilder()
                .SelectColumns()
                .FromNested()
                .WhereAreaNested()
                .WhereDocumentation(true)
                .OrderBy()
                .GetCommandString();
        }

        internal static string GetDomainCommandWithDocumentationFilter()
        {
            // FromDomain opens no WHERE, so the documentation filter starts one.
            return new LinkedSourceSummaryViewCommandBuilder()
                .SelectColumns()
                .FromDomain()
                .WhereDocumentation(false)
                .OrderBy()
                .GetCommandString();
        }

        internal static string GetAreaCommandWithDocumentationFilter()
        {
            // FromArea opens no WHERE either, so false makes the filter start one.
            return new LinkedSourceSummaryViewCommandBuilder()
                .SelectColumns()
                .FromArea()
                .WhereDocumentation(false)
                .OrderBy()
                .GetCommandString();
        }
    }
}
