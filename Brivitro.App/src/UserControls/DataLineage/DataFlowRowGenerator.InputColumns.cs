/*
 * Resolves which database columns, functions, parameters or constants feed a parsed SQL input
 * column, producing an InputResult of PartialLineage entries plus records of objects that could
 * not be found. Star columns go through GetInputDbColumnsFromStar, which expands the star through
 * its source columns or, failing that, through its referenced tables. Each table is looked up in
 * the chosen database, the same database, declarations, previous statements or other databases.
 * Non-star columns go through GetInputDbColumnNonStar, which handles functions, constants and
 * table-typed columns, looks up each referenced table, then recurses into the source columns. Both
 * re-enter GetInputDbColumns with recursionLevel + 1 and stop at
 * DataFlowGenerator.MAX_RECURSION_LEVEL. ChooseDatabaseToSearch supplies the database that every
 * lookup treats as the primary one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Tables;
using Brivitro.Model.Data.Tables.Columns;
using Parsers.Domain;

namespace Brivitro.App.UserControls.DataLineage
{
    public partial class DataFlowRowGenerator
    {
        /// <summary>
        /// Expands a star input column into the lineage of every column it stands for, either
        /// through the parser's source columns or through the tables it references, merging the
        /// found columns and missing objects from each branch.
        /// </summary>
        private InputResult GetInputDbColumnsFromStar(InputDbColumnsContext inputContext, int recursionLevel)
        {

            // The depth guard comes first, so a self-referencing star chain returns a
            // RecursionLevelExceeded result instead of recursing without end.
            if (recursionLevel >= DataFlowGenerator.MAX_RECURSION_LEVEL)
            {
                return new InputResult(RecursionLevelExceeded.Instance);
            }

            if (inputContext?.InputColumn?.Source == null)
            {
                return new InputResult(new UnexpectedValue("Input column or input column source is null"));
            }

            // Callers must route non-star columns to GetInputDbColumnNonStar; a non-star column
            // here is reported as an unexpected value, not resolved.
            if (!inputContext.InputColumn.IsStar)
            {
                return new InputResult(new UnexpectedValue("Missing expected star column"));
            }

            var missingObjects = new List<IMissingLineageObject>();
            var foundDbColumns = new List<PartialLineage>();

            // A null TableRefs becomes an empty sequence, so the table loop below simply does
            // nothing.
            var tables = inputContext.InputColumn.Source?.TableRefs ?? Enumerable.Empty<Parsers.Domain.Table>();

            // Source columns take priority over table references; tables are searched only when
            // the star has no parsed source columns.
            if (!inputContext.InputColumn.Source.Columns.IsNullOrEmpty())
            {
                // A lone star source, as in SELECT * FROM (SELECT * FROM t), is followed one level
                // down; the with-copy keeps the current index and concat settings.
                if (inputContext.InputColumn.Source.Columns.Count == 1 &&
                    inputContext.InputColumn.Source.Columns.First().IsStar)
                {
                    var recursiveContext = inputContext with
                    {
                        InputColumn = inputContext.InputColumn.Source.Columns.First()
                    };
                    var result = GetInputDbColumns(recursiveContext, recursionLevel + 1);
                    missingObjects.AddRange(result.MissingObjects);
                    foundDbColumns.AddRange(result.InputColumns);
                }
                else if (inputContext.InputColumn.Source.Columns.Count == 1 &&
                    inputContext.InputColumn.Source.Columns.First().IsResult)
                {
                    // A lone result column is followed with the index filter cleared and
                    // concatenation off, so every column it produces comes back separately.
                    var recursiveContext = inputContext with
                    {
                        InputColumn = inputContext.InputColumn.Source.Columns.First(),
                        GetOnlyColumnWithIndex = null,
                        ConcatColumns = false
                    };
                    var result = GetInputDbColumns(recursiveContext, recursionLevel + 1);
                    missingObjects.AddRange(result.MissingObjects);
                    foundDbColumns.AddRange(result.InputColumns);
                }
                else
                {
                    // for example SELECT dbo.f1().*, dbo.f2().* FROM dbo.table etc. - test05DB-suite251_function-real-TVF-star-tvf_star_loop_special.sql
                    // Brivitro data flow model cannot now handle this, we have to generate possible combinations 
                    // for concat dbo.f1(), dbo.f2(), etc.
                    for (int i = 0; i < inputContext.InputColumn.Source.Columns.Count; i++)
                    {
                        // Each source column gets its position as GetOnlyColumnWithIndex; for
                        // f1().*, f2().* the first call keeps only column 0 and the second only
                        // column 1, with ConcatColumns set to true.
                        var sourceColumn = inputContext.InputColumn.Source.Columns[i];
                        var recursiveContext = inputContext with
                        {
                            InputColumn = sourceColumn,
                            GetOnlyColumnWithIndex = i,
                            ConcatColumns = true
                        };
                        var recursiveResult = GetInputDbColumns(recursiveContext, recursionLevel + 1);
                        missingObjects.AddRange(recursiveResult.MissingObjects);
                        foundDbColumns.AddRange(recursiveResult.InputColumns);
                    }
                }
            }
            else
            {
                foreach (var table in tables)
                {
                    // The database depends only on inputContext, so every table in this loop gets
                    // the same answer.
                    var databaseToSearch = ChooseDatabaseToSearch(inputContext);

                    #region MicrosoftDataToolsBugFix - ssis_bugfix_by_tables_in_data_stream.dtsx
                    var columnWrapper = new ParserTableWrapper(table, sqlLanguage.ShouldTreatSchemaAsDatabase());
                    // A table matches the chosen database when its server and database parts are
                    // empty or equal to that database's Host and Name. For example,
                    // Sales.dbo.Orders matches a database named Sales, while Other.dbo.Orders
                    // falls through to the checks below.
                    if (databaseToSearch != null
                        && (string.IsNullOrEmpty(columnWrapper.Server)
                            || string.Equals(columnWrapper.Server, databaseToSearch.Host,
                                SearchingOptions.DefaultComparison))
                        && (string.IsNullOrEmpty(columnWrapper.Database)
                            || string.Equals(columnWrapper.Database, databaseToSearch.Name,
                                SearchingOptions.DefaultComparison)))
                    {
                        // Only the chosen database is searched here; the overload then filters the
                        // hits or falls back to declarations and previous statements.
                        var columns = GetColumnsForTableInDatabasesForStar(inputContext, columnWrapper, databaseToSearch.Yield());
                        var results = GetInputDbColumnsFromStar(inputContext, recursionLevel + 1, columnWrapper, columns);
                        if (results != null && !results.InputColumns.IsNullOrEmpty())
                            foundDbColumns.AddRange(results.InputColumns);
                        missingObjects.AddRange(results.MissingObjects);
                    }
                    else
                    #endregion
                    if (ShouldSearchInSameDb(columnWrapper))
                    {
                        // Each column found in the same database becomes its own single-object
                        // PartialLineage, the shape the overload expects.
                        var noStarSameDbColumns = FindColumnsInSameDbForTable(
                                inputContext.OriginalRow.Schema, columnWrapper)
                            .Select(x => new PartialLineage(new List<IColumnLevelObject> { x }));
                        var results = GetInputDbColumnsFromStar(inputContext, recursionLevel + 1, columnWrapper,
                            noStarSameDbColumns);
                        if (results != null && !results.InputColumns.IsNullOrEmpty())
                            foundDbColumns.AddRange(results.InputColumns);
                        missingObjects.AddRange(results.MissingObjects);
                    }
                    else
                    {
                        // The remaining case searches the databases or external sources found for
                        // the table, and the columns are taken unfiltered.
                        var databasesToSearch =
                            FindDatabasesOrExternal(columnWrapper);
                        var columns = GetColumnsForTableInDatabasesForStar(inputContext, columnWrapper, databasesToSearch);
                        // An empty result is recorded as a MissingObjects entry naming the table,
                        // and nothing is added to the found columns.
                        if (columns.IsNullOrEmpty())
                        {
                            missingObjects.Add(
                                new MissingObjects($"Couldn't find columns for {table}", true));
                        }
                        else
                        {
                            foundDbColumns.AddRange(columns);
                        }
                    }
                }
            }

            return new InputResult(foundDbColumns, missingObjects);
        }

        /// <summary>
        /// Narrows the columns found for one table to those the context asks for. When none were
        /// found, it falls back to declared variables, columns of earlier statements, and finally
        /// other databases.
        /// </summary>
        private InputResult GetInputDbColumnsFromStar(InputDbColumnsContext inputContext, int recursionLevel,
            ParserTableWrapper sourceTableWrapper, IEnumerable<PartialLineage> foundColumnsInDb)
        {
            var missingObjects = new List<IMissingLineageObject>();
            var foundDbColumns = new List<PartialLineage>();

            // An empty table lookup means the name may be a declared table variable or a subselect
            // alias instead of a database table.
            if (!foundColumnsInDb.Any())
            {
                // try to find in DECLARE
                var columnsInDeclarations =
                    FindColumnObjectsInDeclarations(sourceTableWrapper, inputContext);
                if (!columnsInDeclarations.IsNullOrEmpty())
                {
                    foundDbColumns.AddRange(columnsInDeclarations);
                }
                else
                {
                    // try to find in previous statement (for example in subselects)
                    IList<Parsers.Domain.Column> columnsInPrevious = FindColumnsInPreviousStatements(sourceTableWrapper,
                            inputContext.InputColumn)
                        .ToList();
                    // With a non-star parent, only the earlier-statement column whose name matches
                    // the parent is kept.
                    if (inputContext.ParentColumn != null)
                    {
                        // find specific column with this name if parent column is not star
                        columnsInPrevious = FindSourceColumn(inputContext.ParentColumn, columnsInPrevious);
                    }

                    // The search of other databases excludes the current DatabaseRow by Id, since
                    // that database was already searched.
                    if (!columnsInPrevious.Any())
                    {
                        // search in all databases
                        var databases = DataLineageCache.GetDatabases(DatabaseRow.Name, DatabaseRow.Host, textWriter)
                            .Where(x => x.Id != DatabaseRow.Id);

                        var columnsInOtherDbs =
                            GetColumnsForTableInDatabasesForStar(inputContext, sourceTableWrapper, databases);
                        foundDbColumns.AddRange(columnsInOtherDbs);
                    }

                    // Each earlier-statement column is resolved with the current star as its
                    // parent, so deeper lookups can filter by name.
                    foreach (var nonStarInputColumn in columnsInPrevious)
                    {
                        var recursiveContext = inputContext with
                        {
                            InputColumn = nonStarInputColumn,
                            GetOnlyColumnWithIndex = null,
                            ParentColumn = inputContext.InputColumn
                        };
                        var recursiveResult = GetInputDbColumns(recursiveContext, recursionLevel + 1);
                        missingObjects.AddRange(recursiveResult.MissingObjects);
                        foundDbColumns.AddRange(recursiveResult.InputColumns);
                    }
                }
            }
            else
            {
                // An index keeps a single column by position. For example, index 1 with three
                // found columns keeps the second, while index 3 with three found columns keeps
                // nothing.
                if (inputContext.GetOnlyColumnWithIndex != null)
                {
                    var foundColumnsInDbList = foundColumnsInDb.ToList();
                    if (foundColumnsInDbList.Count > inputContext.GetOnlyColumnWithIndex)
                    {
                        foundDbColumns.Add(foundColumnsInDbList[inputContext.GetOnlyColumnWithIndex.Value]);
                    }
                }
                else if (inputContext.ParentColumn != null)
                {
                    // A function or star parent, such as fun(schema.t0.*), consumes the whole
                    // star, so all found columns are kept.
                    if (inputContext.ParentColumn.IsFunction || inputContext.ParentColumn.IsStar)
                    {
                        // there is function e.g. fun(schema.t0.* ) and fun column was added at the end, so we can add all columns from *
                        foundDbColumns.AddRange(foundColumnsInDb);
                    }
                    else
                    {
                        // Matching uses the name of the first ColumnRowWrapper in each lineage's
                        // inflow objects, compared with the parent name under
                        // SearchingOptions.DefaultComparison.
                        var result = foundColumnsInDb.Where(x =>
                            string.Equals(x.InflowColumnObjects.OfType<ColumnRowWrapper>().First().ColumnRow.Name, inputContext.ParentColumn.Name, SearchingOptions.DefaultComparison)).ToList();
                        if (!result.IsNullOrEmpty())
                        {
                            foundDbColumns.AddRange(result);
                        }
                        else
                        {
                            // for example if we have to complex column name like SELECT TABLE1.*, CONCAT(upper(TABLE1.COLUMN1), lower(TABLE1.COLUMN1)) and there is no COLUMN1 available
                            foundDbColumns.Add(new PartialLineage(new List<IColumnLevelObject>
                            {
                                new NotFoundColumnLevelObject(inputContext.ParentColumn.Name)
                            }));
                        }
                    }
                }
                else
                {
                    // Without an index or a parent, the star contributes every found column.
                    foundDbColumns.AddRange(foundColumnsInDb);
                }
            }

            return new InputResult(foundDbColumns, missingObjects);
        }

        /// <summary>
        /// Resolves a non-star input column: function or constant leaves, table-typed columns,
        /// per-table lookups across databases, and recursion into source columns. Each source
        /// column's results are concatenated, aligned by position, or appended.
        /// </summary>
        private InputResult GetInputDbColumnNonStar(InputDbColumnsContext inputContext, int recursionLevel)
        {
            if (recursionLevel >= DataFlowGenerator.MAX_RECURSION_LEVEL)
            {
                return new InputResult(RecursionLevelExceeded.Instance);
            }

            if (inputContext?.InputColumn?.Source == null)
            {
                return new InputResult(new UnexpectedValue("Input column or input column source is null"));
            }

            // Star columns belong to GetInputDbColumnsFromStar; here they are only reported as
            // unexpected.
            if (inputContext.InputColumn.IsStar)
            {
                return new InputResult(new UnexpectedValue("Unexpected star column"));
            }

            var missingObjects = new List<IMissingLineageObject>();
            var foundDbColumns = new List<PartialLineage>();

            var tables = inputContext.InputColumn.Source?.TableRefs ?? Enumerable.Empty<Parsers.Domain.Table>();
            var columns = inputContext.InputColumn.Source?.Columns ?? Enumerable.Empty<Parsers.Domain.Column>();
            var databaseToSearch = ChooseDatabaseToSearch(inputContext);


            // With no source columns and no tables, the column is a leaf: a function flow, a
            // constant, or a NotFoundColumnLevelObject carrying its name.
            if (!columns.Any() && !tables.Any())
            {
                if (inputContext.InputColumn.IsFunction)
                {
                    var function = GetFunctionFlow(databaseToSearch, inputContext.InputColumn);
                    if (function != null)
                    {
                        foundDbColumns.Add(new PartialLineage(new List<IColumnLevelObject> { function }));
                    }
                }
                else if (inputContext.InputColumn.IsConstant)
                {
                    // A constant without a name is labelled by its definition text instead.
                    var tableName = inputContext.InputColumn.Name;
                    if (string.IsNullOrEmpty(tableName))
                    {
                        tableName = inputContext.InputColumn.Def;
                    }
                    var constant = new ConstantColumnLevelObject(tableName);
                    foundDbColumns.Add(new PartialLineage(new List<IColumnLevelObject> { constant }));
                }
                else
                {
                    foundDbColumns.Add(
                        new PartialLineage(new List<IColumnLevelObject> { new NotFoundColumnLevelObject(inputContext.InputColumn.Name) }));
                }
            }

            // A table-typed column stands for a whole table, and each table found contributes only
            // its first column as the representative.
            if (inputContext.InputColumn.Type == ColumnType.Table
                && tables.Any())
            {
                foreach (var table in tables)
                {
                    // Without a chosen database, no table can be looked up, so the whole loop is
                    // abandoned.
                    if (databaseToSearch == null) break;
                    var tableWrapper = new ParserTableWrapper(table, sqlLanguage.ShouldTreatSchemaAsDatabase());
                    var tableObject = DataLineageCache.GetTableObject(databaseToSearch.DatabaseId,
                        tableWrapper.Name,
                        tableWrapper.Schema, SearchingOptions.DefaultSchema, textWriter);
                    if (tableObject != null)
                    {
                        var column =
                            DataLineageCache.GetTableColumns(tableObject.Id, textWriter).FirstOrDefault();
                        if (column != null)
                        {
                            foundDbColumns.Add(new PartialLineage(new List<IColumnLevelObject>
                            {
                                new ColumnRowWrapper(new ColumnRow(column))
                            }));
                        }
                    }
                }
            }
            else
            {
                // Partial results from tables without real database columns are collected here and
                // merged into one lineage after the loop.
                var concatedColumns = new List<IColumnLevelObject>();
                // this table can be generated from subselect
                var foundInThisDatabase = false;
                // Tables are tried in order, and the first one whose result contains a
                // ColumnRowWrapper wins and ends the loop.
                foreach (var table in tables)
                {
                    if (table == null) continue;
                    var wrapper = new ParserTableWrapper(table, sqlLanguage.ShouldTreatSchemaAsDatabase());
                    InputResult newInputResult;
                    #region MicrosoftDataToolsBugFix - test13DB-suite46_ssis_regression_bugfix_by_tables_in_stream-ssis_bugfix_by_tables_in_data_stream.dtsx
                    // The table matches the chosen database when its server and database parts are
                    // empty or equal to the chosen database's Host and Name, as in the star path.
                    if (databaseToSearch != null && (
                            string.IsNullOrEmpty(wrapper.Server) || string.Equals(wrapper.Server,
                                databaseToSearch.Host, SearchingOptions.DefaultComparison)
                        ) && (
                            string.IsNullOrEmpty(wrapper.Database) || string.Equals(wrapper.Database,
                                databaseToSearch.Name, SearchingOptions.DefaultComparison)))
                    {

                        newInputResult = GetInputDbColumnsInDb(inputContext, recursionLevel + 1, databaseToSearch, wrapper);
                    }
                    else
                    #endregion
                    {
                        // A table outside the chosen database is tried in the same database first,
                        // then in any database in the repository.
                        if (ShouldSearchInSameDb(wrapper))
                        {
                            newInputResult = GetInputDbColumnNonStarInSameDb(inputContext, recursionLevel + 1, wrapper);
                        }
                        else
                        {
                            // try to find it in any database in the repo
                            newInputResult = GetInputDbColumnNonStarInAnotherDb(inputContext, wrapper);
                        }
                    }

                    missingObjects.AddRange(newInputResult.MissingObjects);
                    if (newInputResult != null && !newInputResult.InputColumns.IsNullOrEmpty())
                    {
                        // A real database column ends the search. Other objects, such as functions
                        // or constants, are kept to be concatenated in case no table yields a real
                        // column.
                        if (newInputResult.InputColumns.SelectMany(x => x.InflowColumnObjects).Any(x => x is ColumnRowWrapper))
                        {
                            foundDbColumns.AddRange(newInputResult.InputColumns);
                            foundInThisDatabase = true;
                            break;
                        }
                        else
                        {
                            concatedColumns.AddRange(newInputResult.InputColumns.SelectMany(x => x.InflowColumnObjects));
                        }
                    }
                }

                // All the non-column objects from every table become one combined PartialLineage,
                // added only when no table produced a real column.
                if (!foundInThisDatabase && !concatedColumns.IsNullOrEmpty())
                {
                    foundDbColumns.Add(new PartialLineage(concatedColumns));
                }

                var columnsToIncludeInConcat = new List<IColumnLevelObject>();
                // Each source column is resolved recursively, and its results are combined
                // according to ConcatColumns and IsResult.
                foreach (var column in columns)
                {
                    if (column.IsFunction)
                    {
                        // Only a function with its own source columns gets a function object here.
                        // When Source is null, the ?? false makes the condition fail.
                        if (!column.Source?.Columns.IsNullOrEmpty() ?? false)
                        {
                            // concat function
                            var function = GetFunctionFlow(databaseToSearch, column);
                            if (function != null)
                            {
                                if (inputContext.ConcatColumns)
                                {
                                    columnsToIncludeInConcat.Add(function);
                                }
                                else
                                {
                                    foundDbColumns.Add(new PartialLineage(new List<IColumnLevelObject> { function }));
                                }
                            }
                        }
                    }

                    // A function over a single star, such as fun(t.*), clears the index filter so
                    // that every column behind the star feeds the function.
                    var addParentColumn = column.IsFunction && column.Source?.Columns?.Count == 1 && column.Source.Columns[0].IsStar;
                    // A result column passes its own parent through instead of becoming the
                    // parent. Once a result column or a concat context is seen, concatenation
                    // stays on for all deeper levels.
                    var recursiveContext =
                        (inputContext with
                        {
                            InputColumn = column,
                            ParentColumn = inputContext.InputColumn.IsResult ? inputContext.ParentColumn : inputContext.InputColumn,
                            ConcatColumns = inputContext.InputColumn.IsResult || inputContext.ConcatColumns,
                            GetOnlyColumnWithIndex = addParentColumn ? null : inputContext.GetOnlyColumnWithIndex
                        });
                    var recursiveResult = GetInputDbColumns(recursiveContext, recursionLevel + 1);
                    missingObjects.AddRange(recursiveResult.MissingObjects);

                    if (inputContext.ConcatColumns)
                    {
                        // In concat mode, all inflow objects from every source column are
                        // flattened into one list, which becomes a single lineage after the loop.
                        columnsToIncludeInConcat.AddRange(recursiveResult.InputColumns.SelectMany(x => x.InflowColumnObjects));
                    }
                    else if (inputContext.InputColumn.IsResult)
                    {
                        // For a result column, lineages are merged by position. For example, if
                        // one source yields two lineages and the next yields three, foundDbColumns
                        // grows to three and entry i gathers the inflows of the i-th lineage from
                        // each source.
                        for (int i = 0; i < recursiveResult.InputColumns.Count; i++)
                        {
                            while (foundDbColumns.Count <= i)
                            {
                                foundDbColumns.Add(new PartialLineage(new List<IColumnLevelObject>()));
                            }
                            foundDbColumns[i].AddRange(recursiveResult.InputColumns[i].InflowColumnObjects);
                            // The first non-null Outflow seen for a position is kept, and later
                            // ones are ignored.
                            if (foundDbColumns[i].Outflow == null && recursiveResult.InputColumns[i].Outflow != null)
                            {
                                foundDbColumns[i].Outflow = recursiveResult.InputColumns[i].Outflow;
                            }
                        }
                    }
                    else
                    {
                        foundDbColumns.AddRange(recursiveResult.InputColumns);
                    }
                }

                // The concatenated objects are added as one extra lineage after any per-column
                // ones.
                if (!columnsToIncludeInConcat.IsNullOrEmpty())
                {
                    foundDbColumns.Add(new PartialLineage(columnsToIncludeInConcat));
                }
            }

            // A constant that yielded nothing from its sources still gets a
            // ConstantColumnLevelObject, labelled by Name or else Def.
            if (foundDbColumns.IsNullOrEmpty() && inputContext.InputColumn.IsConstant)
            {
                var tableName = inputContext.InputColumn.Name;
                if (string.IsNullOrEmpty(tableName))
                {
                    tableName = inputContext.InputColumn.Def;
                }
                var constant = new ConstantColumnLevelObject(tableName);
                foundDbColumns.Add(new PartialLineage(new List<IColumnLevelObject> { constant }));
            }

            return new InputResult(foundDbColumns, missingObjects);
        }

        /// <summary>
        /// Turns a function call column into a lineage object: an output parameter or function row
        /// when the function is found in the database, otherwise a generated FunctionLineageObject
        /// named after the call.
        /// </summary>
        private IColumnLevelObject GetFunctionFlow(DocumentationObject databaseToSearch, Parsers.Domain.Column sourceColumn)
        {
            var foundFunction = FindFunction(sourceColumn, databaseToSearch);
            if (foundFunction != null)
            {
                // A found function with an output parameter is represented by that parameter;
                // otherwise the function row itself is used.
                var parameterRow = FindOutputParameter(foundFunction);
                if (parameterRow != null)
                {
                    return new ParameterRowWrapper(parameterRow);
                }
                else
                {
                    return new FunctionRowWrapper(foundFunction);
                }
            }
            else
            {
                // generate function - for example dbo.fn() or MAX()
                var functionName = string.IsNullOrEmpty(sourceColumn.Name) ||
                                   UnnamedParserColumn().IsMatch(sourceColumn.Name)
                    ? sourceColumn.Def
                    : sourceColumn.Name + "()";
                // replace any aliased names
                var aliasMatch = AliasedColumn().Match(functionName);
                // When the AliasedColumn pattern matches, only the before_alias group is kept, so
                // an alias never becomes part of the function's label.
                if (aliasMatch.Success)
                {
                    functionName = aliasMatch.Groups["before_alias"].Value;
                }
                // A function not found in the database is labelled by its definition when unnamed,
                // or by its name plus "()", as for dbo.fn() or MAX().
                return new FunctionLineageObject(functionName);
            }
        }

        /// <summary>
        /// Picks the database used as the primary target for lookups. The linked source's database
        /// is preferred, then the processor's own database; the result is null when neither is
        /// available.
        /// </summary>
        private DocumentationObject ChooseDatabaseToSearch(InputDbColumnsContext inputContext)
        {
            // search in linked source if linked source ID
            DocumentationObject databaseToSearch = null;
            // A lifted comparison with a null LinkedSourceId is false, so rows without a linked
            // source skip this branch.
            if (inputContext?.ProcessorRow?.LinkedSourceId > 0)
            {
                //linked database, because e.g. HTTP
                var linkedSource =
                    DataLineageCache.GetLinkedSource(inputContext.ProcessorRow.LinkedSourceId, textWriter);
                if (linkedSource?.SourceDatabaseId > 0)
                {
                    databaseToSearch = DataLineageCache.GetDatabase(linkedSource.SourceDatabaseId.Value, textWriter);
                }
            }

            // The processor's database is used as a fallback when there is no linked source, or
            // when the linked source has no source database.
            if (databaseToSearch == null)
            {
                if (inputContext?.ProcessorRow?.DatabaseId != null)
                {
                    var databaseId = inputContext.ProcessorRow.DatabaseId.GetValueOrDefault();
                    databaseToSearch = DataLineageCache.GetDatabase(databaseId, textWriter);
                }
            }

            return databaseToSearch;
        }
    }
}
