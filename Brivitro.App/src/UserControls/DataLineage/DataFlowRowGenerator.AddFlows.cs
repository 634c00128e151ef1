/*
 * Builds calculated data-lineage rows for one processing object, covering table-level inflow and
 * outflow rows and column-to-column flows for result columns, UPDATE SET values, INSERT VALUES
 * rows and OUTPUT clauses. The table path resolves each parsed table against one or more databases
 * through DataLineageCache and adds inflow rows plus an outflow row for the target object. The
 * column paths pair parsed columns with the target's ordered columns and call GetInputDbColumns to
 * find the sources of each parsed column. CreateColumnFlow then attaches a
 * DataLineageColumnsFlowRow to the process. A position counter passed by ref is shared across each
 * statement's columns, and problems are collected as IMissingLineageObject values and returned
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.Model.Data.Procedures.Procedures;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using Brivitro.Model.Data.Documentations;
using Parsers.Domain.Statements;
using Brivitro.App.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Models;

namespace Brivitro.App.UserControls.DataLineage;

public partial class DataFlowRowGenerator {
    /// <summary>
    /// Adds flows from each table to the output object
    /// </summary>
    private List<IMissingLineageObject> AddFromTables(ObjectRow row, DataProcessRow dataProcess, IEnumerable<Table> tables) {
        var missingObjects = new List<IMissingLineageObject>(); 
        
        // Each non-null table adds its inflow row(s) and then an outflow row for the target row,
        // so an empty table sequence adds no outflow row at all.
        foreach (var table in tables) {
            if (table is not null) {
                // Whether the parsed schema part is read as a database name depends on
                // sqlLanguage.
                var parserTable = new ParserTableWrapper(table, DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));
                // Add input
                if (ShouldSearchInSameDb(parserTable)) {
                    GetOrCreateDataFlowRow(dataProcess, parserTable);
                } else {
                    var tableDatabases = FindDatabasesOrExternal(parserTable);
                    // The continue also skips the outflow row for this table, so an unresolvable
                    // database yields only a missing-object entry.
                    if (tableDatabases.IsNullOrEmpty()) {
                        missingObjects.Add(new MissingObjects($"Couldn't find database {parserTable.Database}"));
                        continue;
                    }
                    // Tracks whether any candidate database really holds the table; a database
                    // that is found but lacks the table adds no row.
                    var hadAtLeastOneDatabase = false;
                    foreach (var database in tableDatabases) {
                        var tableObject = DataLineageCache.GetTableObject(database.DatabaseId, parserTable.Name,
                            parserTable.Schema, SearchingOptions.DefaultSchema, textWriter);
                        if (tableObject is not null) {
                            hadAtLeastOneDatabase = true;
                            GetOrCreateDataFlowRow(dataProcess, parserTable, database);
                        }
                    }

                    // Fallback: when no candidate database contains the table, the inflow row is
                    // created without a database, the same as the same-database branch.
                    if (!hadAtLeastOneDatabase) {
                        GetOrCreateDataFlowRow(dataProcess, parserTable);
                    }
                }

                // Add output
                GetOrCreateDataFlowRow(dataProcess, row, FlowDirectionEnum.Direction.Outflow);
            }
        }

        return missingObjects;
    }

    /// <summary>
    /// Builds an unattached process row owned by the caller: a null name becomes
    /// DefaultProcessName, the parent schema falls back to SearchingOptions.DefaultSchema, and a
    /// null DatabaseId becomes 0.
    /// </summary>
    private DataProcessRow CreateDataProcess(string processName = null) {
        var dataProcess = new DataProcessRow {
            Name = processName ?? DefaultProcessName,
            ParentName = processorObjectRow.Name,
            ParentSchema = DataFlowHelper.GetNotEmpty(processorObjectRow.Schema, SearchingOptions.DefaultSchema),
            ParentObjectType = processorObjectRow.ObjectTypeValue,
            Source = UserTypeEnum.UserType.Calculated,
            LineageSource = LineageSourceEnum.LineageSource.Calculated,
            Script = processorObjectRow.Definition,
            DatabaseId = processorObjectRow.DatabaseId.GetValueOrDefault()
        };
        return dataProcess;
    }

    /// <summary>
    /// Adds flows from each input column to result column <br/>
    /// Results has to have same size and order as resultColumns
    /// </summary>
    private List<IMissingLineageObject> AddFromColumns(ObjectRow row, DataProcessRow dataProcess, List<Column> resultColumns,
        List<IColumnLevelObject> orderedColumnsForObject) {
        var missingObjects = new List<IMissingLineageObject>(); 

        // Pairs parsed column i with target column i purely by position, so no name matching takes
        // place on this path.
        for (int i = 0; i < resultColumns.Count; i++) {
            var parsedColumn = resultColumns[i];
            orderedColumnsForObject.TryGetValue(i, out var currentColumn);
            missingObjects.AddRange(AddFromColumn(row, dataProcess, parsedColumn, currentColumn));
        }

        return missingObjects;
    }

    /// <summary>
    /// Adds flows from each input column to result column using order of columns<br/>
    /// </summary>
    private List<IMissingLineageObject> AddFromColumnsByOrder(IObjectLevelObject outputRow, DataProcessRow dataProcess, 
        IList<Column> parsedColumns,
        List<IColumnLevelObject> orderedColumnsForObject, int recursionLevel, bool namePriority = false)
    {
        var missingObjects = new List<IMissingLineageObject>();
        // Passed by ref to every per-column call, so a parsed star that expands to three source
        // columns moves the next parsed column three target positions further.
        int currentColumnIndex = 0;
        
        //Fix for <tableName>.* as result column
        if (orderedColumnsForObject.Count > parsedColumns.Count) {
            // The count check uses IsIdentity() on any column kind, but the removal below drops
            // only ColumnRowWrapper entries whose column row is an identity column.
            if (orderedColumnsForObject.Where(x => !x.IsIdentity()).Count() >= parsedColumns.Count)
                orderedColumnsForObject.RemoveAll((x) =>
                    x is ColumnRowWrapper colWrapper && colWrapper.ColumnRow?.IsIdentity == true);
        }
        
        // One context is shared by all parsed columns; it carries only the output object and
        // processor row, and the per-column overload builds its own input context from it.
        var inputContext = new InputDbColumnsContext(
            outputRow,
            null,
            null,
            null,
            IncludeOutputInResult: true,
            processorObjectRow);
        for (int i = 0; i < parsedColumns.Count; i++) {
            var parsedColumn = parsedColumns[i];
            missingObjects.AddRange(AddFromColumnsByOrder(inputContext: inputContext, dataProcess: dataProcess, 
                parsedColumn: parsedColumn, orderedColumnsForObject: orderedColumnsForObject, outputObjectColumnIndex: ref currentColumnIndex, 
                columnIndex: i, recursionLevel: recursionLevel + 1, namePriority: namePriority));
        }

        return missingObjects;
    }

    /// <summary>
    /// Maps one parsed column to target columns starting at the shared position, adding one column
    /// flow per source column, and advances the position by the number of output positions it
    /// fills.
    /// </summary>
    private List<IMissingLineageObject> AddFromColumnsByOrder(InputDbColumnsContext inputContext, 
        DataProcessRow dataProcess, 
        Column parsedColumn,
        List<IColumnLevelObject> orderedColumnsForObject, 
        ref int outputObjectColumnIndex, 
        int columnIndex, 
        int recursionLevel, bool namePriority)
    {
        var missingObjects = new List<IMissingLineageObject>();
        
        var originalParsedColumn = parsedColumn;
        var parentColumn = inputContext.ParentColumn;
        
        // Handling for situations when function has star as parameter
        if (parsedColumn.Source.Columns.Count == 1 && parsedColumn.Source.Columns[0].IsStar) {
            parsedColumn = parsedColumn.Source.Columns[0];
            // The original column is kept as parent only when it is not itself a result column and
            // the caller gave no parent.
            if (!originalParsedColumn.IsResult && parentColumn == null) {
                parentColumn = originalParsedColumn;
            }
        }
        
        // A star lookup gets no column index and leaves out the output object, while a non-star
        // lookup passes its index and includes the output.
        var input = GetInputDbColumns(
            new InputDbColumnsContext(
                inputContext.OriginalRow,
                parsedColumn,
                parentColumn,
                parsedColumn.IsStar ? null : columnIndex,
                !parsedColumn.IsStar,
                inputContext.ProcessorRow),
            recursionLevel + 1
        );
        missingObjects.AddRange(input.MissingObjects);
        var partialLineages = input.InputColumns;

        // Add lineage as one for functions
        if (parsedColumn.IsStar == false) {
            partialLineages = new List<PartialLineage>(1)
                {new(partialLineages.SelectMany(x => x.InflowColumnObjects).ToList())};
        }

        // If result is empty, then the column cannot be assigned to another column
        // Its output position is skipped
        if (partialLineages.IsNullOrEmpty()) {
            outputObjectColumnIndex++;
        }
        
        foreach (var partialLineage in partialLineages) {
            // Find output column
            // Priority is as definition appears or name
            orderedColumnsForObject.TryGetValue(outputObjectColumnIndex, out var nextColumnByOrder);
            var nextColumnByName = orderedColumnsForObject.Where(x => x != null && 
                                                                      x.Name == parsedColumn.Name)
                .FirstOrDefault();
            // Name matching wins only when a same-named column exists, the column is not a star
            // and namePriority is set; e.g. parsed "B" at position 0 of (A, B) goes to B with
            // namePriority and to A without it.
            var currentColumn = (nextColumnByName != null && parsedColumn.IsStar == false && namePriority) ? nextColumnByName : nextColumnByOrder;
            
            // Create column flow
            foreach (var inputColumn in partialLineage.InflowColumnObjects) {
                missingObjects.AddRange(
                    CreateColumnFlow(dataProcess: dataProcess, dbInput: inputColumn, dbOutputColumn: currentColumn, 
                        parserOutputColumn: parsedColumn, recursionLevel: recursionLevel + 1));
            }

            // Each lineage fills one output position, including a non-star lineage with no source
            // columns.
            outputObjectColumnIndex++;
        }

        return missingObjects;
    }

    /// <summary>
    /// Adds flows from each input parameter to result columns using order of columns<br/>
    /// Results has to have same size and order as resultColumns
    /// </summary>
    private List<IMissingLineageObject> AddFromColumnsByOrderForUpdate(ObjectRow outputRow, DataProcessRow dataProcess, Update updateStatement,
        List<IColumnLevelObject> orderedColumnsForObject, int recursionLevel) {
        var missingObjects = new List<IMissingLineageObject>(); 
        // The index is shared across SET items, so the right-hand values map by position onto
        // orderedColumnsForObject, which must follow the SET order. No identity trimming is done
        // here.
        int currentColumnIndex = 0;
        
        var outputObject = new ObjectRowWrapper(outputRow);
        for (int i = 0; i < updateStatement.UpdatedColumns.Count; i++)
        {
            // Only the assigned value expression is analysed; the target of each SET item comes
            // from the ordered list, not from the item.
            var parsedColumn = updateStatement.UpdatedColumns[i].Value;
            missingObjects.AddRange(AddFromColumnsByOrder(
                inputContext: new InputDbColumnsContext(
                    outputObject, 
                    null,
                    null,
                    null,
                    IncludeOutputInResult: true,
                    processorObjectRow),
                dataProcess: dataProcess, 
                parsedColumn: parsedColumn,
                orderedColumnsForObject: orderedColumnsForObject, 
                outputObjectColumnIndex: ref currentColumnIndex,
                columnIndex: i,
                recursionLevel: recursionLevel + 1,
                namePriority: false));
        }

        return missingObjects;
    }
    
    /// <summary>
    /// Each VALUES row is mapped onto the same target columns from position 0, so a multi-row
    /// insert adds flows for every row into the same columns.
    /// </summary>
    private List<IMissingLineageObject> AddFromColumnsByOrderForInsert(ObjectRow outputRow, DataProcessRow dataProcess, InsertIntoValues updateStatement,
        List<IColumnLevelObject> orderedColumnsForObject, int recursionLevel) {
        var missingObjects = new List<IMissingLineageObject>(); 
        int currentColumnIndex = 0;
        
        var outputObject = new ObjectRowWrapper(outputRow);
        for (int i = 0; i < updateStatement.Values.Count; i++)
        {
            var parsedInsertColumns = updateStatement.Values[i];
            // A fresh copy per row lets the identity trimming below change neither the caller's
            // list nor the next row's mapping.
            var orderedColumnLevelObjects = new List<IColumnLevelObject>(orderedColumnsForObject);
            // Reset per row because every VALUES row starts again at the first target column.
            currentColumnIndex = 0;
            //Fix for <tableName>.* as result column
            if (orderedColumnLevelObjects.Count > parsedInsertColumns.Count) {
                if (orderedColumnLevelObjects.Where(x => !x.IsIdentity()).Count() >= parsedInsertColumns.Count)
                    orderedColumnLevelObjects.RemoveAll((x) =>
                        x is ColumnRowWrapper colWrapper && colWrapper.ColumnRow?.IsIdentity == true);
            }
            for (int j = 0; j < parsedInsertColumns.Count; j++)
            {
                var parsedColumn = parsedInsertColumns[j];
                
                // The value itself is set as the parent column, so the star-in-function branch in
                // the per-column overload does not replace the parent.
                var inputContext = new InputDbColumnsContext(
                    outputObject, 
                    null,
                    parsedColumn,
                    null,
                    IncludeOutputInResult: true,
                    processorObjectRow);
                
                missingObjects.AddRange(AddFromColumnsByOrder(
                    inputContext: inputContext,
                    dataProcess: dataProcess, 
                    parsedColumn: parsedColumn,
                    orderedColumnsForObject: orderedColumnLevelObjects, 
                    outputObjectColumnIndex: ref currentColumnIndex,
                    columnIndex: j,
                    recursionLevel: recursionLevel + 1,
                    namePriority: false));
            }
            
        }

        return missingObjects;
    }
    
    /// <summary>
    /// Same position mapping as the result-column overload, including identity trimming that
    /// mutates the caller's list.
    /// </summary>
    private List<IMissingLineageObject> AddFromColumnsByOrderForOutput(ObjectRow outputRow, DataProcessRow dataProcess, Output output,
        List<IColumnLevelObject> orderedColumnsForObject, int recursionLevel, bool namePriority = false) {
        var missingObjects = new List<IMissingLineageObject>(); 
        int currentColumnIndex = 0;
        
        //Fix for <tableName>.* as result column
        if (orderedColumnsForObject.Count > output.Columns.Count) {
            if (orderedColumnsForObject.Where(x => !x.IsIdentity()).Count() >= output.Columns.Count)
                orderedColumnsForObject.RemoveAll((x) =>
                    x is ColumnRowWrapper colWrapper && colWrapper.ColumnRow?.IsIdentity == true);
        }
        
        var outputObject = new ObjectRowWrapper(outputRow);
        for (int i = 0; i < output.Columns.Count; i++)
        {
            var parsedColumn = output.Columns[i];
            missingObjects.AddRange(AddFromColumnsByOrder(
                inputContext: new InputDbColumnsContext(
                    outputObject, 
                    null,
                    null,
                    null,
                    IncludeOutputInResult: true,
                    processorObjectRow),
                dataProcess: dataProcess, 
                parsedColumn: parsedColumn,
                orderedColumnsForObject: orderedColumnsForObject, 
                outputObjectColumnIndex: ref currentColumnIndex,
                columnIndex: i,
                recursionLevel: recursionLevel + 1, namePriority: namePriority));
        }

        return missingObjects;
    }
    
    /// <summary>
    /// Each null among process, input and output yields exactly one UnexpectedValue and no flow;
    /// parserOutputColumn is not checked here.
    /// </summary>
    private IEnumerable<IMissingLineageObject> CreateColumnFlow(DataProcessRow dataProcess, IColumnLevelObject dbInput,
        IColumnLevelObject dbOutputColumn, Column parserOutputColumn, int recursionLevel) {
        if(dataProcess is null)
            return [new UnexpectedValue("Process is null")];
        if(dbInput is null)
            return [new UnexpectedValue("Input column is null")];
        if(dbOutputColumn is null)
            return [new UnexpectedValue("Output column is null")];
        return CreateColumnFlowImpl(dataProcess, dbInput, dbOutputColumn, parserOutputColumn, recursionLevel + 1);
    }

    /// <summary>
    /// Resolves the inflow and outflow DataFlowRow for the column's parent objects, preferring rows
    /// already in ObjectRows and falling back to DataLineageCache, then records one column flow on
    /// the process.
    /// </summary>
    private IEnumerable<IMissingLineageObject> CreateColumnFlowImpl(DataProcessRow dataProcess, IColumnLevelObject inputColumn,
        IColumnLevelObject outputColumn, Column parserOutputColumn, int recursionLevel) {
        // Find input
        DataFlowRow inputRow = null;
        // A matching row needs both the same object id and the same parent object type, since ids
        // alone can clash across object kinds.
        if (inputColumn is ColumnRowWrapper { ColumnRow: { } dbInputColumnRow }) {
            // Check orders top to bottom - input -> output -> process object 
            var inputObjectRow = ObjectRows.FirstOrDefault(x => x.ObjectId == dbInputColumnRow.TableId &&
                                                                x.ObjectTypeValue == dbInputColumnRow.ParentObjectType);
            if (inputObjectRow is null) {
                var tableObject =  DataLineageCache.GetTableObject(dbInputColumnRow.TableId.Value, textWriter);
                if (tableObject != null) {
                    // A cache hit is wrapped in a new ObjectRow so a flow row can be created even
                    // when the table is not among ObjectRows.
                    inputObjectRow = new ObjectRow(tableObject, null, true, true);
                }
            }
            
            inputRow = GetOrCreateDataFlowRow(dataProcess, inputObjectRow);
        }
        else if (inputColumn is ParameterRowWrapper { ParameterRow: { } dbInputParameterRow }) {
            var inputObjectRow = ObjectRows.FirstOrDefault(x => x.ObjectId == dbInputParameterRow.ProcedureId &&
                                                                x.ObjectTypeValue == dbInputParameterRow.ParentObjectType);
            if (inputObjectRow is null) {
                // Lookup is skipped when the parameter has no procedure id; the flow row is then
                // requested with a null object row.
                if (dbInputParameterRow.ProcedureId is { } procId) {
                    var functionObject =  DataLineageCache.GetFunctionObject(procId, textWriter);
                    if (functionObject != null) {
                        inputObjectRow = new ObjectRow(functionObject, null, true, false);
                    }
                }
            }
            
            inputRow = GetOrCreateDataFlowRow(dataProcess, inputObjectRow);
        }
        else if (inputColumn is FunctionRowWrapper dbInputFunctionRowWrapper
                 && dbInputFunctionRowWrapper.FunctionRow is { } dbInputFunctionRow) {
            var inputObjectRow = ObjectRows.FirstOrDefault(x => x.ObjectId == dbInputFunctionRow.Id &&
                                                                x.ObjectTypeValue == dbInputFunctionRowWrapper.ObjectType);
            if (inputObjectRow is null) {
                var functionObject = DataLineageCache.GetFunctionObject(dbInputFunctionRow.Id, textWriter);
                if (functionObject != null) {
                    inputObjectRow = new ObjectRow(functionObject, null, true, false);
                }
            }
            
            inputRow = GetOrCreateDataFlowRow(dataProcess, inputObjectRow);
            
            // A function input adds only the object-level inflow row and returns without a column
            // flow or any missing-object entry.
            return [];
        }


        // Find output
        DataFlowRow outputRow = null;
        // Only a table column as output gets an outflow row; any other output kind leaves
        // OutflowRow null on the flow.
        if (outputColumn is ColumnRowWrapper { ColumnRow: { } dbOutputColumnRow }) {
            // Check orders top to bottom - input -> output -> process object 
            var outputObjectRow = ObjectRows.FirstOrDefault(x => x.ObjectId == dbOutputColumnRow.TableId &&
                                                                 x.ObjectTypeValue == dbOutputColumnRow.ParentObjectType);
            if (outputObjectRow is null) {
                var tableObject =  DataLineageCache.GetTable(dbOutputColumnRow.TableId.Value, textWriter);
                if (tableObject != null) {
                    outputObjectRow = new ObjectRow(tableObject, null, true, true);
                }
            }
            outputRow = GetOrCreateDataFlowRow(dataProcess, outputObjectRow, FlowDirectionEnum.Direction.Outflow);
        }
        
        // The flow's line, char and index ranges all come from this position, and each stays null
        // when the position or its part is missing.
        Position position = SQLParserHelper.GetPosition(parserOutputColumn, 0);
        var flow = new DataLineageColumnsFlowRow {
            RowState = Model.Enums.ManagingRowsEnum.ManagingRows.New | Model.Enums.ManagingRowsEnum.ManagingRows.Expanded,
            InflowColumnName = inputColumn.Name,
            OutflowColumnName = outputColumn.Name,
            InflowRow = inputRow,
            OutflowRow = outputRow,
            InflowColumnId = inputColumn.Id,
            OutflowColumnId = outputColumn.Id,
            Source = UserTypeEnum.UserType.Calculated,
            LineageSource = LineageSourceEnum.LineageSource.Calculated,
            ProcessRow = dataProcess,
            InflowColumnType = SharedObjectTypeEnum.TypeToString(inputColumn.ObjectType),
            OutflowColumnType = SharedObjectTypeEnum.TypeToString(outputColumn.ObjectType),
            Transformation = SQLParserHelper.GetTransformation(parserOutputColumn, recursionLevel),
            LineFrom = position?.LineStart != null ? (int)position.LineStart : null,
            LineTo = position?.LineEnd != null ? (int)position.LineEnd : null,
            CharFrom = position?.IndexStartInLine != null ? (int)position.IndexStartInLine : null,
            CharTo = position?.IndexEndInLine != null ? (int)position.IndexEndInLine : null,
            IndexFrom = position?.IndexStart != null ? (int)position.IndexStart : null,
            IndexTo = position?.IndexEnd != null ? (int)position.IndexEnd : null,
            InflowColumnImage = IconsSupport.GetObjectIcon(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column), SharedObjectTypeEnum.TypeToString(inputColumn.ObjectType)),
            OutflowColumnImage = IconsSupport.GetObjectIcon(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column), SharedObjectTypeEnum.TypeToString(outputColumn.ObjectType)),
            InflowTextValueObject = inputColumn.TextValueObject,
            InflowTextValueType = inputColumn.TextValueType,
            OutflowTextValueObject = outputColumn.TextValueObject,
            OutflowTextValueType = outputColumn.TextValueType,
        };
        // IsDirect is computed only after every other field is set, starting again at recursion
        // level 1 rather than the current one.
        flow.IsDirect = CheckIfDirect(recursionLevel: 1, flow);
        // The flow is stored on the process only; the empty result means this path reports no
        // missing objects after the guards.
        dataProcess.Columns.Add(flow);
        return [];
    }
    
    /// <summary>
    /// Dispatches on whether the input column is a star; a null context or input column yields a
    /// result carrying a single UnexpectedValue.
    /// </summary>
    private InputResult GetInputDbColumns(InputDbColumnsContext inputContext, int recursionLevel) {
        if (inputContext?.InputColumn is null)
            return new InputResult(new UnexpectedValue("Input column is null", true));
        if (inputContext.InputColumn.IsStar ) {
            return GetInputDbColumnsFromStar(inputContext, recursionLevel + 1);
        }

        return GetInputDbColumnNonStar(inputContext, recursionLevel + 1);
    }
}
