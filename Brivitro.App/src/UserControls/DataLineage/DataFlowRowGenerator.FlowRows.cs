/*
 * Builds lineage rows for a data process from parsed SQL. It produces table-level inflow and
 * outflow rows, reusing a matching row when one exists, and column-level flow rows that link a
 * source column to an output column. For update and insert-values statements, each output table is
 * resolved, its target columns are ordered and handed to the column helpers, and the statement's
 * OUTPUT clause is handled afterwards. Column flows are built by first creating the inflow rows
 * and the outflow row, then attaching a column row to each fitting inflow row. Lookups go through
 * the shared DataLineageCache with textWriter, DatabaseRow, ExternalDocumentations and
 * SearchingOptions, and problems are gathered into lists that are returned to the caller.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Tools;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Helpers.Extensions;
using Brivitro.Import;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Common;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using static Brivitro.App.UserControls.DataLineage.LineageLoggerManager;
using Parsers.Domain;
using Parsers.Domain.Statements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.App.UserControls.DataLineage
{
    public partial class DataFlowRowGenerator
    {
        /// <summary>
        /// Adds to dataProcess.Columns one flow row per pair of a usable source column and a
        /// fitting inflow row, all pointing at one resolved output column in row's table. It
        /// returns the problems it hit; the list is empty when flows were added and also when a
        /// required argument is null.
        /// </summary>
        private List<IMissingLineageObject> CreateColumnFlow(ObjectRow row, DataProcessRow dataProcess, Parsers.Domain.Column column, IColumnLevelObject dbColumnOnPosition, ParserTableWrapper sourceTable, int recursionLevel)
        {
            var results = new List<IMissingLineageObject>();

            if (row == null || dataProcess == null || column == null || sourceTable == null)
            {
                return results;
            }

            // Stays null on the same-database path; it is passed on to CreateInFlowForDatabases,
            // so null there means no external databases were chosen.
            List<DocumentationObject> foundExternalDatabases = default;
            IEnumerable<IColumnLevelObject> columnsInSameDb = default;

            // External path: look for the source table in the external documentations (or the
            // databases found for it), and fall back to the current database only when no table
            // there has columns.
            if (!ShouldSearchInSameDb(sourceTable))
            {
                var databaseColumns = new List<IColumnLevelObject>();
                var foundInExternalDatabases = FindDatabasesOrExternal(sourceTable);
                foundExternalDatabases = new List<DocumentationObject>();
                var foundAnyColumn = false;
                if (!foundInExternalDatabases.IsNullOrEmpty())
                {
                    bool foundMatchingColumn = false;
                    foreach (var foundDatabase in foundInExternalDatabases)
                    {
                        // The table is looked up per database by name and schema, using that
                        // database's default schema as the fallback.
                        var foundObject = DataLineageCache.GetTableObject(foundDatabase.DatabaseId, sourceTable.Name, sourceTable.Schema, foundDatabase.DefaultSchema, textWriter);

                        if (foundObject != null)
                        {
                            var foundColumns = DataLineageCache.GetTableColumns(foundObject.Id, textWriter, false);

                            if (!foundColumns.IsNullOrEmpty())
                            {
                                // Only columns whose name matches the parsed column are kept, each
                                // wrapped as a column row so it can be treated as a column-level
                                // object.
                                databaseColumns.AddRange(foundColumns
                                    .Where(x => string.Equals(x.Name, column.Name, SearchingOptions.DefaultComparison))
                                    .Select(x => new ColumnRowWrapper(new ColumnRow(x, null))));
                                foundExternalDatabases.Add(foundDatabase);
                                // Set as soon as the table has any columns, even when none of them
                                // matches by name, so the same-database fallback below is then
                                // skipped.
                                foundMatchingColumn = true;
                            }
                        }
                    }

                    if (!foundMatchingColumn)
                    {
                        // Fallback when no external table had columns: search the current
                        // database's schema instead.
                        var columnsInCurrentDb = FindColumnsInSameDb(row.Schema,
                            column.Name,
                            sourceTable);
                        if (columnsInCurrentDb.Any())
                        {
                            foundAnyColumn = true;
                            // Clearing the list makes CreateInFlowForDatabases build inflows for
                            // the current database rather than for external ones.
                            foundExternalDatabases = default;
                        }
                        databaseColumns.AddRange(columnsInCurrentDb);
                    }
                }
                if (!foundAnyColumn)
                {
                    // Reached when the fallback found nothing or there were no external databases
                    // at all; either no columns or no database to flow from means no flow can be
                    // built.
                    if (databaseColumns.IsNullOrEmpty() || foundExternalDatabases.IsNullOrEmpty())
                    {
                        results.Add(new MissingObjects($"Couldn't find columns for {sourceTable}", true));
                        return results;
                    }
                }
                columnsInSameDb = databaseColumns;
            }
            else
            {
                columnsInSameDb = FindColumnsInSameDb(row.Schema,
                    column.Name,
                    sourceTable);
            }

            // Inflow rows must exist before the loop below, which picks among them for each source
            // column.
            var dataFlowsInRow = CreateInFlowForDatabases(dataProcess, sourceTable, foundExternalDatabases);

            // The outflow row for the target object is shared by every column flow created here.
            var dataFlowRow = GetOrCreateDataFlowRow(dataProcess, row, FlowDirectionEnum.Direction.Outflow);

            // Prefer the output column matched by name in the target's own table; when names do
            // not match, use the column the caller resolved by position.
            var outputColumn = FindColumnsInSameDbForTable(row)
                .Where(x => string.Equals(x.Name, column.Name, SearchingOptions.DefaultComparison))
                .FirstOrDefault() ?? dbColumnOnPosition;

            if (outputColumn == null)
            {
                results.Add(new MissingObjects($"Couldn't find column {column.Name} in {row.ObjectName}", true));
                return results;
            }

            // Ids are filled in before the check below; a column still at id 0 has no saved object
            // to point a flow at.
            FixColumnsIds(sourceTable, outputColumn.Yield());
            if (outputColumn.Id == 0)
            {
                results.Add(new UnexpectedValue($"Missing id for column {outputColumn.FullName}", true));
                return results;
            }

            foreach (var databaseColumn in columnsInSameDb)
            {
                // Source columns without an id are skipped silently rather than reported.
                if (databaseColumn == null || databaseColumn.Id == 0)
                {
                    continue;
                }

                // Narrows the inflows to the source column's own table when possible, so a column
                // is not linked to unrelated inflow tables.
                var flowRowsForLineage = GetFlowRowsForLineage(dataFlowsInRow, databaseColumn);

                foreach (var inflowRow in flowRowsForLineage)
                {
                    if (inflowRow == null)
                    {
                        continue;
                    }

                    // The parser's position of the column in the script gives the line, char and
                    // index ranges stored on the flow row; those stay null when no position is
                    // returned.
                    var columnPosition = SQLParserHelper.GetPosition(column, 0);
                    var dataLineageColumnsFlowRow = new DataLineageColumnsFlowRow(null)
                    {
                        RowState = ManagingRowsEnum.ManagingRows.RecreatedNative,
                        InflowColumnName = databaseColumn.Name,
                        OutflowColumnName = column.Name,
                        InflowRow = inflowRow,
                        OutflowRow = dataFlowRow,
                        InflowColumnId = databaseColumn.Id,
                        OutflowColumnId = outputColumn.Id,
                        Source = UserTypeEnum.UserType.SqlParser,
                        LineageSource = LineageSourceEnum.LineageSource.InsideDatabase,
                        ProcessRow = dataProcess,
                        InflowColumnType = SharedObjectTypeEnum.TypeToString(databaseColumn.ObjectType),
                        OutflowColumnType = SharedObjectTypeEnum.TypeToString(outputColumn.ObjectType),
                        LineFrom = (int?)columnPosition?.LineStart,
                        LineTo = (int?)columnPosition?.LineEnd,
                        CharFrom = (int?)columnPosition?.IndexStartInLine,
                        CharTo = (int?)columnPosition?.IndexEndInLine,
                        IndexFrom = (int?)columnPosition?.IndexStart,
                        IndexTo = (int?)columnPosition?.IndexEnd,
                        Transformation = SQLParserHelper.GetTransformation(column, recursionLevel),
                        InflowColumnImage = IconsSupport.GetObjectIcon(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column), SharedObjectTypeEnum.TypeToString(databaseColumn.ObjectType), null),
                        OutflowColumnImage = IconsSupport.GetObjectIcon(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column), SharedObjectTypeEnum.TypeToString(outputColumn.ObjectType), null),
                    };
                    // Directness depends on the transformation text set in the initializer, so it
                    // is computed after the object is built.
                    dataLineageColumnsFlowRow.IsDirect = CheckIfDirect(recursionLevel, dataLineageColumnsFlowRow);
                    dataProcess.Columns.Add(dataLineageColumnsFlowRow);
                }
            }
            return results;
        }

        /// <summary>
        /// Configured external documentations take priority; the table-based database search runs
        /// only when there are none.
        /// </summary>
        private List<DocumentationObject> FindDatabasesOrExternal(ParserTableWrapper sourceTable)
        {
            if (!ExternalDocumentations.IsNullOrEmpty())
            {
                return ExternalDocumentations;
            }
            return FindDatabases(sourceTable);
        }

        /// <summary>
        /// Returns the inflow rows that belong to the column's table, or all given rows when none
        /// do. Example: inflows for tables 5 and 7 and a column with TableId 7 give only the row
        /// for 7; TableId 9 gives both rows.
        /// </summary>
        private static IEnumerable<DataFlowRow> GetFlowRowsForLineage(IEnumerable<DataFlowRow> dataFlowRowsIn, IColumnLevelObject sourceColumn)
        {
            var flowRowsInRefToTable = dataFlowRowsIn
                .Where(x => x.ObjectId == sourceColumn.TableId);
            if (!flowRowsInRefToTable.Any())
            {
                return dataFlowRowsIn;
            }
            return flowRowsInRefToTable;
        }

        /// <summary>
        /// Gets FlowRow from data process or creates one and adds it to Process
        /// </summary>
        private DataFlowRow GetOrCreateDataFlowRow(DataProcessRow dataProcess, ObjectRow objectRow, FlowDirectionEnum.Direction flowDirection = FlowDirectionEnum.Direction.Inflow)
        {
            // Returns null, without adding anything, when either argument is missing.
            if (dataProcess == null || objectRow == null)
            {
                return null;
            }
            // Reuses a row in the same direction that has the same name, the same schema (unless
            // schema comparison is off) and the same database id, so repeated calls do not make
            // duplicates.
            var flowRow = FindFlowRow(dataProcess, objectRow.Name, objectRow.Schema, objectRow.DatabaseId, flowDirection);

            if (flowRow != null)
            {
                return flowRow;
            }

            // Schemas entered by users are kept as they are, while the others get the default
            // schema when empty; the database title is preferred to its name.
            flowRow = new DataFlowRow()
            {
                RowState = ManagingRowsEnum.ManagingRows.RecreatedNative,
                Direction = FlowDirectionEnum.TypeToString(flowDirection),
                ObjectType = objectRow.ObjectTypeValueOrUnresolved.Value,
                Name = objectRow.Name,
                Schema = objectRow.Source == UserTypeEnum.UserType.User ? objectRow.Schema : DataFlowHelper.GetNotEmpty(objectRow.Schema, SearchingOptions.DefaultSchema),
                Source = UserTypeEnum.UserType.SqlParser,
                LineageSource = LineageSourceEnum.LineageSource.InsideDatabase,
                Process = dataProcess,
                ObjectName = objectRow.Name,
                ObjectId = objectRow.ObjectId,
                DatabaseId = objectRow.DatabaseId,
                DatabaseName = objectRow.DocumentationTitle ?? objectRow.DatabaseName,
                ProcessName = dataProcess.Name,
                ShowSchema = true
            };

            // The new row is added to the list for its direction, so a later FindFlowRow in that
            // direction will return it.
            if (flowDirection == FlowDirectionEnum.Direction.Inflow)
            {
                dataProcess.InflowRows.Add(flowRow);
            }
            else
            {
                dataProcess.OutflowRows.Add(flowRow);
            }

            return flowRow;
        }

        /// <summary>
        /// Gets FlowRow from data process or creates one and adds it to Process
        /// </summary>
        private DataFlowRow GetOrCreateDataFlowRow(DataProcessRow dataProcess, ParserTableWrapper table, DocumentationObject foundDatabase = null, FlowDirectionEnum.Direction flowDirection = FlowDirectionEnum.Direction.Inflow)
        {
            if (dataProcess == null || table == null)
            {
                return null;
            }

            // The parser's database name is passed along only as a display-name candidate;
            // matching uses foundDatabase.
            return GetOrCreateDataFlowRow(dataProcess, table.Name, table.Schema, table.Database, foundDatabase, flowDirection);
        }

        /// <summary>
        /// Gets FlowRow from data process or creates one and adds it to Process
        /// </summary>
        private DataFlowRow GetOrCreateDataFlowRow(DataProcessRow dataProcess, string tableName, string tableSchema, string tableDatabase, DocumentationObject foundDatabase, FlowDirectionEnum.Direction flowDirection)
        {
            if (dataProcess == null)
            {
                return null;
            }

            // With no foundDatabase, any database id matches, so a row from another database with
            // the same name and schema can be returned.
            var flowRow = FindFlowRow(dataProcess, tableName, tableSchema, foundDatabase, flowDirection);
            if (flowRow != null)
            {
                return flowRow;
            }

            // The table is looked up in foundDatabase, else in the current DatabaseRow, else under
            // id 0.
            var foundObject = DataLineageCache.GetTableObject(foundDatabase?.DatabaseId ?? DatabaseRow?.Id ?? 0,
                                       tableName,
                                       tableSchema,
                                       SearchingOptions.DefaultSchema,
                                       textWriter);
            // No flow row is created for a table the cache does not know, and null is returned.
            if (foundObject == null)
            {
                return null;
            }

            // The name candidates go to GetNotEmpty in order: found database title, its name, the
            // parser's database, then the current database title.
            flowRow = new DataFlowRow()
            {
                RowState = ManagingRowsEnum.ManagingRows.RecreatedNative,
                Direction = FlowDirectionEnum.TypeToString(flowDirection),
                Name = tableName,
                Schema = DataFlowHelper.GetNotEmpty(tableSchema, SearchingOptions.DefaultSchema),
                DatabaseName = DataFlowHelper.GetNotEmpty(foundDatabase?.Title, foundDatabase?.Name, tableDatabase, DatabaseRow?.Title),
                DatabaseId = foundDatabase != null ? foundDatabase.DatabaseId : DatabaseRow?.Id,
                Source = UserTypeEnum.UserType.SqlParser,
                LineageSource = LineageSourceEnum.LineageSource.InsideDatabase,
                Process = dataProcess,
                ObjectName = tableName,
                ProcessName = dataProcess.Name,
                ShowSchema = true,
                ObjectId = foundObject?.Id ?? 0,
                ObjectType = foundObject?.ObjectTypeEnum ?? SharedObjectTypeEnum.ObjectType.Table,
            };

            if (flowDirection == FlowDirectionEnum.Direction.Inflow)
            {
                dataProcess.InflowRows.Add(flowRow);
            }
            else
            {
                dataProcess.OutflowRows.Add(flowRow);
            }

            return flowRow;
        }

        /// <summary>
        /// Gets FlowRow from data process
        /// </summary>
        private DataFlowRow FindFlowRow(DataProcessRow dataProcess, string name, string schema, DocumentationObject foundDatabase, FlowDirectionEnum.Direction flowDirection)
        {
            // A null foundDatabase turns the database test into comparing a row's id with itself,
            // so the row's database is not restricted.
            return dataProcess.GetRows(flowDirection)
                .Where(x => string.Equals(x.Name, name, SearchingOptions.DefaultComparison)
                    && (SearchingOptions.NotCompareSchema || DataFlowHelper.CompareSchemas(x.Schema, schema, SearchingOptions.DefaultSchema, SearchingOptions.DefaultComparison))
                    && x.DatabaseId == (foundDatabase?.DatabaseId ?? x.DatabaseId))
                .FirstOrDefault();
        }

        /// <summary>
        /// Gets FlowRow from data process
        /// </summary>
        private DataFlowRow FindFlowRow(DataProcessRow dataProcess, string name, string schema, int? databaseId, FlowDirectionEnum.Direction flowDirection)
        {
            // Same match as the other overload, but on a raw database id; a null id accepts rows
            // from any database.
            return dataProcess.GetRows(flowDirection)
                .Where(x => string.Equals(x.Name, name, SearchingOptions.DefaultComparison)
                    && (SearchingOptions.NotCompareSchema || DataFlowHelper.CompareSchemas(x.Schema, schema, SearchingOptions.DefaultSchema, SearchingOptions.DefaultComparison))
                    && x.DatabaseId == (databaseId ?? x.DatabaseId))
                .FirstOrDefault();
        }

        /// <summary>
        /// Builds lineage for an UPDATE: it targets only the first updated table, creates the
        /// outflow rows and column flows for each output table that table resolves to, then adds
        /// flows from the OUTPUT clause.
        /// </summary>
        private List<IMissingLineageObject> FillProcess(Update statement, int recursionLevel, DataProcessRow dataProcess)
        {
            var results = new List<IMissingLineageObject>();

            // Whether the parser's schema part is treated as a database name depends on the
            // current SQL language.
            var table = new ParserTableWrapper(statement.UpdatedTables.FirstOrDefault(), DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));

            foreach (var foundTable in GetOutputTables(table))
            {
                var foundTableRow = new ObjectRow(foundTable, null, true, false);
                // Ensures the outflow row exists before the column helper adds flows that point at
                // it.
                GetOrCreateDataFlowRow(dataProcess, foundTableRow, FlowDirectionEnum.Direction.Outflow);
                var orderedColumnsForTable = FindColumnsForTable(foundTableRow).ToList();

                List<IColumnLevelObject> orderedColumns;

                if (!statement.UpdatedColumns.IsNullOrEmpty())
                {
                    // Keeps the SET order, one entry per assignment; a target name with no column
                    // in the table yields a null entry, so positions stay aligned with the
                    // statement.
                    orderedColumns = statement.UpdatedColumns
                        .Select(x => orderedColumnsForTable.Find(y => string.Equals(x.Target.Name, y.Name, SearchingOptions.DefaultComparison)))
                        .ToList();
                }
                else
                {
                    // Without an explicit column list, all of the table's columns are used in the
                    // order FindColumnsForTable gives them.
                    orderedColumns = orderedColumnsForTable;
                }

                // Column flows are one level deeper than the statement itself, which affects
                // whether CheckIfDirect marks them direct.
                results.AddRange(AddFromColumnsByOrderForUpdate(foundTableRow, dataProcess, statement, orderedColumns, recursionLevel + 1));

                // Being a get-or-create call, this returns the matching outflow row when one
                // exists and adds one otherwise.
                GetOrCreateDataFlowRow(dataProcess, foundTableRow, FlowDirectionEnum.Direction.Outflow);
            }

            // The OUTPUT clause is handled once per statement, after all output tables.
            results.AddRange(AddFromOutputClause(recursionLevel + 1, dataProcess, statement?.Output));
            return results;
        }

        /// <summary>
        /// Builds lineage for INSERT ... VALUES the same way as for UPDATE, matching target columns
        /// by the statement's column list.
        /// </summary>
        private List<IMissingLineageObject> FillProcess(InsertIntoValues statement, int recursionLevel, DataProcessRow dataProcess)
        {
            var results = new List<IMissingLineageObject>();

            var table = new ParserTableWrapper(statement.InsertingTable, DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));
            foreach (var foundTable in GetOutputTables(table))
            {
                var foundTableRow = new ObjectRow(foundTable, null, true, false);
                GetOrCreateDataFlowRow(dataProcess, foundTableRow, FlowDirectionEnum.Direction.Outflow);
                var orderedColumnsForTable = FindColumnsForTable(foundTableRow).ToList();

                List<IColumnLevelObject> orderedColumns;
                if (!statement.Columns.IsNullOrEmpty())
                {
                    // Each listed column maps to the table column of the same name, or to null
                    // when none exists, keeping the positions of the VALUES entries.
                    orderedColumns = statement.Columns
                        .Select(x => orderedColumnsForTable.Find(y => string.Equals(x.Name, y.Name, SearchingOptions.DefaultComparison)))
                        .ToList();
                }
                else
                {
                    orderedColumns = orderedColumnsForTable;
                }

                // The insert-specific helper receives the ordered target columns and one more
                // recursion level.
                results.AddRange(AddFromColumnsByOrderForInsert(foundTableRow, dataProcess, statement, orderedColumns, recursionLevel + 1));

                GetOrCreateDataFlowRow(dataProcess, foundTableRow, FlowDirectionEnum.Direction.Outflow);
            }

            results.AddRange(AddFromOutputClause(recursionLevel + 1, dataProcess, statement?.Output));
            return results;
        }

        /// <summary>
        /// Looks up a function in the given database from a possibly qualified column name.
        /// </summary>
        public BaseDataObject FindFunction(Parsers.Domain.Column inputColumn, DocumentationObject databaseToSearch)
        {
            // The last dotted part is the function name and the one before it is the schema.
            // Example: "dbo.fn_total" gives fn_total and dbo; "a.b.c" gives c and b, and "a" is
            // ignored; "fn_total" leaves the schema null.
            var splitParts = inputColumn.Name.Split(".");
            var functionName = splitParts[splitParts.Length - 1];
            var functionSchema = splitParts.Length > 1 ? splitParts[splitParts.Length - 2] : null;

            // A null schema leaves the choice to the default schema passed here.
            return DataLineageCache.GetFunctionObject(databaseToSearch.DatabaseId,
                                                   functionName,
                                                   functionSchema,
                                                   SearchingOptions.DefaultSchema,
                                                   textWriter);
        }

        /// <summary>
        /// Returns the first parameter of the function whose mode is OUTPUT; a parameter with no
        /// mode is compared as the mode's default value.
        /// </summary>
        public ParameterRow FindOutputParameter(BaseDataObject function)
        {
            return DataLineageCache.GetParameters(function.Id, textWriter).FirstOrDefault(x => x.Mode.GetValueOrDefault() == ParameterRow.ModeEnum.OUTPUT);
        }

        /// <summary>
        /// A flow counts as direct only at recursion level 0 or 1 and with no transformation text.
        /// Example: level 2 with no transformation gives false, and level 1 with a transformation
        /// also gives false.
        /// </summary>
        private static bool CheckIfDirect(int recursionLevel, DataLineageColumnsFlowRow columnFlow)
        {
            return recursionLevel <= 1 && string.IsNullOrEmpty(columnFlow.Transformation);
        }

        /// <summary>
        /// Matches the whole of a name like "column_3", but not "column_x" or "my_column_3".
        /// </summary>
        [GeneratedRegex(@"^column_\d+$")]
        private static partial Regex UnnamedParserColumn();

        /// <summary>
        /// Splits "expr AS alias" case-insensitively. Example: "price * qty AS total" gives
        /// before_alias "price * qty" and "total"; because the first group is greedy, "a as b as c"
        /// gives before_alias "a as b".
        /// </summary>
        [GeneratedRegex(@"^(?<before_alias>.+)\s+as\s+(.+)$", RegexOptions.IgnoreCase)]
        private static partial Regex AliasedColumn();
    }
}
