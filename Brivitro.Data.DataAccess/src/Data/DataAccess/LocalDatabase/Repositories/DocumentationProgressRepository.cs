/*
 * Reads documentation progress rows from the local database by loading named SQL script files,
 * filling placeholders in their text, and running the result through Entity Framework's
 * FromSqlRaw. The bulk methods take a set of object types. The nested query helper narrows that
 * set to the types stored in the tables, procedures and reports tables, then splices one script
 * fragment per family into an outer script. The single-object methods map an object type to a
 * script file name and pass the object id and type string as SQL parameters. The custom-field
 * variants also put the field name into the text twice: once bracket-quoted as an identifier and
 * once as a quoted string literal for joining.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Shared.Enums;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    /// <summary>
    /// Every method creates its own SqlFileReader, and each query runs at once through ToList on
    /// the context inherited from the base Repository, so calls share no state besides that
    /// context.
    /// </summary>
    public sealed class DocumentationProgressRepository : Base.Repository, IDocumentationProgressRepository
    {
        /// <summary>
        /// These are script file names handed to SqlFileReader.ReadSqlFile. The three LIKE_OBJECTS
        /// fragments and the custom-field fragments are not run alone; the query helper splices
        /// them into the GetProgress, GetProgressForCustomField and tables-views-and-columns outer
        /// scripts.
        /// </summary>
        private const string SQLFILE_GET_PROGRESS_FOR_TABLE_LIKE_OBJECTS = "Select.Progress.GetProgressForTableLikeObjects.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_PROCEDURE_LIKE_OBJECTS = "Select.Progress.GetProgressForProcedureLikeObjects.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_REPORT_LIKE_OBJECTS = "Select.Progress.GetProgressForReportLikeObjects.sql";
        private const string SQLFILE_GET_PROGRESS = "Select.Progress.GetProgress.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_TABLES_VIEWS_AND_COLUMNS_SINGLE = "Select.Progress.GetProgressForTablesViewsAndColumnsSingle.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_TABLES_VIEWS_AND_COLUMNS = "Select.Progress.GetProgressForTablesViewsAndColumns.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_CUSTOM_FIELD_TABLE_LIKE_OBJECTS = "Select.Progress.GetProgressForCustomFieldTableLikeObjects.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_CUSTOM_FIELD_PROCEDURE_LIKE_OBJECTS = "Select.Progress.GetProgressForCustomFieldProcedureLikeObjects.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_CUSTOM_FIELD_REPORT_LIKE_OBJECTS = "Select.Progress.GetProgressForCustomFieldReportLikeObjects.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_CUSTOM_FIELD = "Select.Progress.GetProgressForCustomField.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_TERMS = "Select.Progress.GetProgressForTerms.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_TERMS_CUSTOM_FIELD = "Select.Progress.GetProgressForTermsCustomField.sql";

        private const string SQLFILE_GET_PROGRESS_FOR_DOMAIN = "Select.Progress.GetProgressForDomain.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_AREA = "Select.Progress.GetProgressForArea.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_DATABASE = "Select.Progress.GetProgressForDatabase.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_TABLE = "Select.Progress.GetProgressForTable.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_PROCEUDRE = "Select.Progress.GetProgressForProcedure.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_REPORT = "Select.Progress.GetProgressForReport.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_TERM = "Select.Progress.GetProgressForTerm.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_LOOKUP = "Select.Progress.GetProgressForLookup.sql";
        private const string SQLFILE_GET_SINGLE_TABLE_VIEW_AND_COLUMNS_PROGRESS = "Select.Progress.GetSingleTableViewAndColumnsProgress.sql";

        private const string SQLFILE_GET_PROGRESS_FOR_DOMAIN_CUSTOM_FIELD = "Select.Progress.GetProgressForDomainCustomField.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_AREA_CUSTOM_FIELD = "Select.Progress.GetProgressForAreaCustomField.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_DATABASE_CUSTOM_FIELD = "Select.Progress.GetProgressForDatabaseCustomField.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_TABLE_CUSTOM_FIELD = "Select.Progress.GetProgressForTableCustomField.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_PROCEUDRE_CUSTOM_FIELD = "Select.Progress.GetProgressForProcedureCustomField.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_REPORT_CUSTOM_FIELD = "Select.Progress.GetProgressForReportCustomField.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_TERM_CUSTOM_FIELD = "Select.Progress.GetProgressForTermCustomField.sql";
        private const string SQLFILE_GET_PROGRESS_FOR_LOOKUP_CUSTOM_FIELD = "Select.Progress.GetProgressForLookupCustomField.sql";

        public DocumentationProgressRepository(RepositoryDbContext context) : base(context)
        {

        }

        public List<ProgressWithIdAndTypeObject> GetProgress(IEnumerable<SharedObjectTypeEnum.ObjectType> objectTypes)
        {
            if (objectTypes == null)
            {
                throw new ArgumentNullException(nameof(objectTypes));
            }
            // If none of the requested types belongs to any of the three families, the helper
            // still returns the outer script with an empty OBJECTS_SCRIPTS, and that query is
            // still executed here.
            string progressQuery = DocumentationProgressQueryHelper.GetProgressQuery(objectTypes);

            // No SqlParameter is passed because every value is already written into the text,
            // including the type strings and any field name.
            List<ProgressWithIdAndTypeObject> progresses = context.ProgressWithIdAndTypeObjects.FromSqlRaw(progressQuery).ToList();

            return progresses;
        }

        public List<ProgressWithIdAndTypeObject> GetProgressForTablesViewsAndColumns(IEnumerable<SharedObjectTypeEnum.ObjectType> objectTypes)
        {
            if (objectTypes == null)
            {
                throw new ArgumentNullException(nameof(objectTypes));
            }
            string progressQuery = DocumentationProgressQueryHelper.GetProgressForTablesViewsAndColumnsQuery(objectTypes);
            // An empty string means none of the requested types is stored in the tables table, so
            // an empty list is returned and no query is sent.
            if (string.IsNullOrEmpty(progressQuery))
            {
                return new List<ProgressWithIdAndTypeObject>();
            }

            List<ProgressWithIdAndTypeObject> progresses = context.ProgressWithIdAndTypeObjects.FromSqlRaw(progressQuery).ToList();

            return progresses;

        }

        /// <summary>
        /// fieldName is not null-checked. When it is null, the join literal becomes '' and
        /// QuoteIdentifier returns null for the CUSTOM_FIELD replacement.
        /// </summary>
        public List<ProgressWithIdAndTypeObject> GetProgressForCustomField(IEnumerable<SharedObjectTypeEnum.ObjectType> objectTypes, string fieldName)
        {
            if (objectTypes == null)
            {
                throw new ArgumentNullException(nameof(objectTypes));
            }
            string progressQuery = DocumentationProgressQueryHelper.GetProgressForCustomFieldQuery(objectTypes, fieldName);

            List<ProgressWithIdAndTypeObject> progresses = context.ProgressWithIdAndTypeObjects.FromSqlRaw(progressQuery).ToList();

            return progresses;
        }

        public List<ProgressWithIdAndTypeObject> GetTermsProgressForAll()
        {
            // The terms script is run exactly as read, with no placeholders and no parameters.
            string progressQuery = new SqlFileReader().ReadSqlFile(SQLFILE_GET_PROGRESS_FOR_TERMS)
                                                      .GetQuery();

            List<ProgressWithIdAndTypeObject> progresses = context.ProgressWithIdAndTypeObjects.FromSqlRaw(progressQuery).ToList();

            return progresses;
        }

        public List<ProgressWithIdAndTypeObject> GetTermsProgressForCF(string fieldName)
        {
            // The field name is used twice: bracket-quoted as an identifier for CUSTOM_FIELD, and
            // as a single-quoted literal with embedded quotes doubled for FIELD_NAME_TO_JOIN.
            string progressQuery = new SqlFileReader().ReadSqlFile(SQLFILE_GET_PROGRESS_FOR_TERMS_CUSTOM_FIELD)
                                                      .ReplaceCustomParameter("CUSTOM_FIELD", QuoteIdentifier(fieldName))
                                                      .ReplaceCustomParameter("FIELD_NAME_TO_JOIN", "'" + fieldName?.Replace("'", "''") + "'")
                                                      .GetQuery();

            List<ProgressWithIdAndTypeObject> progresses = context.ProgressWithIdAndTypeObjects.FromSqlRaw(progressQuery).ToList();

            return progresses;
        }

        public List<ProgressObject> GetObjectProgress(int id, SharedObjectTypeEnum.ObjectType type)
        {
            // An empty name means the type has no per-object script, and the caller gets an empty
            // list without any database round trip.
            string sqlFileName = GetSqlFileNameForObject(type);

            if (string.IsNullOrEmpty(sqlFileName))
            {
                return new List<ProgressObject>();
            }

            string progressQuery = new SqlFileReader().ReadSqlFile(sqlFileName)
                .GetQuery();

            // Unlike the bulk queries, the id and the type are sent as SQL parameters. The type is
            // sent as the string from TypeToString, not as its enum number.
            var progresses = context.ProgressObjects.FromSqlRaw(
                progressQuery,
                new SqlParameter("@id", id),
                new SqlParameter("@type", SharedObjectTypeEnum.TypeToString(type))).ToList();

            return progresses;
        }

        public List<ProgressObject> GetSingleTableViewAndColumnsProgress(int id, SharedObjectTypeEnum.ObjectType type)
        {
            // The script is fixed here and the type is not checked, so the same
            // tables-views-and-columns script runs for any type passed in; the type only reaches
            // it through @type.
            string progressQuery = new SqlFileReader().ReadSqlFile(SQLFILE_GET_SINGLE_TABLE_VIEW_AND_COLUMNS_PROGRESS)
                .GetQuery();

            var progresses = context.ProgressObjects.FromSqlRaw(
                progressQuery,
                new SqlParameter("@id", id),
                new SqlParameter("@type", SharedObjectTypeEnum.TypeToString(type))).ToList();

            return progresses;
        }

        public List<ProgressObject> GetCustomFieldProgress(int id, SharedObjectTypeEnum.ObjectType type, string fieldName)
        {
            // The literal is built before the file-name check, so it is computed even when the
            // method returns early. A null field name yields ''.
            string customField = "'" + fieldName?.Replace("'", "''") + "'";
            string sqlFileName = GetSqlFileNameForObjectCustomField(type);

            if (string.IsNullOrEmpty(sqlFileName))
            {
                return new List<ProgressObject>();
            }

            // CUSTOM_FIELD and FIELD_NAME_TO_JOIN are written into the text, while @id and @type
            // stay parameters.
            string progressQuery = new SqlFileReader().ReadSqlFile(sqlFileName)
                .ReplaceCustomParameter("CUSTOM_FIELD", QuoteIdentifier(fieldName))
                .ReplaceCustomParameter("FIELD_NAME_TO_JOIN", customField)
                .GetQuery();

            var progresses = context.ProgressObjects.FromSqlRaw(
                progressQuery,
                new SqlParameter("@id", id),
                new SqlParameter("@type", SharedObjectTypeEnum.TypeToString(type))).ToList();

            return progresses;
        }

        /// <summary>
        /// Wraps a name in SQL Server square brackets and doubles any closing bracket, so the name
        /// cannot end the identifier early. For example, a]b becomes [a]]b]. Null passes through as
        /// null.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return name == null ? null : "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// The first switch handles fixed types and then the table, procedure and report families,
        /// in that order. A type that none of the family checks accepts reaches break and goes on
        /// to the second switch, which handles Term and UDCL.
        /// </summary>
        private static string GetSqlFileNameForObject(SharedObjectTypeEnum.ObjectType type)
        {
            switch (type)
            {
                case SharedObjectTypeEnum.ObjectType.Brivitro_Domain:
                    return SQLFILE_GET_PROGRESS_FOR_DOMAIN;
                case SharedObjectTypeEnum.ObjectType.Area:
                    return SQLFILE_GET_PROGRESS_FOR_AREA;
                case SharedObjectTypeEnum.ObjectType.Database:
                case SharedObjectTypeEnum.ObjectType.File_Database:
                    return SQLFILE_GET_PROGRESS_FOR_DATABASE;
                default:
                    if (SharedObjectTypeEnum.IsTableLikeObject(type))
                    {
                        return SQLFILE_GET_PROGRESS_FOR_TABLE;
                    }
                    else if (SharedObjectTypeEnum.IsProcedureLikeObject(type))
                    {
                        return SQLFILE_GET_PROGRESS_FOR_PROCEUDRE;
                    }
                    else if (SharedObjectTypeEnum.IsReportLikeObject(type))
                    {
                        return SQLFILE_GET_PROGRESS_FOR_REPORT;
                    }
                    break;
            }
            switch (type)
            {
                case SharedObjectTypeEnum.ObjectType.Term:
                    return SQLFILE_GET_PROGRESS_FOR_TERM;
                case SharedObjectTypeEnum.ObjectType.UDCL:
                    return SQLFILE_GET_PROGRESS_FOR_LOOKUP;
                default:
                    // An empty string means no script applies; GetObjectProgress checks for it
                    // with IsNullOrEmpty and returns an empty list.
                    return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same dispatch order as GetSqlFileNameForObject, but returns the custom-field
        /// scripts, so adding a type means changing both methods in step.
        /// </summary>
        private static string GetSqlFileNameForObjectCustomField(SharedObjectTypeEnum.ObjectType type)
        {
            switch (type)
            {
                case SharedObjectTypeEnum.ObjectType.Brivitro_Domain:
                    return SQLFILE_GET_PROGRESS_FOR_DOMAIN_CUSTOM_FIELD;
                case SharedObjectTypeEnum.ObjectType.Area:
                    return SQLFILE_GET_PROGRESS_FOR_AREA_CUSTOM_FIELD;
                case SharedObjectTypeEnum.ObjectType.Database:
                case SharedObjectTypeEnum.ObjectType.File_Database:
                    return SQLFILE_GET_PROGRESS_FOR_DATABASE_CUSTOM_FIELD;
                default:
                    if (SharedObjectTypeEnum.IsTableLikeObject(type))
                    {
                        return SQLFILE_GET_PROGRESS_FOR_TABLE_CUSTOM_FIELD;
                    }
                    else if (SharedObjectTypeEnum.IsProcedureLikeObject(type))
                    {
                        return SQLFILE_GET_PROGRESS_FOR_PROCEUDRE_CUSTOM_FIELD;
                    }
                    else if (SharedObjectTypeEnum.IsReportLikeObject(type))
                    {
                        return SQLFILE_GET_PROGRESS_FOR_REPORT_CUSTOM_FIELD;
                    }
                    break;
            }
            switch (type)
            {
                case SharedObjectTypeEnum.ObjectType.Term:
                    return SQLFILE_GET_PROGRESS_FOR_TERM_CUSTOM_FIELD;
                case SharedObjectTypeEnum.ObjectType.UDCL:
                    return SQLFILE_GET_PROGRESS_FOR_LOOKUP_CUSTOM_FIELD;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds the raw SQL text for the bulk queries. Nothing here touches the database; it only
        /// reads script files and replaces placeholders.
        /// </summary>
        internal static class DocumentationProgressQueryHelper
        {
            internal static string GetProgressQuery(IEnumerable<SharedObjectTypeEnum.ObjectType> objectTypes)
            {
                // Each list keeps the order of the SharedObjectTypeEnum lists, not the caller's
                // order, and duplicate entries in objectTypes add nothing. The queries are lazy,
                // so Any and the later Select each run the filter again and enumerate objectTypes
                // again.
                IEnumerable<SharedObjectTypeEnum.ObjectType> tablesObjectTypes = SharedObjectTypeEnum.GetTypesStoredInTablesTable().Where(type => objectTypes.Contains(type));
                IEnumerable<SharedObjectTypeEnum.ObjectType> proceduresObjectTypes = SharedObjectTypeEnum.GetTypesStoredInProceduresTable().Where(type => objectTypes.Contains(type));
                IEnumerable<SharedObjectTypeEnum.ObjectType> reportsObjectTypes = SharedObjectTypeEnum.GetTypesStoredInReportsTable().Where(type => objectTypes.Contains(type));

                StringBuilder objectsBuilder = new StringBuilder();

                // Every fragment is preceded by UNION ALL, so the assembled text begins with UNION
                // ALL rather than a SELECT. By SQL rules, it only forms a valid statement where
                // the outer script places it after a query it can be unioned with.
                if (tablesObjectTypes.Any())
                {
                    objectsBuilder.AppendLine("UNION ALL");
                    // OBJECT_TYPES becomes a comma-separated list of quoted type strings. For
                    // example, if two matched types map to T1 and T2, the text is 'T1','T2'. These
                    // strings come from TypeToString and are not escaped.
                    objectsBuilder.AppendLine(new SqlFileReader().ReadSqlFile(SQLFILE_GET_PROGRESS_FOR_TABLE_LIKE_OBJECTS)
                                                                 .ReplaceCustomParameter("OBJECT_TYPES", $"'{string.Join("','", tablesObjectTypes.Select(type => SharedObjectTypeEnum.TypeToString(type)))}'")
                                                                 .GetQuery());
                }

                if (proceduresObjectTypes.Any())
                {
                    objectsBuilder.AppendLine("UNION ALL");
                    objectsBuilder.AppendLine(new SqlFileReader().ReadSqlFile(SQLFILE_GET_PROGRESS_FOR_PROCEDURE_LIKE_OBJECTS)
                        .ReplaceCustomParameter("OBJECT_TYPES", $"'{string.Join("','", proceduresObjectTypes.Select(type => SharedObjectTypeEnum.TypeToString(type)))}'")
                        .GetQuery());
                }

                if (reportsObjectTypes.Any())
                {
                    objectsBuilder.AppendLine("UNION ALL");
                    objectsBuilder.AppendLine(new SqlFileReader().ReadSqlFile(SQLFILE_GET_PROGRESS_FOR_REPORT_LIKE_OBJECTS)
                        .ReplaceCustomParameter("OBJECT_TYPES", $"'{string.Join("','", reportsObjectTypes.Select(type => SharedObjectTypeEnum.TypeToString(type)))}'")
                        .GetQuery());
                }

                // The outer script receives the whole concatenated fragment text as
                // OBJECTS_SCRIPTS, which may be empty.
                string progressQuery = new SqlFileReader().ReadSqlFile(SQLFILE_GET_PROGRESS)
                                                          .ReplaceCustomParameter("OBJECTS_SCRIPTS", objectsBuilder.ToString())
                                                          .GetQuery();

                return progressQuery;
            }

            /// <summary>
            /// Only table-stored types are used here; procedure and report types in objectTypes are
            /// ignored.
            /// </summary>
            internal static string GetProgressForTablesViewsAndColumnsQuery(IEnumerable<SharedObjectTypeEnum.ObjectType> objectTypes)
            {
                StringBuilder objectsBuilder = new StringBuilder();
                IEnumerable<SharedObjectTypeEnum.ObjectType> tablesObjectTypes = SharedObjectTypeEnum.GetTypesStoredInTablesTable().Where(type => objectTypes.Contains(type));

                // The empty string tells GetProgressForTablesViewsAndColumns to skip the query
                // altogether.
                if (!tablesObjectTypes.Any())
                {
                    return string.Empty;
                }

                string singleQuery = new SqlFileReader().ReadSqlFile(SQLFILE_GET_PROGRESS_FOR_TABLES_VIEWS_AND_COLUMNS_SINGLE)
                                    .ReplaceCustomParameter("OBJECT_TYPES", $"'{string.Join("','", tablesObjectTypes.Select(type => SharedObjectTypeEnum.TypeToString(type)))}'")
                                    .GetQuery();
                objectsBuilder.AppendLine(singleQuery);
                // string.Join is given a single StringBuilder as its only item, so no separator is
                // inserted and OBJECTS_SCRIPTS receives exactly the builder's text, the one
                // single-query fragment plus a line break.
                string progressQuery = new SqlFileReader().ReadSqlFile(SQLFILE_GET_PROGRESS_FOR_TABLES_VIEWS_AND_COLUMNS)
                                    .ReplaceCustomParameter("OBJECTS_SCRIPTS", string.Join(" UNION ALL ", objectsBuilder))
                                    .GetQuery();
                return progressQuery;
            }

            /// <summary>
            /// Assembles fragments the same way as GetProgressQuery, each preceded by UNION ALL,
            /// but from the custom-field fragment scripts, and then adds the field name to the
            /// outer script.
            /// </summary>
            internal static string GetProgressForCustomFieldQuery(IEnumerable<SharedObjectTypeEnum.ObjectType> objectTypes, string fieldName)
            {
                StringBuilder objectsBuilder = new StringBuilder();

                IEnumerable<SharedObjectTypeEnum.ObjectType> tablesObjectTypes = SharedObjectTypeEnum.GetTypesStoredInTablesTable().Where(type => objectTypes.Contains(type));
                IEnumerable<SharedObjectTypeEnum.ObjectType> proceduresObjectTypes = SharedObjectTypeEnum.GetTypesStoredInProceduresTable().Where(type => objectTypes.Contains(type));
                IEnumerable<SharedObjectTypeEnum.ObjectType> reportsObjectTypes = SharedObjectTypeEnum.GetTypesStoredInReportsTable().Where(type => objectTypes.Contains(type));

                if (tablesObjectTypes.Any())
                {
                    objectsBuilder.AppendLine("UNION ALL");
                    objectsBuilder.AppendLine(new SqlFileReader().ReadSqlFile(SQLFILE_GET_PROGRESS_FOR_CUSTOM_FIELD_TABLE_LIKE_OBJECTS)
                                                                 .ReplaceCustomParameter("OBJECT_TYPES", $"'{string.Join("','", tablesObjectTypes.Select(x => SharedObjectTypeEnum.TypeToString(x)))}'")
                                                                 .GetQuery());
                }

                if (proceduresObjectTypes.Any())
                {
                    objectsBuilder.AppendLine("UNION ALL");
                    objectsBuilder.AppendLine(new SqlFileReader().ReadSqlFile(SQLFILE_GET_PROGRESS_FOR_CUSTOM_FIELD_PROCEDURE_LIKE_OBJECTS)
                        .ReplaceCustomParameter("OBJECT_TYPES", $"'{string.Join("','", proceduresObjectTypes.Select(x => SharedObjectTypeEnum.TypeToString(x)))}'")
                        .GetQuery());
                }

                if (reportsObjectTypes.Any())
                {
                    objectsBuilder.AppendLine("UNION ALL");
                    objectsBuilder.AppendLine(new SqlFileReader().ReadSqlFile(SQLFILE_GET_PROGRESS_FOR_CUSTOM_FIELD_REPORT_LIKE_OBJECTS)
                        .ReplaceCustomParameter("OBJECT_TYPES", $"'{string.Join("','", reportsObjectTypes.Select(x => SharedObjectTypeEnum.TypeToString(x)))}'")
                        .GetQuery());
                }

                // Single quotes are doubled so the name stays inside one SQL string literal. For
                // example, a'b becomes 'a''b'. A null name gives '', the empty literal.
                string customFieldToJoin = $"'{fieldName?.Replace("'", "''")}'";

                // The fragments are inserted before CUSTOM_FIELD and FIELD_NAME_TO_JOIN are
                // replaced, so any of those placeholders in the fragment text are already in the
                // query when the later replacements run.
                string progressQuery = new SqlFileReader().ReadSqlFile(SQLFILE_GET_PROGRESS_FOR_CUSTOM_FIELD)
                        .ReplaceCustomParameter("OBJECTS_SCRIPTS", objectsBuilder.ToString())
                        .ReplaceCustomParameter("CUSTOM_FIELD", QuoteIdentifier(fieldName))
                        .ReplaceCustomParameter("FIELD_NAME_TO_JOIN", customFieldToJoin)
                        .GetQuery();

                return progressQuery;
            }
        }
    }
}
