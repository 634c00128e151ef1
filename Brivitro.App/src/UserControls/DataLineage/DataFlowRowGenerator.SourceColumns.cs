/*
 * Builds column-level lineage rows for one data process from parsed SQL result columns.
 * CreateColumnFlow resolves each table a source column reads from to documented columns, either in
 * other databases or in the current one. For every resolved column and inflow row it adds one
 * DataLineageColumnsFlowRow to dataProcess.Columns, linked to the matching output column. It then
 * recurses into the source column's nested source columns. Tables with no resolved columns are
 * traced through earlier CREATE TABLE, SELECT INTO and INSERT INTO statements in
 * processedStatements. Recursion depth is capped by DataFlowGenerator.MAX_RECURSION_LEVEL, and
 * tables that cannot be found are returned as missing lineage objects rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Tools;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using Parsers;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Brivitro.App.UserControls.DataLineage;

public partial class DataFlowRowGenerator
{
    /// <summary>
    /// Adds flow rows to dataProcess as a side effect and returns only the missing objects,
    /// including those from every recursive call, so callers see one combined list.
    /// </summary>
    private List<IMissingLineageObject> CreateColumnFlow(Brivitro.Import.Models.ObjectRow row, DataProcessRow dataProcess, Column resultColumn, Column sourceColumn, IColumnLevelObject dbColumnOnPosition, int recursionLevel)
    {
        List<IMissingLineageObject> missingObjects = new List<IMissingLineageObject>();
        // A null argument produces no rows and no missing objects, just an empty list.
        if (row == null || dataProcess == null || resultColumn == null || sourceColumn == null)
        {
            return missingObjects;
        }

        // Recursive calls pass recursionLevel + 1, so with a limit of N only levels 0 to N-1 do
        // any work.
        if (recursionLevel >= DataFlowGenerator.MAX_RECURSION_LEVEL)
        {
            return missingObjects;
        }

        List<Table> sourceTables = sourceColumn.Source.TableRefs;
        List<Table> notSearchedTables = new List<Table>();
        foreach (var table in sourceTables)
        {
            if (table == null)
            {
                continue;
            }

            ParserTableWrapper tableWrapper = new ParserTableWrapper(table, DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));
            // A null foundDatabases tells GetOrCreateInFlowsForAllDbs to create a single inflow
            // with no database. A list gives one inflow per database.
            List<DocumentationObject> foundDatabases = null;
            IEnumerable<IColumnLevelObject> columns;
            bool foundInSource = false;
            if (!ShouldSearchInSameDb(tableWrapper))
            {
                List<IColumnLevelObject> foundColumns = new List<IColumnLevelObject>();
                List<DocumentationObject> databases = FindDatabasesOrExternal(tableWrapper);
                foundDatabases = new();
                if (databases.IsNullOrEmpty() == false)
                {
                    bool foundInDatabases = false;
                    // Every candidate database is checked rather than stopping at the first hit,
                    // so a table that exists in several databases gets columns and inflows for
                    // each of them.
                    for (int i = 0; i < databases.Count; i++)
                    {
                        var database = databases[i];
                        var columnsInOtherDb = FindColumnsInOtherDB(sourceColumn, tableWrapper, database).Select(x => new ColumnRowWrapper(x));
                        if (columnsInOtherDb != null && columnsInOtherDb.Any())
                        {
                            foundColumns.AddRange(columnsInOtherDb);
                            foundDatabases.Add(database);
                            foundInDatabases = true;
                        }
                    }

                    // The current database is used as a fallback only when no other database
                    // matched. A hit there resets foundDatabases to null so the inflow is created
                    // without a database.
                    if (!foundInDatabases)
                    {
                        var columnsInSameDb = FindColumnsInSameDb(row, resultColumn, sourceColumn, tableWrapper);
                        if (columnsInSameDb.Any())
                        {
                            foundInSource = true;
                            foundDatabases = null;
                        }
                        foundColumns.AddRange(columnsInSameDb);
                    }
                }

                // Reached when no candidate databases exist or none of them, nor the current
                // database, has the columns. Such a table is reported as missing and, because of
                // the continue, is not added to notSearchedTables, so it is never traced through
                // previous statements.
                if (!foundInSource && (foundColumns.IsNullOrEmpty() || foundDatabases.IsNullOrEmpty()))
                {
                    missingObjects.Add(new MissingObjects($"Couldn't find columns for {table}", isColumn: true));
                    continue;
                }

                columns = foundColumns;
            }
            else
            {
                columns = FindColumnsInSameDb(row, resultColumn, sourceColumn, tableWrapper);
            }
            columns ??= Array.Empty<IColumnLevelObject>();

            // Only tables with no matching columns are kept for the later search in previous
            // statements.
            if (!columns.Any())
            {
                notSearchedTables.Add(table);
                continue;
            }

            // The output column is matched by the result column's name among the row's own
            // columns. When no name matches, the column passed in for the same position is used.
            var outputColumnRow = FindColumnsInSameDbForTable(row).Where(x => String.Equals(x.Name, resultColumn.Name, SearchingOptions.DefaultComparison))
                .FirstOrDefault() ?? dbColumnOnPosition;

            // An Id of 0 is treated as an unsaved column. No flow can reference it, so the table
            // is skipped.
            if (outputColumnRow == null || outputColumnRow.Id == 0)
            {
                continue;
            }
            // Null inflow rows are dropped. An empty foundDatabases list yields no inflows, which
            // skips the table.
            var sourceRows = GetOrCreateInFlowsForAllDbs(dataProcess, tableWrapper, foundDatabases).Where(x => x != null).ToList();
            if (sourceRows.IsNullOrEmpty())
            {
                continue;
            }
            var outFlow = GetOrCreateDataFlowRow(dataProcess, row, FlowDirectionEnum.Direction.Outflow);

            if (outFlow is null)
            {
                continue;
            }

            // Rows form a cross product: two source columns and two inflow rows (one per database)
            // give four flow rows, all pointing at the same output column and outflow row.
            foreach (var columnRow in columns)
            {
                if (columnRow is null)
                {
                    continue;
                }

                if (columnRow.Id == 0)
                {
                    continue;
                }

                foreach (var inFlow in sourceRows)
                {
                    // The position is taken at level 0, but the transformation text uses the
                    // current recursion level.
                    var transformationPosition = SQLParserHelper.GetPosition(resultColumn, 0);
                    Brivitro.App.Classes.Synchronize.DataLineage.DataLineageColumnsFlowRow flowRow = new DataLineageColumnsFlowRow(null)
                    {
                        RowState = Brivitro.Model.Enums.ManagingRowsEnum.ManagingRows.AddingNew,
                        InflowColumnName = columnRow.Name,
                        OutflowColumnName = outputColumnRow.Name,
                        InflowRow = inFlow,
                        OutflowRow = outFlow,
                        InflowColumnId = columnRow.Id,
                        OutflowColumnId = outputColumnRow.Id,
                        Source = UserTypeEnum.UserType.User,
                        LineageSource = LineageSourceEnum.LineageSource.Parser,
                        InflowColumnType = SharedObjectTypeEnum.TypeToString(columnRow.ObjectType),
                        OutflowColumnType = SharedObjectTypeEnum.TypeToString(outputColumnRow.ObjectType),
                        Transformation = SQLParserHelper.GetTransformation(resultColumn, recursionLevel),
                        LineFrom = (int?)transformationPosition?.LineStart,
                        LineTo = (int?)transformationPosition?.LineEnd,
                        CharFrom = (int?)transformationPosition?.IndexStartInLine,
                        CharTo = (int?)transformationPosition?.IndexEndInLine,
                        IndexFrom = (int?)transformationPosition?.IndexStart,
                        IndexTo = (int?)transformationPosition?.IndexEnd,
                        InflowColumnImage = IconsSupport.GetObjectIcon(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Columns),
                            SharedObjectTypeEnum.TypeToString(columnRow.ObjectType)),
                        OutflowColumnImage = IconsSupport.GetObjectIcon(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Columns),
                            SharedObjectTypeEnum.TypeToString(outputColumnRow.ObjectType))
                    };
                    // CheckIfDirect receives the fully built row, so it is called only after the
                    // initializer has set every field.
                    flowRow.IsDirect = CheckIfDirect(recursionLevel, flowRow);
                    flowRow.ProcessRow = dataProcess;

                    dataProcess.Columns.Add(flowRow);
                }
            }
        }

        // Nested source columns, for example the operands of an expression, are traced at the next
        // depth against the same result and output column.
        foreach (var table in sourceColumn.Source.Columns)
        {
            missingObjects.AddRange(CreateColumnFlow(row, dataProcess, resultColumn, table, dbColumnOnPosition, recursionLevel + 1));
        }

        // Tables that had no documented columns are resolved through statements that created or
        // filled them earlier in the script, then traced recursively.
        foreach (var table in notSearchedTables)
        {
            ParserTableWrapper tableWrapper = new ParserTableWrapper(table, DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));
            foreach (var column in FindColumnsInPreviousStatements(tableWrapper, sourceColumn).ToList())
            {
                if (column == null)
                {
                    continue;
                }

                missingObjects.AddRange(CreateColumnFlow(row, dataProcess, resultColumn, column, dbColumnOnPosition, recursionLevel + 1));
            }
        }

        return missingObjects;
    }

    /// <summary>
    /// A lazy iterator that walks processedStatements in order. createdIndex carries the position
    /// of sourceColumn from the latest matching CREATE TABLE or SELECT INTO to later INSERT INTO
    /// statements, so an INSERT before any such match yields nothing. Matching compares table name
    /// and schema, with the default schema standing in when one side omits it.
    /// </summary>
    private IEnumerable<Column> FindColumnsInPreviousStatements(ParserTableWrapper table, Column sourceColumn)
    {
        var foundStep = new List<IStatement>();
        int createdIndex = -1;
        foreach (var step in processedStatements)
        {
            switch (step)
            {
                case CreateTable createStep:
                    ParserTableWrapper createdTableWrapper =
                        new ParserTableWrapper(createStep.CreatedTable, DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));
                    if (!String.Equals(createdTableWrapper.Name, table.Name, SearchingOptions.DefaultComparison) || !DataFlowHelper.CompareSchemas(createdTableWrapper.Schema,
                            table.Schema, SearchingOptions.DefaultSchema, SearchingOptions.DefaultComparison))
                    {
                        // Inside the switch this continue moves on to the next statement in the
                        // foreach.
                        continue;
                    }
                    foundStep.Add(createStep);
                    IList<Column> sourceColumns = FindSourceColumn(sourceColumn, createStep.Query?.ResultColumns);
                    if (sourceColumns.Any())
                    {
                        foreach (var column in sourceColumns)
                        {
                            yield return column;
                        }
                    }
                    // FindIndex returns -1 when the created table has no column with this name,
                    // and that value makes later INSERT INTO statements for the table be ignored.
                    createdIndex = createdTableWrapper.Columns.FindIndex(x => String.Equals(x.Name, sourceColumn.Name, SearchingOptions.DefaultComparison));
                    break;
                case SelectInto typedStep:
                    ParserTableWrapper fromTable = new ParserTableWrapper(typedStep.IntoCollection?.FirstOrDefault(), DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));
                    if (!String.Equals(fromTable.Name, table.Name, SearchingOptions.DefaultComparison) || !DataFlowHelper.CompareSchemas(fromTable.Schema,
                            table.Schema, SearchingOptions.DefaultSchema, SearchingOptions.DefaultComparison))
                    {
                        continue;
                    }
                    foundStep.Add(typedStep);
                    var columnsOfSelectInto = FindSourceColumn(sourceColumn, typedStep.Query.ResultColumns);
                    foreach (var column in columnsOfSelectInto)
                    {
                        yield return column;
                    }
                    // For SELECT INTO the column positions come from the query's result list,
                    // because the target table has no declared columns.
                    createdIndex = typedStep.Query.ResultColumns.FindIndex(x => String.Equals(x.Name, sourceColumn.Name, SearchingOptions.DefaultComparison));
                    break;
                case InsertInto insertStep:
                    ParserTableWrapper insertedTableWrapper =
                        new ParserTableWrapper(insertStep.InsertedTable, DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));
                    if (!String.Equals(insertedTableWrapper.Name, table.Name, SearchingOptions.DefaultComparison) || !DataFlowHelper.CompareSchemas(insertedTableWrapper.Schema,
                            table.Schema, SearchingOptions.DefaultSchema, SearchingOptions.DefaultComparison) || createdIndex < 0)
                    {
                        continue;
                    }
                    foundStep.Add(insertStep);

                    if (!insertStep.Query.ResultColumns.IsNullOrEmpty())
                    {
                        // When every inserted expression is a star, all of them are yielded
                        // because no single position can be picked. The break leaves the switch,
                        // not the loop.
                        if (insertStep.Query.ResultColumns.All(x => DataFlowHelper.IsStarry(x)))
                        {
                            foreach (var column in insertStep.Query.ResultColumns)
                            {
                                yield return column;
                            }
                            break;
                        }
                    }

                    // The mapping is positional. With CREATE TABLE t (x, y, z) and INSERT INTO t
                    // SELECT a, b, c, tracing y gives createdIndex 1 and yields b. A shorter
                    // SELECT list yields nothing.
                    if (insertStep.Query.ResultColumns.Count > createdIndex)
                    {
                        yield return insertStep.Query.ResultColumns[createdIndex];
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Returns the partial lineage recorded for the declaration matching both the context's object
    /// Id and name, or an empty list when there is no input or no such declaration.
    /// </summary>
    private List<PartialLineage> FindColumnObjectsInDeclarations(ParserTableWrapper table, InputDbColumnsContext inputContext)
    {
        if (table == null || inputContext == null || inputContext.InputColumn == null)
        {
            return new List<PartialLineage>();
        }

        var foundStep = new List<IStatement>();
        var declaration = declarations.Where(x => x.Id == inputContext.ObjectId && String.Equals(x.Name, inputContext.ObjectName, SearchingOptions.DefaultComparison))
            .FirstOrDefault();
        if (declaration == null)
        {
            return new List<PartialLineage>();
        }

        // A star column inside a parent column, with a specific column index requested, is
        // narrowed to the lineage entries that match that parent and star position.
        if (inputContext.InputColumn.IsStar && inputContext.ParentColumn != null)
        {
            if (inputContext.GetOnlyColumnWithIndex is not null)
            {
                return declaration.Lineage.Where(x =>
                    x.CheckIfMatchesParent(inputContext.ParentColumn, inputContext.MyStarColumnIndex, inputContext.GetOnlyColumnWithIndex, inputContext.IndexesOfStar))
                    .Where(x => x != null).ToList();
            }
        }

        // Any other star input takes the declaration's whole lineage.
        if (inputContext.InputColumn.IsStar)
        {
            return declaration.Lineage.Where(x => x is not null).ToList();
        }

        // A named column keeps only the entries whose output column matches it.
        return declaration.Lineage
            .Where(x => x.CheckOutputColumn(inputContext.InputColumn, inputContext))
            .Where(x => x is not null).ToList();
    }

    /// <summary>
    /// Resolution stops at the first step that finds something. A star source takes every
    /// candidate. Otherwise exact name matches among non-star columns are used, then matches inside
    /// the sources of star-like columns, then unresolved star columns that still have table
    /// references.
    /// </summary>
    private IList<Column> FindSourceColumn(Column sourceColumn, IList<Column> searchedColumns, int recursionLevel = 0)
    {
        if (searchedColumns == null || !searchedColumns.Any())
        {
            return Array.Empty<Column>();
        }

        // Uses > rather than >=, so levels 0 to MAX_RECURSION_LEVEL inclusive are searched.
        if (recursionLevel > DataFlowGenerator.MAX_RECURSION_LEVEL)
        {
            return Array.Empty<Column>();
        }

        if (sourceColumn.IsStar)
        {
            return searchedColumns;
        }

        var foundColumns = searchedColumns.Where(x => !x.IsStar && String.Equals(x.Name, sourceColumn.Name, SearchingOptions.DefaultComparison)).ToList();
        if (!foundColumns.IsNullOrEmpty())
        {
            return foundColumns;
        }

        // For example, if the candidates are a star-like column whose sources are (id, name), a
        // search for name recurses into those two sources and returns the one called name.
        var columnsToCheck = searchedColumns.Where(x => DataFlowHelper.IsStarry(x)).SelectMany(x => x.Source.Columns).ToList();
        var deeperFoundColumns = FindSourceColumn(sourceColumn, columnsToCheck, recursionLevel + 1);
        if (deeperFoundColumns.Any())
        {
            return deeperFoundColumns;
        }

        // Star columns with table references but no expanded sources may still contain the column,
        // so they are returned as a last resort.
        var starColumns = searchedColumns.Where(x => x.IsStar && x.Source.Columns.IsNullOrEmpty() && !x.Source.TableRefs.IsNullOrEmpty()).ToList();
        if (starColumns.IsNullOrEmpty())
        {
            return new List<Column>();
        }

        return starColumns;
    }

    /// <summary>
    /// Lazy: no inflow row is fetched or created until the caller enumerates the result, which
    /// CreateColumnFlow does at once with ToList.
    /// </summary>
    private IEnumerable<DataFlowRow> GetOrCreateInFlowsForAllDbs(DataProcessRow dataProcess, ParserTableWrapper sourceTable, List<DocumentationObject> foundDatabases)
    {
        if (foundDatabases == null)
        {
            yield return GetOrCreateDataFlowRow(dataProcess, sourceTable, null, FlowDirectionEnum.Direction.Inflow);
        }
        else
        {
            foreach (var database in foundDatabases)
            {
                yield return GetOrCreateDataFlowRow(dataProcess, sourceTable, database, FlowDirectionEnum.Direction.Inflow);
            }
        }
    }
}
