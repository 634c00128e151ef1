using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using static Brivitro.App.UserControls.DataLineage.LineageLoggerManager;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Column = Parsers.Domain.Column;
using Table = Parsers.Domain.Table;

namespace Brivitro.App.UserControls.DataLineage
{
    public partial class DataFlowRowGenerator
    {
        private readonly DataFlowGenerator dataFlowGenerator;
        private readonly SqlLanguage sqlLanguage;
        private readonly DataFlowGenerationResult result;
        private readonly ObjectRow processorObjectRow;
        private readonly TextWriterWrapper textWriter;
        private readonly IImportProgressManager progressManager;
        private readonly List<IStatement> processedStatements;
        private readonly List<DeclarationWithLineage> declarations;
        private List<Parameter> parameters;
        private IReadOnlyList<ColumnRow> ColumnRows => dataFlowGenerator.ColumnRows;

        public DataLineageCache DataLineageCache => dataFlowGenerator.DataLineageCache;

        public SearchingOptions SearchingOptions => dataFlowGenerator.SearchingOptions;
        private string DefaultProcessName => dataFlowGenerator.DefaultProcessName;
        private IImportDatabaseRow DatabaseRow => dataFlowGenerator.DatabaseRow;
        private IReadOnlyList<ObjectRow> ObjectRows => dataFlowGenerator.ObjectRows;
        private List<DocumentationObject> ExternalDocumentations => dataFlowGenerator.ExternalDocumentations;

        public DataFlowRowGenerator(DataFlowGenerator dataFlowGenerator, SqlLanguage sqlLanguage, DataFlowGenerationResult result, ObjectRow row, TextWriterWrapper writer, IImportProgressManager progressManager)
        {
            this.dataFlowGenerator = dataFlowGenerator;
            this.sqlLanguage = sqlLanguage;
            this.result = result;
            this.processorObjectRow = row;
            this.textWriter = writer;
            this.progressManager = progressManager;
            this.processedStatements = new List<IStatement>();
            this.declarations = new List<DeclarationWithLineage>();
            this.parameters = new List<Parameter>();
        }

        public void GetProcessForRow()
        {
            var resultItem = result.GetResultItemForObjectRow(processorObjectRow);
            resultItem.StartTime = DateTime.UtcNow;
            var dataProcesses = Generate();
            if (dataProcesses == null)
            {
                resultItem.EndTime = DateTime.UtcNow;
                return;
            }

            foreach (var item in dataProcesses)
            {
                if (item?.DataProcess != null)
                {
                    if (item.DataProcess.InflowRows.Any()
                        || item.DataProcess.OutflowRows.Any()
                        || IsEmptyProcessAllowed(processorObjectRow))
                    {
                        resultItem.DataProcessRows.Add(item.DataProcess);
                        progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.AnalyzingViews, 1);
                    }

                    if (!item?.MissingObjects?.IsNullOrEmpty() ?? false)
                    {
                        resultItem.MissingObjects.AddRange(item.MissingObjects);
                    }
                }
            }

            resultItem.EndTime = DateTime.UtcNow;
        }

        private IEnumerable<DataProcessGenerationResult> Generate()
        {
            if (string.IsNullOrEmpty(processorObjectRow?.Definition))
            {
                return Array.Empty<DataProcessGenerationResult>();
            }

            var data = dataFlowGenerator.DataLineageCache.GetParsedData(processorObjectRow, sqlLanguage, false);
            var statementsGenerationResult = GetProcesses(data);

            DataFlowHelper.UpdatePositionsInProcesses(processorObjectRow.Definition, statementsGenerationResult);
            dataFlowGenerator.DataLineageCache.RemoveParsedData(processorObjectRow);
            return statementsGenerationResult;
        }

        public void GetProcessForScript(string script)
        {
            var resultItem = result.GetResultItemForObjectRow(null);
            resultItem.StartTime = DateTime.UtcNow;
            var dataProcesses = Generate(script);
            if (dataProcesses == null)
            {
                resultItem.EndTime = DateTime.UtcNow;
                return;
            }

            foreach (var item in dataProcesses)
            {
                if (item?.DataProcess != null)
                {
                    if (item.DataProcess.InflowRows.Any()
                        || item.DataProcess.OutflowRows.Any()
                        )
                    {
                        resultItem.DataProcessRows.Add(item.DataProcess);
                        progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.AnalyzingViews, 1);
                    }

                    if (!item?.MissingObjects?.IsNullOrEmpty() ?? false)
                    {
                        resultItem.MissingObjects.AddRange(item.MissingObjects);
                    }
                }
            }

            resultItem.EndTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Checks whether an empty process may be kept for the row (procedure-like objects).
        /// </summary>
        /// <param name="row">Row containing information about procedure</param>
        /// <returns>Predicate</returns>
        private static bool IsEmptyProcessAllowed(ObjectRow row)
        {
            return SharedObjectTypeEnum.IsProcedureLikeObject(row.Type);
        }

        private static void BlockEdit(IEnumerable<DataProcessGenerationResult> dataProcesses)
        { 
            if(dataProcesses == null) return;

            foreach (var item in dataProcesses)
            {
                if (item?.DataProcess != null)
                {
                    if (item.DataProcess.Columns != null)
                    {
                        foreach (var column in item.DataProcess.Columns)
                        {
                            column.Description = "DO NOT EDIT";
                            column.BlockEdit = true;
                        }
                    }
                    
                    item.DataProcess.Description = "DO NOT EDIT";
                    item.DataProcess.BlockEdit = true;
                }
            }            
        }

        private IEnumerable<DataProcessGenerationResult> Generate(string script)
        {
            if (string.IsNullOrEmpty(script))
            {
                return Array.Empty<DataProcessGenerationResult>();
            }

            var data = DataLineageCache.GetParsedData(script, sqlLanguage);
            return GetProcesses(data);
        }

        private IEnumerable<DataProcessGenerationResult> GetProcesses(ParsingResultExtended data)
        {
            if (data.ParsingResults == null || data.ParsingResults.Count == 0)
            {
                return Array.Empty<DataProcessGenerationResult>();
            }

            if (data.ParsingResults.Count == 1)
            {
                switch (data.ParsingResults[0])
                {
                    case CreateView createView:
                        return GetProcess(createView.View.Query, 0).Yield();
                    case Query query:
                        return GetProcess(query, 0).Yield();
                    case CreateProcedure createProcedure:
                        return GetProcessAndBlockEdit(createProcedure.Procedure, 0);
                    case CreateFunction createFunction:
                        return GetProcessAndBlockEdit(createFunction.Function, 0);
                }
            }

            return GetProcesses(data.ParsingResults, 0);
        }

        private List<DataProcessGenerationResult> GetProcessAndBlockEdit(Procedure proc, int recursionLevel)
        {
            var results = GetProcesses(proc, recursionLevel + 1);
            BlockEdit(results);
            return results;
        }

        private List<DataProcessGenerationResult> GetProcessAndBlockEdit(Function func, int recursionLevel)
        {
            var results = GetProcesses(func, recursionLevel + 1);
            BlockEdit(results);
            return results;
        }

        private DataProcessGenerationResult GetProcess(Query query, int recursionLevel)
        {
            var columns = this.FindColumnsInSameDbForTable(processorObjectRow).ToList();
            List<IMissingLineageObject> notFoundColumns = new List<IMissingLineageObject>();

            var dataProcess = CreateDataProcess(null);
            if (!query.SetOperations.IsNullOrEmpty() && query.Selects != null && query.Selects.Count == query.SetOperations.Length + 1)
            {
                foreach (var select in query.Selects)
                {
                    var @new = AddFromColumnsByOrder(new ObjectRowWrapper(processorObjectRow), dataProcess, select.Columns, columns, recursionLevel, false);
                    notFoundColumns.AddRange(@new);
                }
            }
            else
            {
                notFoundColumns.AddRange(AddFromColumnsByOrder(new ObjectRowWrapper(processorObjectRow), dataProcess, query.ResultColumns, columns, recursionLevel));
            }

            if (query.Tables != null)
            {
                notFoundColumns.AddRange(AddFromTables(processorObjectRow, dataProcess, query.Tables));
            }

            return new DataProcessGenerationResult(notFoundColumns) { DataProcess = dataProcess };
        }

        private List<DataProcessGenerationResult> GetProcesses(Procedure procedure, int recursionLevel)
        {
            parameters = procedure.Parameters;
            return GetProcesses(procedure.Statements, recursionLevel + 1);
        }

        private List<DataProcessGenerationResult> GetProcesses(Function function, int recursionLevel)
        {
            parameters = function.Parameters;
            return GetProcesses(function.Statements, recursionLevel + 1);
        }

        private List<DataProcessGenerationResult> GetProcesses(List<IStatement> statements, int recursionLevel)
        {
            var results = new List<DataProcessGenerationResult>();

            if (statements == null)
            {
                return results;
            }

            statements = FlattenBeginEndStatements(statements, 0).ToList();
            int numberOfLength = statements.Count.ToString().Length;
            string format = "D" + numberOfLength.ToString();
            for (int i = 0; i < statements.Count; i++)
            {
                var statement = statements[i];
                var processName = (i + 1).ToString(format) + ". " + GetStatementName(statement);
                var definition = statement?.Body?.Trim() ?? string.Empty;
                switch (statement)
                {
                    case CreateTable createTable:
                        var createTableRows = GetProcess(createTable, processName, recursionLevel + 1);
                        if (createTableRows?.DataProcess != null)
                        {
                            results.Add(createTableRows);
                            createTableRows.DataProcess.Script = definition;
                            processedStatements.Add(createTable);
                        }

                        break;
                    case SelectInto selectInto:
                        var selectIntoRow = GetProcess(selectInto, processName, recursionLevel + 1);
                        if (selectIntoRow?.DataProcess != null)
                        {
                            results.Add(selectIntoRow);
                            selectIntoRow.DataProcess.Script = definition;
                            processedStatements.Add(selectInto);
                        }
                        break;
                    case InsertInto insertInto:
                        var insertIntoRow = GetProcess(insertInto, processName, recursionLevel + 1);
                        if (insertIntoRow?.DataProcess != null)
                        {
                            results.Add(insertIntoRow);
                            insertIntoRow.DataProcess.Script = definition;
                            processedStatements.Add(insertInto);
                        }

                        break;
                    case InsertIntoValues insertIntoValues:
                        var insertIntoValuesRow = GetProcess(insertIntoValues, processName, recursionLevel + 1);
                        if (insertIntoValuesRow?.DataProcess != null)
                        {
                            results.Add(insertIntoValuesRow);
                            insertIntoValuesRow.DataProcess.Script = definition;
                            processedStatements.Add(insertIntoValues);
                        }

                        break;
                    case Update update:
                        var updateRow = GetProcess(update, processName, recursionLevel + 1);
                        if (updateRow?.DataProcess != null)
                        {
                            results.Add(updateRow);
                            updateRow.DataProcess.Script = definition;
                            processedStatements.Add(update);
                        }

                        break;
                    case Merge merge:
                        var mergeRow = GetProcess(merge, processName, recursionLevel + 1);
                        if (mergeRow?.DataProcess != null)
                        {
                            results.Add(mergeRow);
                            mergeRow.DataProcess.Script = definition;
                            processedStatements.Add(merge);
                        }

                        break;
                    case DeclareTable declareTable:
                        var declareTableRow = new DataProcessGenerationResult(null) { DataProcess = CreateDataProcess(processName) };
                        results.Add(declareTableRow);
                        declareTableRow.DataProcess.Script = definition;
                        declarations.Add(new DeclarationWithLineage(declareTable));
                        processedStatements.Add(declareTable);
                        break;
                    default:
                        var defaultRow = new DataProcessGenerationResult(null) { DataProcess = CreateDataProcess(processName) };
                        results.Add(defaultRow);
                        defaultRow.DataProcess.Script = definition;
                        processedStatements.Add(statement);
                        break;
                }
            }

            return results;
        }

        // We need this to get the position of the statement in the definition.
        // We also need to get statements inside begin-end blocks to get lineage from them.
        private static IEnumerable<IStatement> FlattenBeginEndStatements(IEnumerable<IStatement> statements, int recursionLevel)
        {
            if (statements == null)
            {
                yield break;
            }
            if (recursionLevel >= DataFlowGenerator.MAX_RECURSION_LEVEL)
            {
                // There's a safeguard against infinite recursion.
                yield break;
            }
            foreach (var statement in statements)
            {
                switch (statement)
                {
                    case BeginEndScope beginEndScope:
                        var innerStatements = FlattenBeginEndStatements(beginEndScope.Statements, recursionLevel + 1);
                        foreach (var innerStatement in innerStatements)
                        {
                            yield return innerStatement;
                        }

                        break;
                    case Conditional condStep:
                        yield return condStep;

                        foreach (var alternative in condStep.Alternatives ?? Array.Empty<Alternative>())
                        {
                            var innerStatementsFromAlternative = FlattenBeginEndStatements(alternative.Statements, recursionLevel + 1);
                            foreach (var innerStatement in innerStatementsFromAlternative)
                            {
                                yield return innerStatement;
                            }
                        }

                        break;
                    case Loop loopStep:
                        yield return loopStep;
                        var innerStatementsFromLoop = FlattenBeginEndStatements(loopStep.Statements, recursionLevel + 1);
                        foreach (var innerStatement in innerStatementsFromLoop)
                        {
                            yield return innerStatement;
                        }

                        break;
                    case TryCatch tryCatch:
                        var process = FlattenBeginEndStatements(tryCatch.TryStatements, recursionLevel + 1).Concat(FlattenBeginEndStatements(tryCatch.CatchStatements, recursionLevel + 1));
                        foreach (var item in process)
                        {
                            yield return item;
                        }

                        break;
                    default:
                        yield return statement;
                        break;
                }
            }
        }

        private static string GetStatementName(IStatement statement)
        {
            switch (statement)
            {
                case CreateTable createTable:
                    return $"Create Table \"{createTable.CreatedTable?.Identifier?.Name}\"";
                case SelectInto selectInto:
                    return $"Select Into \"{selectInto.IntoCollection?.FirstOrDefault()?.Identifier?.Name}\"";
                case InsertInto insertInto:
                    return $"Insert Into \"{insertInto.InsertedTable?.Identifier?.Name}\"";
                case Update update:
                    return $"Update \"{update.UpdatedTables?.FirstOrDefault()?.Identifier?.Name}\"";
                case DeclareTable declareTable:
                    return $"Declare \"{declareTable.Table?.Identifier?.Name}\"";
                default:
                    return GetFirstWordFromStep(statement.Body);
            }
        }

        private static string GetFirstWordFromStep(string body)
        {
            const int maxStringLength = 20;
            var word = body.GetFirstWord();
            if (string.IsNullOrEmpty(word))
            {
                return "(Not supported step)";
            }

            if (word.Length <= maxStringLength)
            {
                return word + "...";
            }

            return word.TrimEndWithDots(maxStringLength);
        }

        private DataProcessGenerationResult GetProcess(CreateTable statement, string processName, int recursionLevel)
        {
            var notFoundColumns = new List<IMissingLineageObject>();

            var dataProcess = CreateDataProcess(processName);
            ParserTableWrapper createdTable = null;
            DeclarationWithLineage declaration = null;
            if (statement.CreatedTable != null)
            {
                createdTable = new ParserTableWrapper(statement.CreatedTable, DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));
                GetOrCreateDataFlowRow(dataProcess, createdTable, null, FlowDirectionEnum.Direction.Outflow);
                // We add declaration so that we can add lineage to declaration.
                declaration = new DeclarationWithLineage(statement);
                declarations.Add(declaration);
            }

            if (statement.Query != null)
            {
                if (processorObjectRow.DatabaseId.HasValue)
                {
                    var from = statement.Query;
                    var fromTable = DataLineageCache.GetTableObject(processorObjectRow.DatabaseId.Value, createdTable?.Name, createdTable?.Schema, SearchingOptions.DefaultSchema, textWriter);
                    if (fromTable != null)
                    {
                        var fromRow = new ObjectRow(fromTable);
                        var columns = this.FindColumnsInSameDbForTable(fromRow).ToList();
                        if (!from.SetOperations.IsNullOrEmpty() && from.Selects != null && from.Selects.Count == from.SetOperations.Length + 1)
                        {
                            foreach (var select in from.Selects)
                            {
                                notFoundColumns.AddRange(AddFromColumnsByOrder(new ObjectRowWrapper(fromRow), dataProcess, select.Columns, columns, recursionLevel + 1, false));
                            }
                        }
                        else
                        {
                            notFoundColumns.AddRange(AddFromColumnsByOrder(new ObjectRowWrapper(fromRow), dataProcess, from.ResultColumns, columns, recursionLevel + 1));
                        }

                        if (from.Tables != null)
                        {
                            notFoundColumns.AddRange(AddFromTables(fromRow, dataProcess, from.Tables));
                        }
                    }

                    // Insert lineage to Declaration, if it exists.
                    if (declaration != null)
                    {
                        var columnsToInsert = GetColumnsToInsert(declaration.Columns);
                        var partialLineages = GetLineageForDeclaration(from.ResultColumns, recursionLevel + 1);
                        declaration.InsertLineageToDeclaration(columnsToInsert, partialLineages);
                    }
                }
            }

            return new DataProcessGenerationResult(notFoundColumns) { DataProcess = dataProcess };
        }

        private DataProcessGenerationResult GetProcess(SelectInto statement, string processName, int recursionLevel)
        {
            var notFoundColumns = new List<IMissingLineageObject>();

            var dataProcess = CreateDataProcess(processName);
            var into = new ParserTableWrapper(statement.IntoCollection?.FirstOrDefault(), DataFlowHelper.ShouldTreatSchemaAsDatabase(sqlLanguage));
            GetOrCreateDataFlowRow(dataProcess, into.Name, into.Schema, into.Database, null, FlowDirectionEnum.Direction.Outflow);
            // We add declaration so that we can add lineage to declaration.
            var declaration = new DeclarationWithLineage(statement);
            declarations.Add(declaration);

            if (statement.Query != null)
            {
                if (processorObjectRow.DatabaseId.HasValue)
                {
                    var from = statement.Query;
                    var fromTable = DataLineageCache.GetTableObject(processorObjectRow.DatabaseId.Value, into.Name, into.Schema, SearchingOptions.DefaultSchema, textWriter);
                    if (fromTable != null)
                    {
                        var fromRow = new ObjectRow(fromTable);
                        var columns = this.FindColumnsInSameDbForTable(fromRow).ToList();
                        ObjectRowWrapper fromObj = new ObjectRowWrapper(fromRow);
                        if (!from.SetOperations.IsNullOrEmpty() && from.Selects != null && from.Selects.Count == from.SetOperations.Length + 1)
                        {
                            foreach (var select in from.Selects)
                            {
                                notFoundColumns.AddRange(AddFromColumnsByOrder(fromObj, dataProcess, select.Columns, columns, recursionLevel + 1, false));
                            }
                        }
                        else
                        {
                            notFoundColumns.AddRange(AddFromColumns(fromRow, dataProcess, from.ResultColumns, columns));
                        }

                        if (from.Tables != null)
                        {
                            notFoundColumns.AddRange(AddFromTables(fromRow, dataProcess, from.Tables));
                        }
                    }

                    // Insert lineage to Declaration, if it exists.
                    if (declaration != null)
                    {
                        var columnsToInsert = GetColumnsToInsert(declaration.Columns);
                        var partialLineages = GetLineageForDeclaration(from.ResultColumns, recursionLevel + 1);
                        declaration.InsertLineageToDeclaration(columnsToInsert, partialLineages);
                    }
                }
            }

            return new DataProcessGenerationResult(notFoundColumns) { DataProcess = dataProcess };
        }
    }
}
