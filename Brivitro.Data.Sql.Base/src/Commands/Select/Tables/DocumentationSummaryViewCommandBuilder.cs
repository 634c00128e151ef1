/*
 * Builds the SQL that selects databases for a documentation summary, scoped to a domain or an
 * area. A fluent builder appends fixed fragments line by line to one StringBuilder: first the
 * column list, then a FROM fragment, and for nested scopes a WHERE fragment; GetCommandString then
 * returns the joined text. Nothing enforces that order, so callers must call SelectColumns first,
 * then exactly one From method, then at most one matching Where method. The text references
 * @domain_id or @area_id and a custom-fields placeholder, which the executing code has to supply.
 */
using System.Text;

namespace Brivitro.Data.Sql.Base.Commands.Select.Tables
{
    internal class DocumentationSummaryViewCommandBuilder
    {
        /// <summary>
        /// Holds the command as it grows. Each fluent call adds one fragment plus a newline, so an
        /// instance is meant to build one command.
        /// </summary>
        private readonly StringBuilder sb;

        internal DocumentationSummaryViewCommandBuilder()
        {
            sb = new StringBuilder();
        }

        internal DocumentationSummaryViewCommandBuilder SelectColumns()
        {
            sb.AppendLine(SelectColumnsInternal());
            return this;
        }

        internal DocumentationSummaryViewCommandBuilder FromDomain()
        {
            sb.AppendLine(FromDomainInternal());
            return this;
	    }

	    internal DocumentationSummaryViewCommandBuilder FromArea()
	    {
		    sb.AppendLine(FromAreaInternal());
		    return this;
        }

        internal DocumentationSummaryViewCommandBuilder FromNested()
        {
            sb.AppendLine(FromNestedInternal());
            return this;
        }

        internal DocumentationSummaryViewCommandBuilder WhereDomainNested()
        {
            sb.AppendLine(WhereDomainNestedInternal());
            return this;
        }

        internal DocumentationSummaryViewCommandBuilder WhereAreaNested()
        {
            sb.AppendLine(WhereAreaNestedInternal());
            return this;
        }

        /// <summary>
        /// Returns everything appended so far and can be called at any point. It does not check
        /// that the fragments form valid SQL.
        /// </summary>
        internal string GetCommandString()
        {
            return sb.ToString();
        }

        /// <summary>
        /// DISTINCT collapses the duplicate rows a link join gives when one database has several
        /// matching link rows. last_import_date is the latest schema_updates datetime for that
        /// database and is NULL when the database has none. The custom-fields placeholder follows
        /// the last column with no comma, so whatever replaces it must start with a comma or be
        /// empty.
        /// </summary>
        private static string SelectColumnsInternal()
        {
            return @"SELECT DISTINCT [database_id],
            [description],
            [connection_type],
            [host],
            [name],
            [password],
            [port],
            [service_name],
            [oracle_sid],
            [instance_identifier],
            [title],
            [type],
            [user],
            [windows_authentication],
            [different_schema],
            [filter],
            [dbms_version],
            [multiple_schemas],
            [show_schema],
            [show_schema_override],
            [authentication_database],
            [replica_set],
            [multihost],
            [ssl_type],
            [ssl_key_path],
            [ssl_cert_path],
            [ssl_ca_path],
            [connection_role],
            [class],
            [perspective_name],
            [param1],
            [param2],
            [param3],
            [param4],
            [param5],
            [param6],
            [param7],
            [param8],
            [param9],
            [param10],
            [ssh_connection_details],
            [import_automatic_lineage],
            [default_schema],
            [sql_dialect],
            [is_custom_connector],
            [custom_connector_file_path],
            [custom_connector_id],
            [parse_sql],
            [import_copy_history],
            [import_basic_statistics],
            [import_reports_usage],
            [append_only_import],
            [guid],
            (SELECT MAX([datetime])
		        FROM [schema_updates]
		        WHERE [schema_updates].[database_id] = [databases].[database_id]
		        GROUP BY [database_id]) AS [last_import_date]
            {@CUSTOM_PARAMETER_CUSTOM_FIELDS}";
        }

        /// <summary>
        /// Joins only direct domain links of type DATABASE or REPORTING. The filters sit in the ON
        /// clause, so with an inner join they act like a WHERE and no extra Where call is needed.
        /// </summary>
        private static string FromDomainInternal()
        {
            return @"FROM [databases]
    INNER JOIN [domain_links] [dl] ON [databases].[database_id] = [dl].[object_id]
	    AND [dl].[domain_id] = @domain_id AND [dl].[object_type] IN ('DATABASE', 'REPORTING')";
        }

        private static string FromAreaInternal()
        {
            return @"FROM [databases]
    INNER JOIN [area_links] [al] ON [databases].[database_id] = [al].[object_id]
	    AND [al].[area_id] = @area_id AND [al].[object_type] IN ('DATABASE', 'REPORTING')";
        }

        /// <summary>
        /// Adds no filter of its own. It must be followed by one of the nested WHERE fragments, or
        /// every database is selected.
        /// </summary>
        private static string FromNestedInternal()
        {
            return @"FROM [databases]";
        }

        /// <summary>
        /// Selects databases linked straight to the domain plus those linked to any area whose
        /// domain_id is that domain. UNION removes ids that appear in both branches.
        /// </summary>
        private static string WhereDomainNestedInternal()
        {
            return @"       WHERE [databases].[database_id] IN (
		        SELECT [dl].[object_id]
		        FROM [domain_links] [dl]
		        INNER JOIN [domains] [d] ON [d].[domain_id] = [dl].[domain_id]
		        WHERE [dl].[object_type] IN ('DATABASE', 'REPORTING') AND [d].[domain_id] = @domain_id
		        UNION
		        SELECT [al].[object_id]
		        FROM [area_links] [al]
		        INNER JOIN [areas] [a] ON [a].[area_id] = [al].[area_id]
		        WHERE [al].[object_type] IN ('DATABASE', 'REPORTING') AND [a].[domain_id] = @domain_id)";
        }

        private static string WhereAreaNestedInternal()
        {
            return @"       WHERE [databases].[database_id] IN (
		        SELECT DISTINCT object_id
		        FROM [area_links] [links]
		        WHERE [links].[object_type] IN ('DATABASE', 'REPORTING') and [links].[area_id] in
		        -- id poziomu 1
		        ((SELECT [a1].[area_id] FROM [areas] [a1] where [a1].[area_id] = @area_id)
		        UNION
		        -- id poziomu 2
		        (SELECT [a2].[area_id] FROM [areas] [a2] where [a2].parent_area_id = @area_id)
		        UNION
		        -- id poziomu 3
		        (SELECT [a3].[area_id]
		        FROM [areas] [a2]
		        INNER JOIN [areas] [a3] on [a2].[area_id] = [a3].[parent_area_id]
		        WHERE [a2].[parent_area_id] = @area_id))
		        )";
        }
    }
}
