/*
 * Builds data-lineage processes for DML statements parsed from SQL: INSERT with a query, INSERT
 * with VALUES, UPDATE and MERGE. Each GetProcess creates a process row and resolves the target
 * table to catalog tables through GetOutputTables. It registers each table found as an outflow and
 * maps source expressions onto target columns by position, collecting missing-lineage warnings.
 * When an INSERT or OUTPUT target matches no catalog table, lineage is attached instead to an
 * entry in declarations with the same name. The methods share the partial class's state:
 * sqlLanguage, declarations, processedStatements, processorObjectRow, DatabaseRow and textWriter.
 */
using AutoMapper;
using Brivitro.Helpers.Extensions;
using Parsers.Domain;
using Parsers.Domain.Statements;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Import;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.DataLineage;

public partial class DataFlowRowGenerator
{
    #region Handling statements

    private DataProcessGenerationResult GetProcess(InsertInto statement, string processName, int recursionLevel)
    {
        // Collects the missing-lineage objects from every step below; they are returned together
        // with the process.
        var warnings = new List<IMissingLineageObject>();

        var process = CreateDataProcess(processName);

        var query = statement.Query;

        // Without a parsed target table, only the OUTPUT clause at the end adds lineage.
        if (statement.InsertedTable != null)
        {
            var statementInsertedTable = new ParserTableWrapper(statement.InsertedTable,
                DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));
            var outputTables = GetOutputTables(statementInsertedTable);
            // The pattern is true for an empty list, meaning no catalog table matched the target
            // name.
            if (outputTables is not { Count: > 0 })
            {
                // Falls back to a declared object with the same name. The comparison uses ==, so
                // it is case-sensitive, unlike the column matching below.
                var declaration = declarations.FirstOrDefault(x => x.Name == statementInsertedTable.Name);
                if (declaration?.Columns != null)
                {
                    // Reorders the declaration's columns to match the statement's column list, so
                    // the nth query column lands on the nth listed column.
                    var columnsToInsert = GetColumnsToInsert(declaration.Columns, statement.Columns);
                    var row = GetLineageForDeclaration(query.ResultColumns, recursionLevel + 1);
                    declaration.InsertLineageToDeclaration(columnsToInsert, row);
                }
                else
                {
                    // With a column list, each named column becomes a not-found column tied to the
                    // target. Without one, a single "Unknown column" placeholder stands in for the
                    // whole target.
                    var columns = !((IEnumerable<Column>)statement.Columns).IsNullOrEmpty()
                        ? ((IEnumerable<Column>)statement.Columns).Select(x =>
                            new NotFoundColumnLevelObject(statementInsertedTable, x.Name) as IColumnLevelObject).ToList()
                        : new List<IColumnLevelObject>(1) { new NotFoundColumnLevelObject("Unknown column") };

                    // A query with two UNIONs has two set operations and three selects. When the
                    // counts agree like this, each branch is mapped on its own, so every branch
                    // feeds the same target columns. Otherwise the query's ResultColumns are used.
                    if (!query.SetOperations.IsNullOrEmpty() && query.Selects != null &&
                        query.Selects.Count == query.SetOperations.Length + 1)
                    {
                        foreach (var select in query.Selects)
                        {
                            warnings.AddRange(AddFromColumnsByOrder(
                                new NotFoundObject(statement.InsertedTable.FullName),
                                process,
                                select.Columns,
                                columns, recursionLevel + 1));
                        }
                    }
                    else
                    {
                        warnings.AddRange(AddFromColumnsByOrder(
                            new NotFoundObject(statement.InsertedTable.FullName),
                            process,
                            query.ResultColumns,
                            columns, recursionLevel + 1));
                    }
                }
            }

            // Runs zero times when nothing was resolved. It can run more than once when the same
            // table name matched in several databases, and each match gets its own outflow row and
            // mapping.
            foreach (var outputTable in outputTables)
            {
                var statementInsertedTableObjectRow = new ObjectRow(outputTable);
                GetOrCreateDataFlowRow(process, statementInsertedTableObjectRow, FlowDirectionEnum.Direction.Outflow);

                // Table columns come in the table's own order. For example, with table columns (a,
                // b, c) and INSERT INTO t (b, a), outputColumns becomes [b, a]. A listed name that
                // is not found yields a null entry, so the positions stay aligned.
                var orderedColumnsForTable = FindColumnsForTable(statementInsertedTableObjectRow)
                    .ToList();
                // Find and reorder columns from source so the statement column list order will be preserved after executing AddFromColumnsByOrder()
                var outputColumns = ((IEnumerable<Column>)statement.Columns).IsNullOrEmpty()
                    ? orderedColumnsForTable
                    : ((IEnumerable<Column>)statement.Columns).Select(x =>
                        orderedColumnsForTable.Find(y => string.Equals(x?.Name, y?.Name, SearchingOptions.DefaultComparison))).ToList();

                if (!query.SetOperations.IsNullOrEmpty() && query.Selects != null &&
                    query.Selects.Count == query.SetOperations.Length + 1)
                {
                    foreach (var select in query.Selects)
                    {
                        warnings.AddRange(AddFromColumnsByOrder(
                            new ObjectRowWrapper(statementInsertedTableObjectRow),
                            process,
                            select.Columns,
                            outputColumns, recursionLevel + 1));
                    }
                }
                else
                {
                    warnings.AddRange(AddFromColumnsByOrder(
                        new ObjectRowWrapper(statementInsertedTableObjectRow),
                        process,
                        query.ResultColumns,
                        outputColumns, recursionLevel + 1));
                }

                // Links the query's source tables to the target row, independently of the
                // column-by-column mapping above.
                if (query.Tables != null)
                {
                    warnings.AddRange(AddFromTables(statementInsertedTableObjectRow, process, query.Tables));
                }
            }
        }

        // The OUTPUT clause is processed whether or not a target table was resolved.
        warnings.AddRange(AddFromOutputClause(recursionLevel + 1, process, statement?.Output));

        return new DataProcessGenerationResult(warnings) { DataProcess = process };
    }

    /// <summary>
    /// Handles INSERT ... VALUES. Unlike the query form, it has no fallback to declarations, so an
    /// unresolved target adds lineage only through the OUTPUT clause.
    /// </summary>
    private DataProcessGenerationResult GetProcess(InsertIntoValues statement, string processName,
        int recursionLevel)
    {
        var warnings = new List<IMissingLineageObject>();

        var process = CreateDataProcess(processName);

        if (statement.InsertingTable != null)
        {
            var statementInsertingTable = new ParserTableWrapper(statement.InsertingTable,
                DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));

            var outputTables = GetOutputTables(statementInsertingTable);

            foreach (var outputTable in outputTables)
            {
                var outputRow = new ObjectRow(outputTable);
                GetOrCreateDataFlowRow(process, outputRow, FlowDirectionEnum.Direction.Outflow);

                var orderedColumnsForTable = FindColumnsForTable(outputRow).ToList();
                var outputColumns = ((IEnumerable<Column>)statement.Columns).IsNullOrEmpty()
                    ? orderedColumnsForTable
                    : ((IEnumerable<Column>)statement.Columns).Select(x =>
                        orderedColumnsForTable.Find(y =>
                            string.Equals(x?.Name, y?.Name, SearchingOptions.DefaultComparison))).ToList();

                // Each VALUES row is mapped by position onto the same outputColumns. For example,
                // VALUES (1,'a'),(2,'b') maps twice onto the same two target columns.
                if (statement.Values != null)
                {
                    foreach (var value in statement.Values)
                    {
                        warnings.AddRange(AddFromColumnsByOrder(new ObjectRowWrapper(outputRow), process, value.ToList(),
                            outputColumns, recursionLevel + 1));
                    }
                }
            }
        }

        warnings.AddRange(AddFromOutputClause(recursionLevel + 1, process, statement?.Output));

        return new DataProcessGenerationResult(warnings) { DataProcess = process };
    }

    private DataProcessGenerationResult GetProcess(Update statement, string processName,
        int recursionLevel)
    {
        var warnings = new List<IMissingLineageObject>();

        var process = CreateDataProcess(processName);
        // Only the first updated table is used as the target.
        if (statement.UpdatedTables.FirstOrDefault() != null)
        {
            var table = new ParserTableWrapper(statement.UpdatedTables.FirstOrDefault(),
                DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));

            foreach (var outputTable in GetOutputTables(table))
            {
                var tableDataObjectRow = new ObjectRow(outputTable);
                GetOrCreateDataFlowRow(process, tableDataObjectRow, FlowDirectionEnum.Direction.Outflow);

                var orderedColumnsForTable = FindColumnsForTable(tableDataObjectRow).ToList();
                // For SET b = ..., a = ..., the targets are [b, a], and each SET expression maps
                // to the column at its position. With no SET list, every table column is used in
                // table order.
                var outputColumns = statement.UpdatedColumns.IsNullOrEmpty()
                    ? orderedColumnsForTable
                    : statement.UpdatedColumns.Select(x => orderedColumnsForTable.Find(y =>
                        string.Equals(x.Target.Name, y.Name, SearchingOptions.DefaultComparison))).ToList();

                warnings.AddRange(AddFromColumnsByOrderForUpdate(tableDataObjectRow, process, statement,
                    outputColumns, recursionLevel + 1));

                GetOrCreateDataFlowRow(process, tableDataObjectRow, FlowDirectionEnum.Direction.Outflow);
            }
        }

        warnings.AddRange(AddFromOutputClause(recursionLevel + 1, process, statement?.Output));

        return new DataProcessGenerationResult(warnings) { DataProcess = process };
    }

    /// <summary>
    /// MERGE actions are folded into a single process, and process.Script holds the whole statement
    /// body.
    /// </summary>
    private DataProcessGenerationResult GetProcess(Merge statement, string processName, int recursionLevel)
    {
        var matchedStatements = statement.MatchStatements;
        var output = statement.Output;

        var warnings = new List<IMissingLineageObject>();

        var process = CreateDataProcess(processName);
        process.Script = statement.Body;

        foreach (var matchedStatement in matchedStatements)
        {
            List<IMissingLineageObject> innerWarnings;

            // UPDATE and INSERT VALUES actions add their lineage to the same process via
            // FillProcess. A DELETE action adds no lineage and is only recorded in
            // processedStatements. Any other action type is skipped.
            switch (matchedStatement)
            {
                case Update updateMatched:
                    innerWarnings = FillProcess(updateMatched, recursionLevel + 1, process);
                    warnings.AddRange(innerWarnings);
                    break;
                case InsertIntoValues insertIntoValueMatched:
                    innerWarnings = FillProcess(insertIntoValueMatched, recursionLevel + 1, process);
                    warnings.AddRange(innerWarnings);
                    break;
                case Delete deleteMatched:
                    processedStatements.Add(deleteMatched);
                    break;
            }
        }

        // Records the MERGE itself in the shared processedStatements list.
        processedStatements.Add(statement);

        if (output != null)
        {
            DataFlowHelper.IntoTable(output, sqlLanguage);

            // Unlike the other statements, MERGE does not go through AddFromOutputClause. Each
            // INTO table of the OUTPUT clause is resolved and mapped with
            // AddFromColumnsByOrderForOutput.
            foreach (var outputTable in output.IntoTables)
            {
                var table = new ParserTableWrapper(outputTable,
                    DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));

                foreach (var outputTableObject in GetOutputTables(table))
                {
                    var tableDataObjectRow = new ObjectRow(outputTableObject);
                    GetOrCreateDataFlowRow(process, tableDataObjectRow, FlowDirectionEnum.Direction.Outflow);

                    var orderedColumnsForTable = FindColumnsForTable(tableDataObjectRow).ToList();
                    // Listed OUTPUT INTO columns set the target order. A name that is not found
                    // leaves a null entry at its position.
                    var outputStatementColumns = outputTable.Columns.IsNullOrEmpty()
                        ? orderedColumnsForTable
                        : outputTable.Columns.Select(x => orderedColumnsForTable.Find(y =>
                            string.Equals(x.Name, y.Name, SearchingOptions.DefaultComparison))).ToList();

                    warnings.AddRange(AddFromColumnsByOrderForOutput(tableDataObjectRow, process,
                        statement.Output,
                        outputStatementColumns, recursionLevel + 1));
                    GetOrCreateDataFlowRow(process, tableDataObjectRow, FlowDirectionEnum.Direction.Outflow);
                }
            }
        }

        return new DataProcessGenerationResult(warnings) { DataProcess = process };
    }

    #endregion Handling statements

    #region Other processing methods

    /// <summary>
    /// Returns one lineage per non-star column, in order, followed by whatever a star column
    /// expands to. For example, [x, *] where * resolves to three inputs gives x first (set id 0),
    /// then three lineages.
    /// </summary>
    private List<PartialLineage> GetLineageForDeclaration(IList<Column> inflowColumns, int recursionLevel)
    {
        var lineages = new List<PartialLineage>();
        for (var i = 0; i < inflowColumns.Count; i++)
        {
            var declarationColumn = inflowColumns[i];
            var starry = DataFlowHelper.IsStarry(declarationColumn, recursionLevel + 1);
            // A star column has no fixed position, so it gets a null set id. Any other column
            // carries its index i.
            var declarationSetId = starry ? null : (int?)i;

            // Uses a placeholder not-found target, because the destination is a declaration rather
            // than a catalog table.
            var context = new InputDbColumnsContext(new NotFoundObject(string.Empty),
                declarationColumn, null, declarationSetId, !starry, processorObjectRow);

            var columns = GetInputDbColumns(context, recursionLevel + 1).InputColumns;
            // A non-star column with exactly one input contributes that input's inflow columns
            // under the declared column's name.
            if (!starry && columns.Count == 1)
            {
                lineages.Add(new PartialLineage(columns[0].InflowColumnObjects, declarationColumn.Name));
            }
            else if (!starry && columns.Count == 0)
            {
                lineages.Add(new PartialLineage(new List<IColumnLevelObject>(), declarationColumn.Name));
            }
            else
            {
                // Reached for star columns and for non-star columns with several inputs. Each
                // input is added as its own lineage.
                foreach (var inputDbColumn in columns)
                {
                    lineages.Add(inputDbColumn);
                }
            }
        }

        return lineages;
    }

    /// <summary>
    /// If the statement lists no columns, the declaration's own order is returned unchanged.
    /// Otherwise each listed name is looked up, and an unknown name yields a null entry at its
    /// position.
    /// </summary>
    private List<DeclaredColumnWrapper> GetColumnsToInsert(List<DeclaredColumnWrapper> outflowColumnsFromDeclaration,
        IEnumerable<Column> outflowColumns = null)
    {
        if (outflowColumns.IsNullOrEmpty())
        {
            return outflowColumnsFromDeclaration;
        }
        else
        {
            // Find and reorder columns from source so the statement column list order will be preserved after executing AddFromColumnsByOrder()
            return outflowColumns.Select(x =>
              outflowColumnsFromDeclaration.Find(y =>
              string.Equals(x?.Name, y?.Name, SearchingOptions.DefaultComparison))).ToList();
        }
    }

    /// <summary>
    /// Resolves the OUTPUT INTO target and maps the OUTPUT expressions onto it by position. If no
    /// catalog table is found, it falls back to a matching declaration.
    /// </summary>
    private List<IMissingLineageObject> AddFromOutputClause(int recursionLevel,
        DataProcessRow dataProcess,
        Output output)
    {
        var outputTables = GetOutputClauseTables(output);
        var warnings = new List<IMissingLineageObject>();

        // Computed once here. It is reused for the column order inside the loop and for the
        // declaration lookup below.
        var intoTable = output != null ? DataFlowHelper.IntoTable(output, sqlLanguage) : null;

        foreach (var outputTable in outputTables)
        {
            var outputRow = new ObjectRow(outputTable);
            GetOrCreateDataFlowRow(dataProcess, outputRow, FlowDirectionEnum.Direction.Outflow);
            var orderedColumnsForTable = FindColumnsForTable(outputRow).ToList();
            // The loop only runs when tables were resolved. That requires a non-null output,
            // because GetOutputTables returns an empty list for a null target, so intoTable is set
            // here.
            var outputStatementColumns = ((IEnumerable<Column>)intoTable.Columns).IsNullOrEmpty()
                ? orderedColumnsForTable
                : ((IEnumerable<Column>)intoTable.Columns).Select(x =>
                    orderedColumnsForTable.Find(y =>
                        string.Equals(x?.Name, y?.Name, SearchingOptions.DefaultComparison))).ToList();

            warnings.AddRange(AddFromColumnsByOrder(
                new ObjectRowWrapper(outputRow),
                dataProcess,
                output.Columns,
                outputStatementColumns, recursionLevel + 1));
        }

        // Mirrors the INSERT fallback: when no catalog table matched, lineage goes to a
        // declaration whose name equals the INTO target's name.
        if (outputTables.Count == 0 && output != null && intoTable != null)
        {
            var declaration = declarations.Where(x => x.Name == intoTable.Name).FirstOrDefault();

            if (declaration != null)
            {
                var columnsToInsert = GetColumnsToInsert(declaration.Columns, output.TargetColumns);
                var row = GetLineageForDeclaration(output.Columns, recursionLevel + 1);
                declaration.InsertLineageToDeclaration(columnsToInsert, row);
            }
        }

        return warnings;
    }

    /// <summary>
    /// Resolves a parsed table name to catalog tables and never returns null. An explicit other
    /// database name wins outright. After that come the linked source's database, then the
    /// processor's database, and then every other database sharing DatabaseRow's name and host.
    /// </summary>
    private List<TableObject> GetOutputTables(ParserTableWrapper outputTable)
    {
        if (outputTable == null)
        {
            return new List<TableObject>();
        }

        // A non-null result, even an empty one, ends the search. An explicit database name is
        // never retried elsewhere.
        var tablesToReturn = TryToGetTablesWithDatabaseName(outputTable);
        if (tablesToReturn != null)
        {
            return tablesToReturn;
        }

        // Without a processor database there is nothing to search, so the result is empty.
        if (!processorObjectRow.DatabaseId.HasValue)
        {
            return new List<TableObject>();
        }

        tablesToReturn = new List<TableObject>();

        var linkedSource =
            DataLineageCache.GetLinkedSource(processorObjectRow.LinkedSourceId, textWriter);

        TableObject tableObject = null;
        // A linked source with a positive SourceDatabaseId is searched first. The processor's own
        // database is used only if nothing was found there.
        if (linkedSource?.SourceDatabaseId > 0)
        {
            tableObject = DataLineageCache.GetTableObject(linkedSource.SourceDatabaseId.Value, outputTable?.Name,
                outputTable?.Schema,
                SearchingOptions.DefaultSchema, textWriter);
        }

        tableObject ??= DataLineageCache.GetTableObject(processorObjectRow.DatabaseId.Value, outputTable?.Name,
            outputTable?.Schema,
            SearchingOptions.DefaultSchema, textWriter);

        if (tableObject != null)
        {
            tablesToReturn.Add(tableObject);
            return tablesToReturn;
        }

        // As a last resort, searches databases with the same name and host as DatabaseRow,
        // excluding DatabaseRow itself. Every match is added, so one name can resolve to several
        // tables.
        var databases = DataLineageCache.GetDatabases(DatabaseRow.Name, DatabaseRow.Host, textWriter)
            ?.Where(x => x.Id != DatabaseRow.Id);

        if (databases != null)
        {
            foreach (var database in databases)
            {
                var tableToFind = DataLineageCache.GetTableObject(database.Id, outputTable?.Name,
                    outputTable?.Schema,
                    SearchingOptions.DefaultSchema, textWriter);

                if (tableToFind != null)
                {
                    tablesToReturn.Add(tableToFind);
                }
            }
        }

        return tablesToReturn;
    }

    /// <summary>
    /// Returns null when the table has no database part or names the current database, which tells
    /// the caller to continue its search. Otherwise it returns the matches from databases with that
    /// name on DatabaseRow's host, possibly none.
    /// </summary>
    private List<TableObject> TryToGetTablesWithDatabaseName(ParserTableWrapper outputTable)
    {
        if (!string.IsNullOrEmpty(outputTable?.Database) && !IsSameDatabase(outputTable?.Database))
        {
            var tablesToReturn = new List<TableObject>();
            var databases = DataLineageCache.GetDatabases(outputTable?.Database, DatabaseRow.Host, textWriter);
            if (databases != null)
            {
                foreach (var database in databases)
                {
                    var tableToFind = DataLineageCache.GetTableObject(database.Id, outputTable?.Name,
                        outputTable?.Schema,
                        SearchingOptions.DefaultSchema, textWriter);

                    if (tableToFind != null)
                    {
                        tablesToReturn.Add(tableToFind);
                    }
                }
            }

            return tablesToReturn;
        }

        return null;
    }


    /// <summary>
    /// A null output resolves to a null target, which GetOutputTables turns into an empty list.
    /// </summary>
    private List<TableObject> GetOutputClauseTables(Output output)
    {
        var target = (output != null ? DataFlowHelper.IntoTable(output, sqlLanguage) : null);
        return GetOutputTables(target);
    }

    /// <summary>
    /// Tables in DatabaseRow's database are searched directly. Tables elsewhere go through the
    /// other-database lookup.
    /// </summary>
    private IEnumerable<IColumnLevelObject> FindColumnsForTable(ObjectRow tableRow)
    {
        return tableRow.DatabaseId == DatabaseRow.Id
            ? FindColumnsInSameDbForTable(tableRow)
            : FindColumnsInOtherDBForTable(tableRow);
    }

    #endregion Other processing methods
}
