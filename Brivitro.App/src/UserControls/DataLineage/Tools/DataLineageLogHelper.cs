/*
 * Records per-object lineage and parsing diagnostics as step entries in the import schema-update
 * container carried by the synchronize parameters. CreateLogLineageObjects adds one lineage step
 * per generated object, with a status, details and missing-object counts. FillLogLineageObjects
 * then reads those steps back and overwrites their process, flow and column-flow counts from a
 * lineage sync result, adding steps for objects that had none. It returns early when the container
 * holds no lineage steps, so it must run after the create pass. Parsing steps are added on their
 * own. Every method catches and discards any exception.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.Tools;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Model.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.General.DataLineage;
using Brivitro.Helpers.Extensions;
using Parsers.Domain;

namespace Brivitro.App.UserControls.DataLineage.Tools;

public static class DataLineageLogHelper
{
	private const string ERROR_LOG_STATUS = "ERROR";

	private const string MISSING_OBJECTS_LOG_STATUS = "MISSING_OBJECTS";

	private const string OK_LOG_STATUS = "OK";

	/// <summary>
	/// Adds one lineage step per object result. Nothing is added when either argument is null.
	/// </summary>
	public static void CreateLogLineageObjects(DataFlowGenerationResult dataFlowGenerationResult, ISynchronizeParameters synchronizeParameters)
	{
		try
		{
			if (dataFlowGenerationResult != null && synchronizeParameters != null)
			{
				foreach (ObjectDataFlowGenerationResult item in dataFlowGenerationResult.Results.ToList())
				{
					StringBuilder stringBuilder = new StringBuilder();
					if (item.MissingObjects?.Any() == true)
					{
						// Duplicate messages are written once, so Details can list fewer lines
						// than there are missing objects.
						List<string> messages = item.MissingObjects.Select((IMissingLineageObject x) => x.Message).Distinct().ToList();
						foreach (string message in messages)
						{
							stringBuilder.AppendLine(message);
						}
					}
					ImportSchemaUpdateContainer importSchemaUpdateContainer = synchronizeParameters.ImportSchemaUpdateContainer;
					SchemaUpdateLineageSteps schemaUpdateLineageSteps = new SchemaUpdateLineageSteps();
					schemaUpdateLineageSteps.UpdateId = synchronizeParameters.UpdateId;
					// Exceptions outrank missing objects. A result with both gets ERROR, and one
					// with neither gets OK.
					schemaUpdateLineageSteps.Status = ((item.Exceptions?.Any() == true) ? "ERROR" : (item.HasMissingObjects ? "MISSING_OBJECTS" : "OK"));
					schemaUpdateLineageSteps.ObjectId = item.ObjectRow.ObjectId;
					schemaUpdateLineageSteps.ObjectType = SharedObjectTypeEnum.TypeToString(item.ObjectRow.ObjectTypeValue);
					schemaUpdateLineageSteps.StartTime = item.StartTime;
					schemaUpdateLineageSteps.EndTime = item.EndTime;
					schemaUpdateLineageSteps.Details = stringBuilder.ToString();
					// Missing entries are split by IsColumn and are not deduplicated. For example,
					// three missing entries with one column give ObjectsNotFound 2 and
					// ColumnsNotFound 1, even if all three share one message.
					schemaUpdateLineageSteps.ObjectsNotFound = ((item.MissingObjects?.Any() == true) ? item.MissingObjects.Count((IMissingLineageObject x) => !x.IsColumn) : 0);
					schemaUpdateLineageSteps.ColumnsNotFound = ((item.MissingObjects?.Any() == true) ? item.MissingObjects.Count((IMissingLineageObject x) => x.IsColumn) : 0);
					// A failure partway through ends the loop, but steps already added stay in the
					// container.
					importSchemaUpdateContainer.AddSchemaUpdateLineageStep(schemaUpdateLineageSteps);
				}
				return;
			}
			return;
		}
		catch
		{
			return;
		}
	}

	/// <summary>
	/// Overwrites change counts on the existing lineage steps, keyed by a process parent's id and
	/// type.
	/// </summary>
	public static void FillLogLineageObjects(DataLineageSyncResult lineageSynchronizeResult, ISynchronizeParameters synchronizeParameters)
	{
		try
		{
			if (lineageSynchronizeResult == null || synchronizeParameters == null)
			{
				return;
			}
			List<SchemaUpdateLineageSteps> schemaUpdateLineageSteps = synchronizeParameters.ImportSchemaUpdateContainer.GetSchemaUpdateLineageSteps();
			// With no existing steps, nothing is recorded, even if the sync result holds changes.
			if (schemaUpdateLineageSteps == null || !schemaUpdateLineageSteps.Any())
			{
				return;
			}
			IEnumerable<(int? ObjID, SharedObjectTypeEnum.ObjectType?)> addedProcessObjects = lineageSynchronizeResult.ProcessesToAdd.Select((DataProcessRow x) => (x.ParentId, x.ParentObjectType));
			IEnumerable<(int? ObjID, SharedObjectTypeEnum.ObjectType?)> updatedProcessObjects = lineageSynchronizeResult.ProcessesToUpdate.Select((DataProcessRow x) => (x.ParentId, x.ParentObjectType));
			IEnumerable<(int? ObjID, SharedObjectTypeEnum.ObjectType?)> deletedProcessObjects = lineageSynchronizeResult.ProcessesToDelete.Select((DataProcessRow x) => (x.ParentId, x.ParentObjectType));
			// Each parent object touched by an added, updated or deleted process appears once,
			// since value tuples compare by value.
			List<(int?, SharedObjectTypeEnum.ObjectType?)> lineageObjects = (from x in addedProcessObjects.Concat(updatedProcessObjects).Concat(deletedProcessObjects)
				select x).Distinct().ToList();
			// Created and modified flows come from the same set and are told apart only by
			// RowState Modify.
			IEnumerable<DataFlowRow> flowsToSave = lineageSynchronizeResult.FlowsToAdd.Concat(lineageSynchronizeResult.FlowsToUpdate);
			// Restored column flows are counted together with added ones.
			IEnumerable<DataLineageColumnsFlowRow> columnFlowsToSave = lineageSynchronizeResult.ColumnFlowsToAdd.Concat(lineageSynchronizeResult.ColumnFlowsToRestore);
			{
				foreach (var lineageObject in lineageObjects)
				{
					// The stored type string is converted back before comparing. If several steps
					// match, only the first is updated.
					SchemaUpdateLineageSteps schemaUpdateLineageStep = schemaUpdateLineageSteps.FirstOrDefault((SchemaUpdateLineageSteps x) => x.ObjectId == lineageObject.Item1 && SharedObjectTypeEnum.StringToType(x.ObjectType) == lineageObject.Item2);
					if (schemaUpdateLineageStep == null)
					{
						// An object that had no generation step gets a new one. Its status comes
						// from the overall sync Success, not from anything about this object.
						schemaUpdateLineageStep = new SchemaUpdateLineageSteps
						{
							UpdateId = synchronizeParameters.UpdateId,
							ObjectId = lineageObject.Item1,
							ObjectType = SharedObjectTypeEnum.TypeToString(lineageObject.Item2),
							Status = ((!lineageSynchronizeResult.Success) ? "ERROR" : "OK")
						};
						synchronizeParameters.ImportSchemaUpdateContainer.AddSchemaUpdateLineageStep(schemaUpdateLineageStep);
					}
					// Each count is assigned, not added, so calling this again replaces earlier
					// values.
					schemaUpdateLineageStep.ProcessesCreated = lineageSynchronizeResult.ProcessesToAdd.Count((DataProcessRow x) => x.ParentId == lineageObject.Item1 && x.ParentObjectType == lineageObject.Item2);
					// An inflow counts as created when its RowState is anything other than Modify.
					// For example, two added inflows plus one updated inflow marked Modify give
					// InflowsCreated 2 and InflowsModified 1.
					schemaUpdateLineageStep.InflowsCreated = flowsToSave.Count((DataFlowRow x) => x.Direction == FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow) && x.RowState != ManagingRowsEnum.ManagingRows.Modify && x.Process?.ParentId == lineageObject.Item1 && x.Process?.ParentObjectType == lineageObject.Item2);
					schemaUpdateLineageStep.OutflowsCreated = flowsToSave.Count((DataFlowRow x) => x.Direction == FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow) && x.RowState != ManagingRowsEnum.ManagingRows.Modify && x.Process?.ParentId == lineageObject.Item1 && x.Process?.ParentObjectType == lineageObject.Item2);
					schemaUpdateLineageStep.ColumnsCreated = columnFlowsToSave.Count((DataLineageColumnsFlowRow x) => x.ProcessRow?.ParentId == lineageObject.Item1 && x.ProcessRow?.ParentObjectType == lineageObject.Item2 && x.RowState != ManagingRowsEnum.ManagingRows.Modify);
					schemaUpdateLineageStep.ProcessesDeleted = lineageSynchronizeResult.ProcessesToDelete.Count((DataProcessRow x) => x.ParentId == lineageObject.Item1 && x.ParentObjectType == lineageObject.Item2);
					// Deletions are counted whatever their RowState. Flows without a process never
					// match here.
					schemaUpdateLineageStep.InflowsDeleted = lineageSynchronizeResult.FlowsToDelete.Count((DataFlowRow x) => x.Direction == FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow) && x.Process?.ParentId == lineageObject.Item1 && x.Process?.ParentObjectType == lineageObject.Item2);
					schemaUpdateLineageStep.OutflowsDeleted = lineageSynchronizeResult.FlowsToDelete.Count((DataFlowRow x) => x.Direction == FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow) && x.Process?.ParentId == lineageObject.Item1 && x.Process?.ParentObjectType == lineageObject.Item2);
					schemaUpdateLineageStep.ColumnsDeleted = lineageSynchronizeResult.ColumnFlowsToDelete.Count((DataLineageColumnsFlowRow x) => x.ProcessRow?.ParentId == lineageObject.Item1 && x.ProcessRow?.ParentObjectType == lineageObject.Item2);
					schemaUpdateLineageStep.ProcessesModified = lineageSynchronizeResult.ProcessesToUpdate.Count((DataProcessRow x) => x.ParentId == lineageObject.Item1 && x.ParentObjectType == lineageObject.Item2);
					schemaUpdateLineageStep.InflowsModified = flowsToSave.Count((DataFlowRow x) => x.Direction == FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow) && x.RowState == ManagingRowsEnum.ManagingRows.Modify && x.Process?.ParentId == lineageObject.Item1 && x.Process?.ParentObjectType == lineageObject.Item2);
					schemaUpdateLineageStep.OutflowsModified = flowsToSave.Count((DataFlowRow x) => x.Direction == FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow) && x.RowState == ManagingRowsEnum.ManagingRows.Modify && x.Process?.ParentId == lineageObject.Item1 && x.Process?.ParentObjectType == lineageObject.Item2);
					schemaUpdateLineageStep.ColumnsModified = columnFlowsToSave.Count((DataLineageColumnsFlowRow x) => x.ProcessRow?.ParentId == lineageObject.Item1 && x.ProcessRow?.ParentObjectType == lineageObject.Item2 && x.RowState == ManagingRowsEnum.ManagingRows.Modify);
				}
				// Steps the loop never reached still have a null ProcessesCreated, because Count
				// always assigns a value. Those steps get all twelve counts set to zero.
				foreach (SchemaUpdateLineageSteps item in schemaUpdateLineageSteps.Where((SchemaUpdateLineageSteps x) => !x.ProcessesCreated.HasValue))
				{
					item.ProcessesCreated = item.InflowsCreated = item.OutflowsCreated = item.ColumnsCreated = item.ProcessesDeleted = item.InflowsDeleted = item.OutflowsDeleted = item.ColumnsDeleted = item.ProcessesModified = item.InflowsModified = item.OutflowsModified = item.ColumnsModified = 0;
				}
				return;
			}
		}
		catch
		{
			return;
		}
	}

	/// <summary>
	/// Adds one parsing step per parsed object. Nothing is added when the row, the parameters or
	/// the parsing results list is null.
	/// </summary>
	public static void AddParsingResultToSchemaUpdateSteps(SynchronizeParameters synchronizeParameters, ObjectRow row, SqlLanguage? sqlDialect, ParsingResultExtended parsingResultExtended, DateTime startTime, DateTime endTime)
	{
		try
		{
			List<Parsers.Domain.Statements.IStatement> parsingResults = parsingResultExtended?.ParsingResults;
			if (row != null && parsingResults != null && synchronizeParameters != null)
			{
				IList<Parsers.Error.SyntaxError> syntaxErrors = parsingResultExtended.SyntaxErrors;
				StringBuilder stringBuilder = new StringBuilder();
				// Each syntax error message becomes one line of the error log.
				if (!syntaxErrors.IsNullOrEmpty())
				{
					foreach (Parsers.Error.SyntaxError item in syntaxErrors)
					{
						stringBuilder.AppendLine(item.Message);
					}
				}
				// ScriptSize is the character length of Definition, or 0 when it is null or
				// whitespace. ParserErrorLog stays null rather than empty when there are no
				// messages. Status is OK only when there are no syntax errors, even if an
				// exception message is present.
				synchronizeParameters.ImportSchemaUpdateContainer.AddSchemaUpdateParsingStep(new SchemaUpdateParsingSteps
				{
					UpdateId = synchronizeParameters.UpdateId,
					Status = (syntaxErrors.IsNullOrEmpty() ? "OK" : "ERROR"),
					ObjectId = row.ObjectId,
					ObjectType = row.TypeAsString,
					ScriptSize = (string.IsNullOrWhiteSpace(row.Definition) ? new int?(0) : new int?(row.Definition.Length)),
					ParserErrorLog = ((stringBuilder.Length > 0) ? stringBuilder.ToString() : null),
					ParserTimeoutValue = SQLParserHelper.ParsingTimeoutInSeconds,
					SyntaxErrorCount = (syntaxErrors?.Count ?? 0),
					SqlDialect = sqlDialect?.ToString(),
					Exceptions = parsingResultExtended.Exception?.Message,
					StartTime = startTime,
					EndTime = endTime
				});
			}
		}
		catch
		{
		}
	}
}
