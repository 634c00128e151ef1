/*
 * Builds column-level lineage for a column whose parsed source names whole tables, such as a star
 * select. For each referenced table it collects that table's columns, either from the current
 * database's column rows or, through the lineage cache, from other documented databases. It then
 * pairs each source column with the same-named column of the output object and adds one
 * column-flow row per inflow row. Databases are resolved in a fixed order: the named server, the
 * current host, linked sources matched by server name, and optionally any host. All lookups share
 * the generator's searching options for default schema and string comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Tools;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.App.UserControls.DataLineage;

public partial class DataFlowRowGenerator
{
    /// <summary>
    /// Returns the missing-object notes gathered for this column and its nested source columns, and
    /// adds the created column-flow rows straight into dataProcess.Columns.
    /// </summary>
    private List<IMissingLineageObject> CreateFlowsForStarColumn(ObjectRow row, DataProcessRow dataProcess, Column column, int recursionLevel)
    {
        var missingObjects = new List<IMissingLineageObject>();
        // Guards the mutual recursion with AddFromColumn. It returns an empty list rather than
        // null so callers can AddRange the result without checks.
        if (recursionLevel >= DataFlowGenerator.MAX_RECURSION_LEVEL)
        {
            return missingObjects;
        }

        if (row == null || dataProcess == null || column == null || column.Source == null)
        {
            return missingObjects;
        }

        foreach (var sourceTable in column.Source.TableRefs)
        {
            if (sourceTable == null)
            {
                continue;
            }

            // Whether the schema part is read as a database depends on the SQL language, and that
            // changes which database the table resolves to.
            var parserTableWrapper = new ParserTableWrapper(sourceTable, DataFlowHelper.ShouldTreatSchemaAsDatabase(this.sqlLanguage));

            IEnumerable<IColumnLevelObject> inputColumns;
            List<DocumentationObject> foundDatabases;
            // A null foundDatabases on this branch tells CreateInFlowForDatabases to look for
            // inflow tables among ObjectRows instead of creating one inflow per database.
            if (ShouldSearchInSameDb(parserTableWrapper))
            {
                inputColumns = FindColumnsInSameDbForTable(row.Schema, parserTableWrapper);
                foundDatabases = null;
            }
            else
            {
                var inputColumns2 = new List<IColumnLevelObject>();
                var databasesForTable = FindDatabasesOrExternal(parserTableWrapper);
                // A database is added only if its copy of the table had columns, so every inflow
                // built later stands for a database that actually contributed columns.
                foundDatabases = [];
                if (!databasesForTable.IsNullOrEmpty())
                {
                    foreach (var database in databasesForTable)
                    {
                        var tableRow = this.DataLineageCache.GetTableObject(database.DatabaseId, parserTableWrapper.Name, parserTableWrapper.Schema, this.SearchingOptions.DefaultSchema, textWriter);
                        if (tableRow == null)
                        {
                            continue;
                        }

                        var columnsForTable = this.DataLineageCache.GetTableColumns(tableRow.Id, textWriter);
                        if (!columnsForTable.IsNullOrEmpty())
                        {
                            inputColumns2.AddRange(columnsForTable.Select(x => new ColumnRowWrapper(new ColumnRow(x))));
                            foundDatabases.Add(database);
                        }
                    }
                }

                // When no database yields columns, a note is recorded and the table is skipped, so
                // no inflow or column rows are created for it.
                if (inputColumns2.IsNullOrEmpty() || foundDatabases.IsNullOrEmpty())
                {
                    missingObjects.Add(new MissingObjects($"Couldn't find columns for {sourceTable}", true));
                    continue;
                }

                inputColumns = inputColumns2;
            }

            // A single outflow row for the output object is fetched or created and shared by every
            // column row of this table.
            var outFlowRow = GetOrCreateDataFlowRow(dataProcess, row, FlowDirectionEnum.Direction.Outflow);
            var inFlows = CreateInFlowForDatabases(dataProcess, parserTableWrapper, foundDatabases);

            // One row is produced per matched source column per inflow. For example, three matched
            // columns found in two databases give six rows.
            foreach (var sourceColumn in inputColumns)
            {
                // Columns without a resolved id are skipped. On the same-database path, ids are
                // not filled in here.
                if (sourceColumn.Id == 0)
                {
                    continue;
                }

                // The output column is matched by name using the configured comparison, and the
                // first match is used. Source columns with no counterpart in the output object
                // produce no row.
                var outputColumn = FindColumnsForTable(row).Where(x => string.Equals(x.Name, sourceColumn.Name, this.SearchingOptions.DefaultComparison)).FirstOrDefault();

                if (outputColumn == null || outputColumn.Id == 0)
                {
                    continue;
                }

                foreach (var inFlowRow in inFlows)
                {
                    if (inFlowRow == null)
                    {
                        continue;
                    }

                    // The position comes from the parsed star column, so every row created from it
                    // carries the same source span.
                    var position = SQLParserHelper.GetPosition(column);
                    var dataLineageColumnsFlowRow = new DataLineageColumnsFlowRow
                    {
                        RowState = ManagingRowsEnum.ManagingRows.New,
                        InflowColumnName = sourceColumn.Name,
                        OutflowColumnName = outputColumn.Name,
                        InflowRow = inFlowRow,
                        OutflowRow = outFlowRow,
                        InflowColumnId = sourceColumn.Id,
                        OutflowColumnId = outputColumn.Id,
                        Source = UserTypeEnum.UserType.System,
                        LineageSource = LineageSourceEnum.LineageSource.DataProcess,
                        ProcessRow = dataProcess,
                        InflowColumnType = SharedObjectTypeEnum.TypeToString(sourceColumn.ObjectType),
                        OutflowColumnType = SharedObjectTypeEnum.TypeToString(outputColumn.ObjectType),
                        Transformation = SQLParserHelper.GetTransformation(column, recursionLevel),
                        LineFrom = (int?)position?.LineStart,
                        LineTo = (int?)position?.LineEnd,
                        CharFrom = (int?)position?.IndexStartInLine,
                        CharTo = (int?)position?.IndexEndInLine,
                        IndexFrom = (int?)position?.IndexStart,
                        IndexTo = (int?)position?.IndexEnd,
                        InflowColumnImage = IconsSupport.GetObjectIcon(
                            SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                            SharedObjectTypeEnum.TypeToString(sourceColumn.ObjectType)),
                        OutflowColumnImage = IconsSupport.GetObjectIcon(
                            SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                            SharedObjectTypeEnum.TypeToString(outputColumn.ObjectType))
                    };
                    // IsDirect is set after construction because CheckIfDirect inspects the
                    // finished row.
                    dataLineageColumnsFlowRow.IsDirect = CheckIfDirect(recursionLevel, dataLineageColumnsFlowRow);
                    dataProcess.Columns.Add(dataLineageColumnsFlowRow);
                }
            }
        }

        // Nested source columns are processed at the next recursion level. This runs even when
        // every table above was skipped.
        foreach (var sourceColumn in column.Source.Columns)
        {
            missingObjects.AddRange(AddFromColumn(row, dataProcess, sourceColumn, null, recursionLevel + 1));
        }

        return missingObjects;
    }

    /// <summary>
    /// The current database's in-memory rows are used only when the table resolves to the current
    /// database and no external documentations are configured.
    /// </summary>
    private bool ShouldSearchInSameDb(ParserTableWrapper sourceTable)
    {
        return IsSameDatabase(sourceTable) && ExternalDocumentations.IsNullOrEmpty();
    }

    /// <summary>
    /// The schema filter is bypassed when NotCompareSchema is set. Otherwise the fallback schema is
    /// DefaultSchema, or alternativeSchema when DefaultSchema is empty. The result is lazy and
    /// ordered by column position.
    /// </summary>
    private IEnumerable<IColumnLevelObject> FindColumnsInSameDbForTable(string alternativeSchema, ParserTableWrapper sourceTable)
    {
        return ColumnRows
            .Where(x => (SearchingOptions.NotCompareSchema || DataFlowHelper.CompareSchemas(
                            x.TableSchema,
                            sourceTable.Schema,
                            String.IsNullOrEmpty(SearchingOptions.DefaultSchema) ? alternativeSchema : SearchingOptions.DefaultSchema,
                            SearchingOptions.DefaultComparison)
                       )
                       && String.Equals(x.TableName, sourceTable.Name, this.SearchingOptions.DefaultComparison))
            .OrderBy(x => x.Position).Select(x => new ColumnRowWrapper(x));
    }

    /// <summary>
    /// Unlike the schema-based overload, this one also requires the parent object type to match and
    /// excludes columns whose status is Removed.
    /// </summary>
    private IEnumerable<IColumnLevelObject> FindColumnsInSameDbForTable(ObjectRow row)
    {
        return ColumnRows
            .Where(x => (this.SearchingOptions.NotCompareSchema || DataFlowHelper.CompareSchemas(x.TableSchema, row.Schema, this.SearchingOptions.DefaultSchema, this.SearchingOptions.DefaultComparison))
                        && String.Equals(x.TableName, row.Name, this.SearchingOptions.DefaultComparison) && x.ParentObjectType == row.Type && x.Status != Brivitro.Shared.Enums.SynchronizeStateEnum.SynchronizeState.Removed)
            .OrderBy(x => x.Position).Select(x => new ColumnRowWrapper(x));
    }

    /// <summary>
    /// For a star source column, the result column's name is searched instead, because the star
    /// itself names no column.
    /// </summary>
    private IEnumerable<IColumnLevelObject> FindColumnsInSameDb(ObjectRow row, Column resultColumn, Column sourceColumn, ParserTableWrapper sourceTable)
    {
        var columnName = sourceColumn.IsStar ? resultColumn.Name : sourceColumn.Name;
        return FindColumnsInSameDb(row.Schema, columnName, sourceTable);
    }

    private IEnumerable<IColumnLevelObject> FindColumnsInSameDb(string rowSchema, string searchedColumnName, ParserTableWrapper sourceTable)
    {
        // The name filter narrows the table's columns. Entries with an id of 0 are then given ids
        // looked up through the cache.
        var resultColumns = FindColumnsInSameDbForTable(rowSchema, sourceTable).Where(x => String.Equals(x.Name, searchedColumnName, this.SearchingOptions.DefaultComparison));

        FixColumnsIds(sourceTable, resultColumns);

        return resultColumns;
    }

    /// <summary>
    /// Columns come from the cache keyed by the row's ObjectId and are ordered by position.
    /// </summary>
    private IEnumerable<IColumnLevelObject> FindColumnsInOtherDBForTable(ObjectRow row)
    {
        return this.DataLineageCache.GetTableColumns(row.ObjectId, textWriter).Select(column => new ColumnRow(column))
            .OrderBy(columnRow => columnRow.Position).Select(x => new ColumnRowWrapper(x));
    }

    /// <summary>
    /// Returns null, not an empty list, when the table is not found in that database or has no
    /// columns. Otherwise it returns the same-named columns.
    /// </summary>
    private List<ColumnRow> FindColumnsInOtherDB(Column sourceColumn, ParserTableWrapper sourceTable, DocumentationObject database)
    {
        var tableRow = this.DataLineageCache.GetTableObject(database.DatabaseId, sourceTable.Name, sourceTable.Schema, this.SearchingOptions.DefaultSchema, textWriter);
        List<ColumnRow> resultColumns = null;
        if (tableRow != null)
        {
            var columnsForTable = this.DataLineageCache.GetTableColumns(tableRow.Id, textWriter);
            if (!columnsForTable.IsNullOrEmpty())
            {
                resultColumns = columnsForTable
                    .Where(x => String.Equals(x.Name, sourceColumn.Name, this.SearchingOptions.DefaultComparison)).Select(x => new ColumnRow(x))
                    .ToList();
            }
        }

        return resultColumns;
    }

    /// <summary>
    /// Only entries with an id of 0 are touched. The table is looked up in the current database (id
    /// 0 when none is set). Each such column takes the ColumnId of the first same-named cached
    /// column, or stays 0 if no name matches.
    /// </summary>
    private void FixColumnsIds(ParserTableWrapper sourceTable, IEnumerable<IColumnLevelObject> inputColumns)
    {
        if (inputColumns.Any(x => x.Id == 0))
        {
            var tableObject = this.DataLineageCache.GetTableObject(DatabaseRow?.Id ?? 0, sourceTable.Name, sourceTable.Schema, this.SearchingOptions.DefaultSchema, textWriter);
            var tableColumns = this.DataLineageCache.GetTableColumns(tableObject?.Id ?? 0, textWriter);
            foreach (var inputColumn in inputColumns.Where(x => x.Id == 0))
            {
                inputColumn.Id = tableColumns.Where(x => String.Equals(x.Name, inputColumn.Name, this.SearchingOptions.DefaultComparison))
                    .FirstOrDefault()?.ColumnId ?? 0;
            }
        }
    }

    /// <summary>
    /// With null foundDatabases, inflows come from ObjectRows tables matching the source table, or
    /// else from a single inflow built from the wrapper with no database. With a non-null list, one
    /// inflow is created per database, so an empty list yields none.
    /// </summary>
    private List<DataFlowRow> CreateInFlowForDatabases(DataProcessRow dataProcess, ParserTableWrapper sourceTable, List<DocumentationObject> foundDatabases)
    {
        var inflows = new List<DataFlowRow>();
        if (foundDatabases == null)
        {
            if (ObjectRows != null)
            {
                var sourceTables = FindTablesForInFlows(sourceTable);
                if (!sourceTables.IsNullOrEmpty())
                {
                    foreach (var foundTable in sourceTables)
                    {
                        inflows.Add(GetOrCreateDataFlowRow(dataProcess, foundTable, FlowDirectionEnum.Direction.Inflow));
                    }

                    return inflows;
                }
            }

            inflows.Add(GetOrCreateDataFlowRow(dataProcess, sourceTable, null, FlowDirectionEnum.Direction.Inflow));
        }
        else
        {
            foreach (var foundDatabase in foundDatabases)
            {
                inflows.Add(GetOrCreateDataFlowRow(dataProcess, sourceTable, foundDatabase, FlowDirectionEnum.Direction.Inflow));
            }
        }

        return inflows;
    }

    private List<ObjectRow> FindTablesForInFlows(ParserTableWrapper sourceTable)
    {
        // Tables are matched by name first, and the schema is used only to break ties. For
        // example, two "Orders" rows in schemas dbo and sales with source schema sales leave just
        // the sales row. If no schema matches, all name matches are kept.
        var tableRows = ObjectRows.Where(x => String.Equals(x.Name, sourceTable.Name, this.SearchingOptions.DefaultComparison))
            .ToList();
        if (tableRows.Count > 1)
        {
            var withSchema = tableRows.Where(x =>
                DataFlowHelper.CompareSchemas(x.Schema, sourceTable.Schema, this.SearchingOptions.DefaultSchema,
                    this.SearchingOptions.DefaultComparison));
            if (withSchema.Any())
            {
                tableRows = withSchema.ToList();
            }
        }

        return tableRows;
    }

    private bool IsSameDatabase(ParserTableWrapper sourceTable)
    {
        // A table that names a server is never treated as the current database.
        if (String.IsNullOrEmpty(sourceTable.Server))
        {
            return IsSameDatabase(sourceTable?.Database);
        }

        return false;
    }

    private bool IsSameDatabase(string databaseName)
    {
        // An empty database name counts as the current database.
        return String.IsNullOrEmpty(databaseName) || String.Equals(databaseName, DatabaseRow.Name, this.SearchingOptions.DefaultComparison);
    }

    private List<DocumentationObject> FindDatabases(ParserTableWrapper sourceTable)
    {
        if (sourceTable == null)
        {
            return new List<DocumentationObject>();
        }

        List<DocumentationObject> foundDatabases = null;
        // The explicitly named server is tried first.
        if (!String.IsNullOrEmpty(sourceTable.Server))
        {
            foundDatabases = this.DataLineageCache.GetDatabases(sourceTable.Database, sourceTable.Server, textWriter);
        }

        // Falls back to the current database's host, which also covers tables that name no server.
        if (foundDatabases.IsNullOrEmpty())
        {
            foundDatabases = this.DataLineageCache.GetDatabases(sourceTable.Database, DatabaseRow.Host, textWriter);
        }

        if (foundDatabases.IsNullOrEmpty())
        {
            // A named server that matched no host may be the name of a linked source. Databases
            // reached that way are returned at once, skipping the any-host search below.
            if (DatabaseRow?.Id != null && !String.IsNullOrEmpty(sourceTable.Server))
            {
                var sources = this.DataLineageCache.GetLinkedSources(DatabaseRow.Id.Value, textWriter)
                    .Where(x => x.SourceDatabaseId != null).ToList();
                var result = sources.Where(x => String.Equals(x.Name, sourceTable.Server, this.SearchingOptions.DefaultComparison)  && x.SourceDatabaseId != null).Select(x => x.SourceDatabaseId.Value).ToList()
                    .Select(x => this.DataLineageCache.GetDatabase(x, textWriter)).ToList();
                if (!result.IsNullOrEmpty())
                {
                    return result;
                }
            }
        }

        // Only when enabled, and only if everything above failed, is the database name searched
        // with a null host.
        if (this.SearchingOptions.SearchDatabasesWithAnotherHost && foundDatabases.IsNullOrEmpty())
        {
            foundDatabases = this.DataLineageCache.GetDatabases(sourceTable.Database, null, textWriter);
        }

        return foundDatabases;
    }
}
