using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers
{
    /// <summary>
    /// Provides logic to match Power BI dataset tables or stored procedures to external linked sources (databases or stored procedures).
    /// Uses normalized table and procedure names for robust matching, including fallback strategies for partial or complex names,
    /// and caches procedure lists per database for efficient repeated lookups.
    /// </summary>
    public class PowerBiLinkedSourceMatcher
    {
        private readonly DocumentationObject datasourceDatabase;
        private readonly PowerBiNormalizedTableMatcher tableMatcher;
        private readonly LinkedSourceIdResolver linkedSourceIdResolver;
        /// <summary>
        /// Cache of procedures keyed by documentation ID, filled on first lookup so the database is
        /// queried once per matcher.
        /// </summary>
        private readonly ConcurrentDictionary<int, List<BaseDataObject>> proceduresDictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerBiLinkedSourceMatcher"/> class.
        /// Prepares normalized lookup maps for datasource tables and runtime cache for procedures.
        /// </summary>
        /// <param name="datasourceTables">List of datasource tables from the database.</param>
        /// <param name="datasourceDatabase">Datasource database documentation object.</param>
        /// <param name="linkedSourceIdResolver">Resolver for linked source IDs.</param>
        public PowerBiLinkedSourceMatcher(List<TableObject> datasourceTables, DocumentationObject datasourceDatabase,
            LinkedSourceIdResolver linkedSourceIdResolver)
        {
            this.datasourceDatabase = datasourceDatabase;
            this.tableMatcher = new PowerBiNormalizedTableMatcher(datasourceTables, datasourceDatabase);
            this.linkedSourceIdResolver = linkedSourceIdResolver;
            this.proceduresDictionary = new ConcurrentDictionary<int, List<BaseDataObject>>();
        }

        /// <summary>
        /// Finds a matching linked source Id for a table name using normalized comparison.
        /// </summary>
        /// <param name="originTableName">Origin table name to match.</param>
        /// <param name="fileName">Optional file name to match.</param>
        /// <param name="sourceName">Optional alternative source name.</param>
        /// <returns>
        /// The linked source Id if found, otherwise null.
        /// </returns>
        public int? FindLinkedSourceId(string originTableName, string fileName = null, string sourceName = null)
        {
            // The name is normalized here and again with dots inside the matcher. A table match
            // only confirms the source; the returned ID comes from sourceName, not from the
            // matched table.
            if (tableMatcher.FindMatchingTable(PowerBiLineagesHelper.Normalize(originTableName), fileName) != null)
            {
                return linkedSourceIdResolver.FindIdByName(sourceName);
            }
            return null;
        }

        /// <summary>
        /// Tries to match an origin table and assign an existing linked source Id to the dataset table.
        /// </summary>
        /// <param name="datasetTable">Dataset table to update.</param>
        /// <param name="originTableName">Origin table name to match.</param>
        /// <param name="sourceName">Optional source name.</param>
        /// <param name="fileName">Optional file name to match.</param>
        /// <returns>True if match was found and assigned; otherwise false.</returns>
        public bool TryMatchTableAndAssignLinkedSource(ObjectRow datasetTable, string originTableName, string sourceName, string fileName = null)
        {
            var linkedSourceId = FindLinkedSourceId(originTableName, fileName, sourceName);
            if (linkedSourceId != null)
            {
                // The dataset table is changed only on a match; otherwise its current linked
                // source ID is kept.
                datasetTable.LinkedSourceId = linkedSourceId;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds a matching linked source Id for a stored procedure by its identifier.
        /// Uses a per-database cached list of procedures.
        /// </summary>
        /// <param name="procedureIdentifier">Procedure identifier from the parser.</param>
        /// <param name="sourceName">Optional source name.</param>
        /// <param name="unitOfWork">Concurrent unit of work for database access.</param>
        /// <returns>
        /// The linked source Id if found, otherwise null.
        /// </returns>
        public int? FindLinkedProcedureId(
            ObjectIdentifier procedureIdentifier,
            string sourceName, IConcurrentUnitOfWork unitOfWork)
        {
            var documentationId = datasourceDatabase.DatabaseId;

            // Check-then-set rather than GetOrAdd, so concurrent callers may each load the list
            // once; the last write wins and the results are equivalent.
            if (!this.proceduresDictionary.TryGetValue(documentationId, out var databaseProcedures))
            {
                databaseProcedures =
                    unitOfWork.Procedure.GetProceduresByDatabase(documentationId,
                        SharedObjectTypeEnum.ObjectType.Procedure);
                this.proceduresDictionary[documentationId] = databaseProcedures;
            }

            // Names and schema are compared case-sensitively. A blank schema in the identifier
            // matches a procedure in any schema.
            if (!string.IsNullOrWhiteSpace((procedureIdentifier?.Name)) &&
                databaseProcedures.FirstOrDefault(p =>
                    p.Name.Equals(procedureIdentifier.Name) && (string.IsNullOrWhiteSpace(procedureIdentifier.Schema) || p.Schema.Equals(procedureIdentifier.Schema))) != null)
            {
                // As with tables, the ID is resolved from sourceName, not from the matched
                // procedure.
                return linkedSourceIdResolver.FindIdByName(sourceName);
            }

            return null;
        }

        /// <summary>
        /// Tries to match a procedure and assign an existing linked source Id to the dataset table.
        /// </summary>
        /// <param name="datasetTable">Dataset table to update.</param>
        /// <param name="procedure">Procedure identifier to match.</param>
        /// <param name="sourceName">Optional source name.</param>
        /// <param name="unitOfWork">Concurrent unit of work for database access.</param>
        /// <returns>True if match was found and assigned; otherwise false.</returns>
        public bool TryMatchProcedureAndAssignLinkedSource(ObjectRow datasetTable, ObjectIdentifier procedure, string sourceName, IConcurrentUnitOfWork unitOfWork)
        {
            var linkedSourceId = FindLinkedProcedureId(procedure, sourceName, unitOfWork);
            if (linkedSourceId != null)
            {
                datasetTable.LinkedSourceId = linkedSourceId;
                return true;
            }

            return false;
        }
    }
}
