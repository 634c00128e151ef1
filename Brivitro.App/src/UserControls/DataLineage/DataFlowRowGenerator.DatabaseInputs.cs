/*
 * Resolves which database columns feed a column parsed from a SQL statement, trying documented
 * databases first and falling back to earlier declarations, earlier statements and same-named
 * databases. Table and column lookups go through DataLineageCache: tables are matched by name and
 * schema, optionally narrowed to the processor row's schema, and their columns are picked by name,
 * or all of them by ordinal position for star columns. When nothing is found, a
 * NotFoundColumnLevelObject placeholder is returned together with a MissingObjects entry. Columns
 * found in previous statements are resolved again through GetInputDbColumns with a raised
 * recursion level. AddFromColumn is the entry point that routes a result column to star handling
 * or to per-column and per-table flow creation, and it stops at MAX_RECURSION_LEVEL.
 */
using System;
using Brivitro.Model.Data.Documentations;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Import.Interfaces;
using BaseDataObject = Brivitro.Model.Data.Common.Objects.BaseDataObject;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.App.Classes.Synchronize;
using Parsers.Domain;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Helpers.Extensions;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Data.Tables;
using TableObject = Brivitro.Model.Data.Tables.Tables.TableObject;

namespace Brivitro.App.UserControls.DataLineage
{
    public partial class DataFlowRowGenerator
    {
        /// <summary>
        /// Tries three sources in order and returns at the first non-empty hit: the original row's
        /// database, then the processor row's database, then the alternative lookups with the
        /// recursion level raised by one.
        /// </summary>
        private InputResult GetInputDbColumnsInDb(InputDbColumnsContext inputContext, int recursionLevel, DocumentationObject originalRowDatabase, ParserTableWrapper sourceTable)
        {
            // Yield wraps the single database as a one-element sequence, so the shared
            // multi-database search can be reused.
            var columns = GetColumnsForTableInDatabases(inputContext, sourceTable, originalRowDatabase.Yield(), false);
            if (!columns.IsNullOrEmpty())
            {
                // Each ColumnRow is wrapped as an IColumnLevelObject, and all of them go into a
                // single PartialLineage.
                return new InputResult(new PartialLineage(columns.Select(x => (IColumnLevelObject)new ColumnRowWrapper(x)).ToList()));
            }
            if (inputContext?.ProcessorRow?.DatabaseId != null)
            {
                // The null check on DatabaseId above is what keeps this nullable-to-int cast from
                // throwing.
                var database = DataLineageCache.GetDatabase((int)inputContext?.ProcessorRow?.DatabaseId, textWriter);
                columns = GetColumnsForTableInDatabases(inputContext, sourceTable, database.Yield(), false);
                if (!columns.IsNullOrEmpty())
                {
                    return new InputResult(new PartialLineage(columns.Select(x => (IColumnLevelObject)new ColumnRowWrapper(x)).ToList()));
                }
            }

            return GetAlternativeInputColumns(inputContext, recursionLevel + 1, sourceTable);
        }
        /// <summary>
        /// Searches ExternalDocumentations first, then the databases returned by FindDatabases. If
        /// both searches come back empty, it falls back to a same-database lookup (only when the
        /// table is in the same database) or to a not-found placeholder. On every path at least one
        /// entry ends up in the returned PartialLineage.
        /// </summary>
        private InputResult GetInputDbColumnNonStarInAnotherDb(InputDbColumnsContext inputContext, ParserTableWrapper sourceTable)
        {
            var dbColumns = GetColumnsForTableInDatabases(inputContext, sourceTable, ExternalDocumentations, false).Select(x => (IColumnLevelObject)new ColumnRowWrapper(x)).ToList();
            if (dbColumns.IsNullOrEmpty())
            {
                var dbsToSearch = FindDatabases(sourceTable);
                dbColumns=GetColumnsForTableInDatabases(inputContext, sourceTable, dbsToSearch, false).Select(x => (IColumnLevelObject)new ColumnRowWrapper(x)).ToList();
            }
            List<IMissingLineageObject> missingObjects = new List<IMissingLineageObject>();
            List<IColumnLevelObject> inputDatabaseColumns = new List<IColumnLevelObject>();   

            if (dbColumns.IsNullOrEmpty())
            {
                // The same-database lookup resolves the table against the original row's schema
                // rather than against a documented database.
                if (IsSameDatabase(sourceTable))
                {
                    var dbColumnsInSameDb=FindColumnsInSameDb(inputContext.OriginalRow.Schema, inputContext.InputColumn.Name, sourceTable);
                    if (!dbColumnsInSameDb.Any())
                    {
                        // The placeholder keeps the full server, database, schema, table and
                        // column identity, so the flow can still display the unresolved source.
                        // The MissingObjects entry created next is flagged true.
                        var columnNotFound = new NotFoundColumnLevelObject(new TextValueObject(Brivitro.Shared.Enums.FlowTextValueTypeEnum.FlowTextValueType.Column)
                        {
                            Server = sourceTable.Server,
                            Database = sourceTable.Database,
                            Schema = sourceTable.Schema,
                            ObjectName = sourceTable.Name,
                            ColumnName = inputContext.InputColumn.Name
                        });
                        inputDatabaseColumns.Add(columnNotFound);
                        missingObjects.Add(new MissingObjects("Couldn't find columns for " + sourceTable.FullName, true));
                    }
                    else
                    {
                        dbColumns.AddRange(dbColumnsInSameDb);
                        // Found same-database columns become the input lineage directly, exactly
                        // like documented columns do in the else branch.
                        inputDatabaseColumns.AddRange(dbColumnsInSameDb);
                    }
                }
                else
                {
                    var columnNotFound = new NotFoundColumnLevelObject(new TextValueObject(Brivitro.Shared.Enums.FlowTextValueTypeEnum.FlowTextValueType.Column)
                    {
                        Server = sourceTable.Server,
                        Database = sourceTable.Database,
                        Schema = sourceTable.Schema,
                        ObjectName = sourceTable.Name,
                        ColumnName = inputContext.InputColumn.Name
                    });
                    inputDatabaseColumns.Add(columnNotFound);
                    missingObjects.Add(new MissingObjects("Couldn't find columns for " + sourceTable.FullName, true));
                }
            }
            else
            {
                inputDatabaseColumns.AddRange(dbColumns);
            }

            return new InputResult(new PartialLineage(inputDatabaseColumns), missingObjects);
        }

        /// <summary>
        /// Looks the column up in the current database using the original row's schema. Only when
        /// that yields nothing does it defer to the alternative lookups, one recursion level
        /// deeper.
        /// </summary>
        private InputResult GetInputDbColumnNonStarInSameDb(InputDbColumnsContext inputContext, int recursionLevel, ParserTableWrapper sourceTable)
        {
            var columns = FindColumnsInSameDb(inputContext.OriginalRow.Schema, inputContext.InputColumn.Name, sourceTable).ToList();
            if (!columns.IsNullOrEmpty())
            {
                return new InputResult(new PartialLineage(columns));
            }

            return GetAlternativeInputColumns(inputContext, recursionLevel + 1, sourceTable);
        }

        /// <summary>
        /// Tries declarations first. Previous statements, other databases and the not-found
        /// placeholder are consulted only when no declaration matched. The result can hold several
        /// PartialLineages, one per declaration hit or per recursive resolution.
        /// </summary>
        private InputResult GetAlternativeInputColumns(InputDbColumnsContext inputContext, int recursionLevel, ParserTableWrapper sourceTable)
        {
            var inputDatabaseColumns = new List<PartialLineage>();
            var missingObjects = new List<IMissingLineageObject>();
            var columnObjectFoundInPreviousDeclarations = FindColumnObjectsInDeclarations(sourceTable, inputContext);
            if (!columnObjectFoundInPreviousDeclarations.IsNullOrEmpty())
            {
                inputDatabaseColumns.AddRange(columnObjectFoundInPreviousDeclarations);
            }
            else
            {
                var foundColumnsInPreviousStatements = FindColumnsInPreviousStatements(sourceTable, inputContext.InputColumn).ToList();
                if (foundColumnsInPreviousStatements.IsNullOrEmpty())
                {
                    // These are databases sharing the current DatabaseRow's name and host, with
                    // the current one excluded by Id because it has already been searched.
                    var dbs = DataLineageCache.GetDatabases(DatabaseRow.Name, DatabaseRow.Host, textWriter)
                        .Where(x => x.Id != DatabaseRow.Id);
                    var dbColumns = GetColumnsForTableInDatabases(inputContext, sourceTable, dbs, false);
                    if (dbColumns.IsNullOrEmpty())
                    {
                        // A placeholder is added only when parameters is non-null and none of them
                        // has the column's name. A matching parameter means the name refers to a
                        // parameter, not a column. If parameters is null, the comparison evaluates
                        // null == false, which is false, so nothing is added.
                        if (parameters?.Where(x => x.Name == inputContext.InputColumn.Name).Any() == false)
                        {
                            var sourceColumnNotFound = new NotFoundColumnLevelObject(sourceTable.FullName + "." + inputContext.InputColumn.Name);
                            inputDatabaseColumns.Add(new PartialLineage(new List<IColumnLevelObject> { sourceColumnNotFound }));
                            missingObjects.Add(new MissingObjects("Couldn't find column " + inputContext.InputColumn.Name + " in " + sourceTable.Name, true));
                        }
                    }
                    else
                    {
                        inputDatabaseColumns.Add(new PartialLineage(dbColumns.Select(x => (IColumnLevelObject)new ColumnRowWrapper(x)).ToList()));
                    }
                }

                // This loop runs only for columns found in previous statements and does nothing
                // when that list is empty. Each hit is resolved as a new input column, and its
                // lineages and missing objects are merged into this result.
                foreach (var foundPreviousUsedColumn in foundColumnsInPreviousStatements)
                {
                    // The with expression copies the context, so the caller's context is
                    // unchanged. The copy records the original column as ParentColumn, turns on
                    // ConcatColumns, and clears the index restriction so every column of the
                    // earlier statement is considered.
                    var callInputContext = inputContext with
                    {
                        InputColumn = foundPreviousUsedColumn,
                        GetOnlyColumnWithIndex = null,
                        ConcatColumns = true,
                        ParentColumn = inputContext.InputColumn, 
                    };
                    var recursiveRes = GetInputDbColumns(callInputContext, recursionLevel + 1);
                    missingObjects.AddRange(recursiveRes.MissingObjects);
                    inputDatabaseColumns.AddRange(recursiveRes.InputColumns);
                }
            }
            return new InputResult(inputDatabaseColumns, missingObjects);
        }

        /// <summary>
        /// For each database, in search order, takes the first table matching name and schema and
        /// collects its columns. With forStar it takes all columns ordered by OrdinalPosition;
        /// otherwise it takes only columns whose name matches the input column. Results from
        /// different databases are concatenated, so a column found in two databases appears twice.
        /// When there is nothing to search, the result is an empty list.
        /// </summary>
        private List<ColumnRow> GetColumnsForTableInDatabases(InputDbColumnsContext inputContext, ParserTableWrapper sourceTable, IEnumerable<DocumentationObject> dbsToSearch, bool forStar)
        {
            var inputDatabaseColumns = new List<ColumnRow>();
            if (dbsToSearch.IsNullOrEmpty())
            {
                return inputDatabaseColumns;
            }
            foreach (var db in dbsToSearch)
            {
                var dbTables = this.DataLineageCache.GetTablesObjects(db.DatabaseId, sourceTable.Name, sourceTable.Schema, SearchingOptions.DefaultSchema, textWriter);
                dbTables = FilterByProcessorSchema(inputContext, sourceTable, dbTables);
                // Only the first matching table per database is used, so when several tables
                // remain after filtering, the one chosen depends on the order the cache returns
                // them in.
                var dbTable = dbTables.FirstOrDefault();
                if (dbTable != null)
                {
                    var dbTableColumns = this.DataLineageCache.GetTableColumns(dbTable.Id, textWriter, false);
                    if (!(dbTableColumns.IsNullOrEmpty()))
                    {
                        if (forStar)
                        {
                            inputDatabaseColumns.AddRange(dbTableColumns.OrderBy(x => x.OrdinalPosition)
                                .Select(x => new ColumnRow(x, null))
                                .ToList());
                        }
                        else
                        {
                            // Name equality follows SearchingOptions.DefaultComparison, so case
                            // sensitivity is set by the search options, not fixed here.
                            inputDatabaseColumns.AddRange(dbTableColumns.Where(x =>
                                    string.Equals(x.Name, inputContext.InputColumn.Name, SearchingOptions.DefaultComparison))
                                .Select(x => new ColumnRow(x, null)));
                        }
                    }
                }
            }
            return inputDatabaseColumns;
        }

        /// <summary>
        /// Narrows the tables only when the source table has no schema, no default schema is
        /// configured, and the processor row has one. The match is case-insensitive. For example,
        /// with dbo.Orders and sales.Orders and processor schema "Sales", only sales.Orders is
        /// kept. If nothing matches, the unfiltered list is returned, so this filter never empties
        /// a non-empty list.
        /// </summary>
        private List<TableObject> FilterByProcessorSchema(InputDbColumnsContext inputContext, ParserTableWrapper sourceTable, List<TableObject> dbTables)
        {
            if (string.IsNullOrEmpty(sourceTable.Schema) && string.IsNullOrEmpty(SearchingOptions.DefaultSchema) && !string.IsNullOrEmpty(inputContext.ProcessorRow?.Schema))
            {
                var tables = dbTables.Where(x => string.Equals(x.Schema, inputContext.ProcessorRow?.Schema, StringComparison.OrdinalIgnoreCase));

                if (tables.Any())
                {
                    dbTables = tables.ToList();
                }
            }

            return dbTables;
        }


        /// <summary>
        /// Builds position-aligned lineages for a star column: lineage i collects the i-th column
        /// by ordinal from every database that has the table. For example, if database A has three
        /// columns and database B has two, lineages 0 and 1 hold two entries each and lineage 2
        /// holds one.
        /// </summary>
        private List<PartialLineage> GetColumnsForTableInDatabasesForStar(InputDbColumnsContext inputContext, ParserTableWrapper sourceTable, IEnumerable<DocumentationObject> dbsToSearch)
        {
            var inputDatabaseColumns = new List<PartialLineage>();
            if (dbsToSearch != null && dbsToSearch.Any())
            {
                foreach (var db in dbsToSearch)
                {
                    var dbTables = this.DataLineageCache.GetTablesObjects(db.DatabaseId, sourceTable.Name, sourceTable.Schema, SearchingOptions.DefaultSchema, textWriter);
                    dbTables = FilterByProcessorSchema(inputContext, sourceTable, dbTables);

                    var dbTable = dbTables.FirstOrDefault();
                    if (dbTable != null)
                    {
                        var dbTableColumns = this.DataLineageCache.GetTableColumns(dbTable.Id, textWriter, false);
                        if (!(dbTableColumns.IsNullOrEmpty()))
                        {
                            var columns = dbTableColumns.OrderBy(x => x.OrdinalPosition)
                                .Select(x => new ColumnRow(x, null))
                                .ToList();
                            for (int i = 0; i < columns.Count; i++)
                            {
                                // The list grows only when this database has more columns than any
                                // database seen so far, so the index i below is always valid.
                                if (inputDatabaseColumns.Count < (i + 1))
                                {
                                    inputDatabaseColumns.Add(new PartialLineage(new List<IColumnLevelObject>()));
                                }
                                PartialLineage partialLineage = inputDatabaseColumns[i];
                                partialLineage.AddRange(new List<IColumnLevelObject> { new ColumnRowWrapper(columns[i]) });
                            }
                        }
                    }
                }
            }
            return inputDatabaseColumns;
        }

        /// <summary>
        /// Returns the missing-lineage items produced while creating flows for one result column.
        /// Every call made from here receives the recursion level plus one, which is what lets the
        /// limit check end nested resolution.
        /// </summary>
        private IEnumerable<IMissingLineageObject> AddFromColumn(ObjectRow row, DataProcessRow dataProcess, Parsers.Domain.Column resultColumn, IColumnLevelObject dbColumnOnPosition, int recursionLevel = 0)
        {
            var returnMissingObjects = new List<IMissingLineageObject>();
            if (recursionLevel >= DataFlowGenerator.MAX_RECURSION_LEVEL)
            {
                // Hitting the limit returns only the shared RecursionLevelExceeded instance and
                // creates no flows.
                return RecursionLevelExceeded.Instance.Yield();
            }
            if (resultColumn == null ||
                resultColumn.Source == null)
            {
                return new UnexpectedValue("Column or column source is null", true).Yield();
            }
            // If the column itself or any of its source columns is a star, the whole column goes
            // through the star path, and the per-column and per-table loops below are skipped.
            if (resultColumn.IsStar ||
                resultColumn.Source.Columns.Any(x => x.IsStar))
            {
                returnMissingObjects.AddRange(CreateFlowsForStarColumn(row, dataProcess, resultColumn, recursionLevel + 1));
                return returnMissingObjects;
            }
            // Creates one flow per source column, each tied to the same database column on this
            // position.
            foreach (var inputColumn in resultColumn.Source.Columns)
            {
                returnMissingObjects.AddRange(CreateColumnFlow(row, dataProcess, resultColumn, inputColumn, dbColumnOnPosition, recursionLevel + 1));
            }
            foreach (var inputTable in resultColumn.Source.TableRefs)
            {
                // The wrapper is built with a flag derived from the current SQL language, which
                // controls how the table reference's qualifiers are mapped.
                var parserTable = new ParserTableWrapper(inputTable, DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));

                returnMissingObjects.AddRange(CreateColumnFlow(row, dataProcess, resultColumn, dbColumnOnPosition, parserTable, recursionLevel + 1));
            }
            return returnMissingObjects;
        }
    }
}
