/*
 * Declares the insert operations that load synchronization metadata for tables, reports and
 * procedures, and a truncate operation keyed by database id and update id. Each insert takes
 * arrays grouped by kind of object, a withCustomFields flag and an optional DbTransaction that
 * defaults to null.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.ImportTables;

public interface IImportTablesCommandBase
{
    /// <summary>
    /// Columns, triggers, unique constraints, relations and their column links are passed as
    /// separate arrays next to the tables, not nested inside each table.
    /// </summary>
    void InsertTablesMetadataForSynchronization(
        TableForSynchronization[] tablesForSynchronization,
        ColumnForSynchronization[] columnsForSynchronization,
        TriggerForSynchronization[] triggersForSynchronization,
        UniqueConstraintForSynchronization[] uniqueConstraintsForSynchronization,
        UniqueConstraintColumnForSynchronization[] uniqueConstraintsColumnForSynchronization,
        RelationForSynchronization[] relationsForSynchronization,
        RelationColumnForSynchronization[] relationsColumnsForSynchronization,
        bool withCustomFields,
        DbTransaction transaction = null);
    /// <summary>
    /// Reports reuse ColumnForSynchronization, and share ParameterForSynchronization with
    /// procedures.
    /// </summary>
    void InsertReportsMetadataForSynchronization(
        ReportForSynchronization[] reportsForSynchronization,
        ColumnForSynchronization[] columnsForSynchronization,
        ParameterForSynchronization[] parametersForSynchronization,
        bool withCustomFields,
        DbTransaction transaction = null);
    void InsertProceduresMetadataForSynchronization(
        ProcedureForSynchronization[] proceduresForSynchronization,
        ParameterForSynchronization[] parametersForSynchronization,
        bool withCustomFields,
        DbTransaction transaction = null);

    /// <summary>
    /// Takes ids rather than metadata arrays, and accepts the same optional transaction as the
    /// inserts.
    /// </summary>
    void TruncateTmpImportTables(int databaseId, int updateId, DbTransaction transaction = null);
}
