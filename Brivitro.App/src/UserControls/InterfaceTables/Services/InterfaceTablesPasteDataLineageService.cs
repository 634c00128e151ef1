/*
 * Turns tab-separated clipboard text into ImportDataLineageModel rows. It checks them against the
 * repository and against the tables, procedures, reports, columns, parameters and lineage
 * processes pasted alongside, then inserts accepted rows through StaticData.UnitOfWork. Validate
 * runs the checks in a fixed order: blank strings become null and stored ids reset to 0, database
 * names resolve to ids, object, column and parameter ids resolve for rows whose database was
 * found, and then each row gets per-field checks. Errors are recorded on each row through
 * IPropertyErrors.SetError rather than thrown, and boolean results tell callers whether any row
 * failed.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using Brivitro.App.Data.MetadataServer.Model;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.App.UserControls.InterfaceTables.Model.Interfaces;
using Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Brivitro.App.UserControls.InterfaceTables.Services
{
	/// <summary>
	/// Keeps no instance fields. Everything it reads or writes is the rows passed in,
	/// StaticData.UnitOfWork, and the helpers and size constants inherited from
	/// InterfaceTablesPasteBaseService.
	/// </summary>
	public class InterfaceTablesPasteDataLineageService : InterfaceTablesPasteBaseService,
		IInterfaceTablesPasteDataLineageService
	{
		/// <summary>
		/// The 32 tab-separated header names, in exactly the order GetDataFromClipboard reads
		/// cells, so moving or adding a name here must be matched by the assignment order there. It
		/// also serves as the header row that GetDataFromClipboard drops and as the base of
		/// GetTemplate. ProcessorDatabaseName has no column; PrepareDataForSave supplies it.
		/// </summary>
		public const string PASTE_TEMPLATE =
			"SourceDatabaseName" + "\t" +
			"SourceObjectSchema" + "\t" +
			"SourceObjectName" + "\t" +
			"SourceObjectExternalId" + "\t" +
			"SourceObjectType" + "\t" +
			"SourceColumnName" + "\t" +
			"SourceColumnExternalId" + "\t" +
			"ProcessorObjectSchema" + "\t" +
			"ProcessorObjectName" + "\t" +
			"ProcessorObjectExternalId" + "\t" +
			"ProcessorObjectType" + "\t" +
			"ProcessorProcessName" + "\t" +
			"ProcessorProcessExternalId" + "\t" +
			"TargetDatabaseName" + "\t" +
			"TargetObjectSchema" + "\t" +
			"TargetObjectName" + "\t" +
			"TargetObjectExternalId" + "\t" +
			"TargetObjectType" + "\t" +
			"TargetColumnName" + "\t" +
			"TargetColumnExternalId" + "\t" +
			"Script" + "\t" +
			"DbmsCreated" + "\t" +
			"DbmsLastModified" + "\t" +
			"Transformation" + "\t" +
			"LineFrom" + "\t" +
			"LineTo" + "\t" +
			"CharFrom" + "\t" +
			"CharTo" + "\t" +
			"IndexFrom" + "\t" +
			"IndexTo" + "\t" +
			"IsDirect" + "\t" +
			"Description";
		/// <summary>
		/// Hands each row to the lineage repository's Insert in list order. Any exception ends the
		/// loop and becomes false, so the caller gets no exception detail, and this method does
		/// nothing to undo rows passed to Insert before the failing one. An empty list returns true
		/// without touching the repository.
		/// </summary>
		public bool Save(List<ImportDataLineageModel> data)
		{
			try
			{
				foreach (var dataRow in data)
				{
					StaticData.UnitOfWork.InterfaceTablesImportDataLineage.Insert(dataRow);
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sets up rows for insertion in place and zeroes ImportDataLineageId on every row. Example
		/// with databaseName "Main": a row with SourceDatabaseName "Sales" and a null
		/// TargetDatabaseName ends with Source "Sales", Target "Main" and Processor "Main". The
		/// processor database name is overwritten even when it already held a value.
		/// </summary>
		public void PrepareDataForSave(BindingList<ImportDataLineageModel> data, string databaseName)
		{
			foreach (var dataLineage in data)
			{
				dataLineage.ImportDataLineageId = 0;
				dataLineage.SourceDatabaseName = GetStringOrNull(dataLineage.SourceDatabaseName) ?? databaseName;
				dataLineage.ProcessorDatabaseName = databaseName;
				dataLineage.TargetDatabaseName = GetStringOrNull(dataLineage.TargetDatabaseName) ?? databaseName;
			}
		}
		/// <summary>
		/// Each of the three database names that equals databaseGuid under ordinal, case-sensitive
		/// == becomes null, and the other names stay. Example with databaseGuid "G": Source "G",
		/// Processor "G", Target "Sales" end as null, null, "Sales".
		/// </summary>
		public void ClearDatabaseGuid(BindingList<ImportDataLineageModel> data, string databaseGuid)
		{
			foreach (var lineage in data)
			{
				lineage.SourceDatabaseName = lineage.SourceDatabaseName == databaseGuid ? null : lineage.SourceDatabaseName;
				lineage.ProcessorDatabaseName = lineage.ProcessorDatabaseName == databaseGuid ? null : lineage.ProcessorDatabaseName;
				lineage.TargetDatabaseName = lineage.TargetDatabaseName == databaseGuid ? null : lineage.TargetDatabaseName;
			}
		}

		/// <summary>
		/// Builds the header row offered to users from PASTE_TEMPLATE, with custom fields added by
		/// GetTemplateWithCustomFields.
		/// </summary>
		public string GetTemplate()
		{
			return GetTemplateWithCustomFields(PASTE_TEMPLATE);
		}

		/// <summary>
		/// Returns true only if every check on every row passes. The checks are joined with &amp;=,
		/// which evaluates both sides for bool, so a failing check never stops later ones and all
		/// errors on all rows are recorded in one pass. The related lists are changed too: each is
		/// normalized in place by its own service's ConvertEmptyStringsToNulls.
		/// </summary>
		public bool Validate(BindingList<ImportDataLineageModel> dataLineageData,
							List<ImportDataLineageProcessesModel> dataLineageProcesses,
							List<ImportTablesModel> tablesData,
							List<ImportColumnsModel> columnsData,
							List<ImportParametersModel> parametersData,
							List<ImportProceduresModel> proceduresData,
							List<ImportReportsModel> reportsData)
		{
			var result = true;
			// Normalizing the related lists first matters because the existence checks compare
			// fields with ==. There null equals null but "" does not, so a blank schema held as ""
			// on one side and null on the other would fail to match.
			InterfaceTablesPasteDataLineageProcessesService.ConvertEmptyStringsToNulls(dataLineageProcesses);
			InterfaceTablesPasteTablesService.ConvertEmptyStringsToNulls(tablesData);
			InterfaceTablesPasteColumnsService.ConvertEmptyStringsToNulls(columnsData);
			InterfaceTablesPasteParametersService.ConvertEmptyStringsToNulls(parametersData);
			InterfaceTablesPasteProceduresService.ConvertEmptyStringsToNulls(proceduresData);
			InterfaceTablesPasteReportsService.ConvertEmptyStringsToNulls(reportsData);
			// Besides nulling blank strings, this resets every stored database, object and column
			// id to 0, so ids resolved by an earlier Validate call cannot carry into this run.
			ConvertEmptyStringsToNulls(dataLineageData);
			// Comes after normalization and before any SetError, so each row ends up showing only
			// the errors raised by this run.
			ClearErrorsBeforeValidation(dataLineageData);
			// Fills SourceObjectDatabaseId and TargetObjectDatabaseId. Both the next call and the
			// name checks use them to choose between the repository ids (database id above 0) and
			// the pasted lists (database id 0).
			result &= ValidateDatabases(dataLineageData);
			// Must run before the per-row loop, because the name checks read the object, column
			// and parameter ids it resolves.
			SetListsOfMissingObjectsFromDiffrentDatabases(dataLineageData);

			foreach (var dataObject in dataLineageData)
			{
				// Type checks do not gate the later checks. A row with a bad type can also collect
				// an existence error, because unmatched types fall to an else branch that returns
				// false.
				result &= ValidateSourceObjectType(dataObject);
				result &= ValidateTargetObjectType(dataObject);

				result &= ValidateExternalId(dataObject);
				result &= ValidateSourceObjectName(dataObject, tablesData, proceduresData, reportsData, columnsData, parametersData);
				result &= ValidateTargetObjectName(dataObject, tablesData, proceduresData, reportsData, columnsData, parametersData);
				// Processor checks use only the pasted tables, procedures, reports and lineage
				// processes, never repository ids.
				result &= ValidateProcessorObject(dataObject, tablesData, proceduresData, reportsData, dataLineageProcesses);

				result &= ValidateObjectColumnNameIsNullOrWhiteSpace(dataObject);
			}

			return result;
		}

		/// <summary>
		/// Gives each row a fresh empty PropertyErrors list, dropping every error left by earlier
		/// validations.
		/// </summary>
		public void ClearErrorsBeforeValidation(BindingList<ImportDataLineageModel> data)
		{
			data.ForEach(x =>
			{
				x.PropertyErrors = new List<PropertyError>();
			});
		}

		/// <summary>
		/// Parses clipboard text into rows without validating them. Cells map to fields by
		/// position, and a short row leaves the remaining fields null. Example: "DB\tdbo\tOrders\r"
		/// splits into DB, dbo, Orders and an empty fourth cell, which is read as
		/// SourceObjectExternalId.
		/// </summary>
		public List<ImportDataLineageModel> GetDataFromClipboard(string clipboardText)
		{
			var dataLineageData = new List<ImportDataLineageModel>();
			// Null or empty text gives an empty list, not null.
			if (string.IsNullOrEmpty(clipboardText))
			{
				return dataLineageData;
			}

			// Splitting on '\n' alone leaves any '\r' at the end of each row; the per-row split
			// below absorbs it as an extra empty cell.
			var rows = clipboardText.Split('\n').ToList();

			// A leading header row that matches PASTE_TEMPLATE is dropped, so its names are not
			// read as data.
			if (IsFirstRowATemplate(PASTE_TEMPLATE, rows))
			{
				rows.Remove(rows.FirstOrDefault());
			}

			foreach (var line in rows)
			{
				var lines = line.Split('\r', '\t');
				// Rows made only of separators or whitespace are skipped, so blank lines and the
				// empty string after a final '\n' add no records.
				if (IsEmptyLine(lines) || string.IsNullOrWhiteSpace(line))
					continue;
				
				var dataLineage = new ImportDataLineageModel();
				// Starts at -1 because each assignment pre-increments it. After the Description
				// cell it holds 31, the index of the last fixed column.
				int columnIndex = -1;
				// Database names, object names and types are shortened but not passed through
				// GetStringOrNull, so an empty cell stays "". Validate later nulls the database
				// names, and the name and type checks treat "" as blank through
				// IsNullOrWhiteSpace.
				dataLineage.SourceDatabaseName = ++columnIndex < lines.Length ? ShortenedString(lines[columnIndex], MAX_COLUMN_SIZE_500) : null;
				dataLineage.SourceObjectSchema = ++columnIndex < lines.Length ? ShortenedString(GetStringOrNull(lines[columnIndex]), MAX_COLUMN_SIZE_500) : null;
				dataLineage.SourceObjectName = ++columnIndex < lines.Length ? ShortenedString(lines[columnIndex], MAX_COLUMN_SIZE_500) : null;
				// External ids are shortened to 850 characters and the process external id to
				// 1000, while names use MAX_COLUMN_SIZE_500 and types use MAX_COLUMN_SIZE_100.
				dataLineage.SourceObjectExternalId = ++columnIndex < lines.Length ? ShortenedString(GetStringOrNull(lines[columnIndex]), 850) : null;
				dataLineage.SourceObjectType = ++columnIndex < lines.Length ? ShortenedString(lines[columnIndex], MAX_COLUMN_SIZE_100) : null;
				dataLineage.SourceColumnName = ++columnIndex < lines.Length ? ShortenedString(GetStringOrNull(lines[columnIndex]), MAX_COLUMN_SIZE_500) : null;
				dataLineage.SourceColumnExternalId = ++columnIndex < lines.Length ? ShortenedString(GetStringOrNull(lines[columnIndex]), 850) : null;
				dataLineage.ProcessorObjectSchema = ++columnIndex < lines.Length ? ShortenedString(GetStringOrNull(lines[columnIndex]), MAX_COLUMN_SIZE_500) : null;
				dataLineage.ProcessorObjectName = ++columnIndex < lines.Length ? ShortenedString(lines[columnIndex], MAX_COLUMN_SIZE_500) : null;
				dataLineage.ProcessorObjectExternalId = ++columnIndex < lines.Length ? ShortenedString(GetStringOrNull(lines[columnIndex]), 850) : null;
				dataLineage.ProcessorObjectType = ++columnIndex < lines.Length ? ShortenedString(lines[columnIndex], MAX_COLUMN_SIZE_100) : null;
				dataLineage.ProcessorProcessName = ++columnIndex < lines.Length ? ShortenedString(GetStringOrNull(lines[columnIndex]), MAX_COLUMN_SIZE_500) : null;
				dataLineage.ProcessorProcessExternalId = ++columnIndex < lines.Length ? ShortenedString(GetStringOrNull(lines[columnIndex]), 1000) : null;
				dataLineage.TargetDatabaseName = ++columnIndex < lines.Length ? ShortenedString(lines[columnIndex], MAX_COLUMN_SIZE_500) : null;
				dataLineage.TargetObjectSchema = ++columnIndex < lines.Length ? ShortenedString(GetStringOrNull(lines[columnIndex]), MAX_COLUMN_SIZE_500) : null;
				dataLineage.TargetObjectName = ++columnIndex < lines.Length ? ShortenedString(lines[columnIndex], MAX_COLUMN_SIZE_500) : null;
				dataLineage.TargetObjectExternalId = ++columnIndex < lines.Length ? ShortenedString(GetStringOrNull(lines[columnIndex]), 850) : null;
				dataLineage.TargetObjectType = ++columnIndex < lines.Length ? ShortenedString(lines[columnIndex], MAX_COLUMN_SIZE_100) : null;
				dataLineage.TargetColumnName = ++columnIndex < lines.Length ? ShortenedString(GetStringOrNull(lines[columnIndex]), MAX_COLUMN_SIZE_500) : null;
				dataLineage.TargetColumnExternalId = ++columnIndex < lines.Length ? ShortenedString(GetStringOrNull(lines[columnIndex]), 850) : null;
				// Script, Transformation and Description are kept at full length, without
				// ShortenedString.
				dataLineage.Script = ++columnIndex < lines.Length ? GetStringOrNull(lines[columnIndex]) : null;
				// Date, integer and boolean columns go through the typed readers, and a row too
				// short to reach them leaves the field null.
				dataLineage.DbmsCreated = ++columnIndex < lines.Length ? GetDateTimeValueOrNull(lines[columnIndex]) : null;
				dataLineage.DbmsLastModified = ++columnIndex < lines.Length ? GetDateTimeValueOrNull(lines[columnIndex]) : null;
				dataLineage.Transformation = ++columnIndex < lines.Length ? GetStringOrNull(lines[columnIndex]) : null;
				dataLineage.LineFrom = ++columnIndex < lines.Length ? GetIntValueOrNull(lines[columnIndex]) : null;
				dataLineage.LineTo = ++columnIndex < lines.Length ? GetIntValueOrNull(lines[columnIndex]) : null;
				dataLineage.CharFrom = ++columnIndex < lines.Length ? GetIntValueOrNull(lines[columnIndex]) : null;
				dataLineage.CharTo = ++columnIndex < lines.Length ? GetIntValueOrNull(lines[columnIndex]) : null;
				dataLineage.IndexFrom = ++columnIndex < lines.Length ? GetIntValueOrNull(lines[columnIndex]) : null;
				dataLineage.IndexTo = ++columnIndex < lines.Length ? GetIntValueOrNull(lines[columnIndex]) : null;
				dataLineage.IsDirect = ++columnIndex < lines.Length ? GetBoolValueOrNull(lines[columnIndex]) : null;
				dataLineage.Description = ++columnIndex < lines.Length ? GetStringOrNull(lines[columnIndex]) : null;
				var dataLineageModel = dataLineage;
				// Gets the index of the last fixed column, so any cells after Description are read
				// as custom-field values.
				ReadCustomFieldsDataFromClipboardData(dataLineageModel, lines, columnIndex);
				dataLineageData.Add(dataLineageModel);
			}

			return dataLineageData;
		}

		/// <summary>
		/// Public entry for normalizing a List of lineage rows; a null list is ignored.
		/// </summary>
		public static void ConvertEmptyStringsToNulls(List<ImportDataLineageModel> models)
		{
			models?.ForEach((x) => ConvertEmptyStringsToNulls(x));
		}

		/// <summary>
		/// BindingList counterpart used by Validate; it also ignores a null list.
		/// </summary>
		private static void ConvertEmptyStringsToNulls(BindingList<ImportDataLineageModel> dataLineageData)
		{
			if (dataLineageData != null)
				dataLineageData.ForEach((x) => ConvertEmptyStringsToNulls(x));
		}

		/// <summary>
		/// Turns blank string fields into null through GetStringOrNull and zeroes six resolved ids.
		/// Object names and object types for source, processor and target are left as they are.
		/// </summary>
		private static void ConvertEmptyStringsToNulls(ImportDataLineageModel model)
		{
			model.SourceObjectSchema = GetStringOrNull(model.SourceObjectSchema);
			model.SourceObjectExternalId = GetStringOrNull(model.SourceObjectExternalId);
			model.SourceColumnName = GetStringOrNull(model.SourceColumnName);
			model.SourceColumnExternalId = GetStringOrNull(model.SourceColumnExternalId);
			model.ProcessorObjectSchema = GetStringOrNull(model.ProcessorObjectSchema);
			model.ProcessorObjectExternalId = GetStringOrNull(model.ProcessorObjectExternalId);
			model.ProcessorProcessName = GetStringOrNull(model.ProcessorProcessName);
			model.ProcessorProcessExternalId = GetStringOrNull(model.ProcessorProcessExternalId);
			model.TargetObjectSchema = GetStringOrNull(model.TargetObjectSchema);
			model.TargetObjectExternalId = GetStringOrNull(model.TargetObjectExternalId);
			model.TargetColumnName = GetStringOrNull(model.TargetColumnName);
			model.TargetColumnExternalId = GetStringOrNull(model.TargetColumnExternalId);
			model.Script = GetStringOrNull(model.Script);
			model.Transformation = GetStringOrNull(model.Transformation);
			model.Description = GetStringOrNull(model.Description);
			model.SourceDatabaseName = GetStringOrNull(model.SourceDatabaseName);
			model.ProcessorDatabaseName = GetStringOrNull(model.ProcessorDatabaseName);
			model.TargetDatabaseName = GetStringOrNull(model.TargetDatabaseName);
			// Zeroing here makes every Validate start from unresolved rows. ValidateDatabases and
			// the repository lookups then set only the ids they can find.
			model.SourceObjectDatabaseId = 0;
			model.TargetObjectDatabaseId = 0;
			model.SourceObjectId = 0;
			model.TargetObjectId = 0;
			model.SourceColumnId = 0;
			model.TargetColumnId = 0;
		}

		/// <summary>
		/// Resolves pasted source and target database names to repository database ids, matching
		/// each name against a database's Name or Title. Each unknown name puts an error on every
		/// row that uses it and makes the result false. Processor database names are not part of
		/// this lookup.
		/// </summary>
		private static bool ValidateDatabases(BindingList<ImportDataLineageModel> dataLineageData)
		{
			var result = true;

			// Distinct uses ordinal string equality, so "Sales" and "sales" count as two names
			// here.
			var allDatabaseNames = dataLineageData
						.SelectMany(x => new[] { x.SourceDatabaseName, x.TargetDatabaseName }).Distinct()
						.Where(name => !string.IsNullOrWhiteSpace(name)).ToArray();
			// With no named database, every row keeps database ids of 0, which sends all existence
			// checks to the pasted lists.
			if (allDatabaseNames.Length == 0)
				return true;

			// One query fetches every database whose Name or Title is among the pasted names,
			// excluding DatabaseId 0 so that 0 can mean not found. Grouping by DatabaseId keeps
			// one Name/Title pair per id, with nulls turned into String.Empty.
			var databaseNamesAndIdsDictionary = StaticData.UnitOfWork.Database.Query()
				.Where(x=> allDatabaseNames.Contains(x.Name) || allDatabaseNames.Contains(x.Title))
				.Where(x => x.DatabaseId != 0)
				.ToList()
				.GroupBy(x => x.DatabaseId)
				.ToDictionary(group => group.Key,
				group => new PasteInterfaceDatabaseInfo
				{
					Name = group.FirstOrDefault()?.Name ?? String.Empty,
					Title = group.FirstOrDefault()?.Title ?? String.Empty
				});

			// Each pasted name is resolved on its own, so one unknown name does not stop the
			// others from being assigned.
			foreach (var databaseName in allDatabaseNames)
			{
				// Example: a pasted "Sales" that equals the Title of database 7 returns 7. Every
				// row with SourceDatabaseName "Sales" then gets SourceObjectDatabaseId 7, and the
				// target side works the same way.
				var databaseId = GetDatabaseId(databaseNamesAndIdsDictionary, databaseName);
				if (databaseId == 0)
				{
					// An unknown name skips the id assignment, so its rows keep 0 and also fall
					// back to the pasted lists, on top of carrying this error.
					SetDatabaseDoesNotExistsErrors(dataLineageData, databaseName);
					result = false;
					continue;
				}
				
				// Every row is scanned once per resolved name, so the work grows with names times
				// rows.
				foreach (var dataObject in dataLineageData)
				{
					if (dataObject.SourceDatabaseName == databaseName)
						dataObject.SourceObjectDatabaseId = databaseId;

					if (dataObject.TargetDatabaseName == databaseName)
						dataObject.TargetObjectDatabaseId = databaseId;
				}
			}

			return result;
		}

		/// <summary>
		/// Scans linearly and returns the key of the first entry whose Name or Title equals the
		/// name exactly, or 0 when none does.
		/// </summary>
		private static int GetDatabaseId(Dictionary<int, PasteInterfaceDatabaseInfo> databaseNamesAndIdsDictionary,
			string databaseName)
		{
			foreach (var databaseNameAndId in databaseNamesAndIdsDictionary)
			{
				if (databaseNameAndId.Value.Name == databaseName || databaseNameAndId.Value.Title == databaseName)
					return databaseNameAndId.Key;
			}

			return 0;
		}

		/// <summary>
		/// Checks in order that the type is not blank, is already uppercase, and maps through
		/// StringToType to a table-like, report-like or procedure-like type. The first two failures
		/// return at once, so a row gets at most one error on this field. Example: "view" fails the
		/// uppercase test before any mapping.
		/// </summary>
		private static bool ValidateSourceObjectType(ImportDataLineageModel dataObject)
		{
			var result = true;
			var dataObjectPropertyError = (IPropertyErrors)dataObject;
			var propName = "SourceObjectType";

			if (string.IsNullOrWhiteSpace(dataObject.SourceObjectType))
			{
				dataObjectPropertyError?.SetError(propName, $"{propName} cannot be empty", ErrorType.Critical);
				result = false;
				return result;
			}

			// ToUpper uses the current culture, so what counts as uppercase follows that culture's
			// casing rules.
			if (dataObject.SourceObjectType != dataObject.SourceObjectType.ToUpper())
			{
				dataObjectPropertyError?.SetError(propName, $"Object type must be in uppercase", ErrorType.Critical);
				result = false;
				return result;
			}

			var input = SharedObjectTypeEnum.StringToType(dataObject.SourceObjectType);
			if (!(SharedObjectTypeEnum.IsTableLikeObject(input) ||
				SharedObjectTypeEnum.IsReportLikeObject(input) ||
				SharedObjectTypeEnum.IsProcedureLikeObject(input)))
			{
				dataObjectPropertyError?.SetError(propName,
					$"The '" + dataObject.SourceObjectType + "' is not a proper object type value", ErrorType.Critical);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Applies the same three checks as the source type to TargetObjectType.
		/// </summary>
		private static bool ValidateTargetObjectType(ImportDataLineageModel dataObject)
		{
			var result = true;
			var dataObjectPropertyError = (IPropertyErrors)dataObject;
			var propName = "TargetObjectType";

			if (string.IsNullOrWhiteSpace(dataObject.TargetObjectType))
			{
				dataObjectPropertyError?.SetError(propName, $"{propName} cannot be empty", ErrorType.Critical);
				result = false;
				return result;
			}

			if (dataObject.TargetObjectType != dataObject.TargetObjectType.ToUpper())
			{
				dataObjectPropertyError?.SetError(propName, $"Object type must be in uppercase", ErrorType.Critical);
				result = false;
				return result;
			}

			var input = SharedObjectTypeEnum.StringToType(dataObject.TargetObjectType);
			if (!(SharedObjectTypeEnum.IsTableLikeObject(input) ||
				SharedObjectTypeEnum.IsReportLikeObject(input) ||
				SharedObjectTypeEnum.IsProcedureLikeObject(input)))
			{
				dataObjectPropertyError?.SetError(propName,
					$"The '" + dataObject.TargetObjectType + "' is not a proper object type value", ErrorType.Critical);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Applies the same checks to ProcessorObjectType. It is called only from
		/// ValidateProcessorObject, after blank processor fields may have been filled from a
		/// lineage process.
		/// </summary>
		private static bool ValidateProcessorObjectType(ImportDataLineageModel dataObject)
		{
			var result = true;
			var dataObjectPropertyError = (IPropertyErrors)dataObject;
			var propName = "ProcessorObjectType";

			if (string.IsNullOrWhiteSpace(dataObject.ProcessorObjectType))
			{
				dataObjectPropertyError?.SetError(propName, $"{propName} cannot be empty", ErrorType.Critical);
				result = false;
				return result;
			}

			if (dataObject.ProcessorObjectType != dataObject.ProcessorObjectType.ToUpper())
			{
				dataObjectPropertyError?.SetError(propName, $"Object type must be in uppercase", ErrorType.Critical);
				result = false;
				return result;
			}

			var input = SharedObjectTypeEnum.StringToType(dataObject.ProcessorObjectType);
			if (!(SharedObjectTypeEnum.IsTableLikeObject(input) ||
				SharedObjectTypeEnum.IsReportLikeObject(input) ||
				SharedObjectTypeEnum.IsProcedureLikeObject(input)))
			{
				dataObjectPropertyError?.SetError(propName,
					$"The '" + dataObject.ProcessorObjectType + "' is not a proper object type value", ErrorType.Critical);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Looks for the source object in the pasted lists, and runs when no repository database id
		/// was resolved. The branch follows the type: report-like first, then procedure-like, then
		/// CustomInterfaceObject, then table-like, and any other type fails. Matching uses ==, so a
		/// null schema matches only a null schema.
		/// </summary>
		private static bool ValidateSourceObjectExists(ImportDataLineageModel importDataLineageModel,
			List<ImportTablesModel> tables, List<ImportProceduresModel> procedures, List<ImportReportsModel> reports)
		{
			var doesObjectExist = true;
			var dataObjectPropertyError = (IPropertyErrors)importDataLineageModel;
			var propName = "SourceObjectName";
			var sourceObjectType = SharedObjectTypeEnum.StringToType(importDataLineageModel.SourceObjectType);

			if (SharedObjectTypeEnum.IsReportLikeObject(sourceObjectType))
			{
				// Without an external id, the report must match on database, schema, name and type
				// and must itself have no external id. With an external id, database, external id
				// and type are enough, and schema and name are ignored.
				doesObjectExist &= string.IsNullOrWhiteSpace(importDataLineageModel.SourceObjectExternalId)
					? reports.Any(x =>
						string.IsNullOrWhiteSpace(x.ExternalId) &&
						x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
						x.ReportSchema == importDataLineageModel.SourceObjectSchema &&
						x.ReportName == importDataLineageModel.SourceObjectName &&
						x.ObjectType == importDataLineageModel.SourceObjectType)
					: reports.Any(x =>
						x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
						x.ExternalId == importDataLineageModel.SourceObjectExternalId &&
						x.ObjectType == importDataLineageModel.SourceObjectType);
			}
			else if (SharedObjectTypeEnum.IsProcedureLikeObject(sourceObjectType))
			{
				doesObjectExist &= procedures.Any(x =>
					x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
					x.ProcedureSchema == importDataLineageModel.SourceObjectSchema &&
					x.ProcedureName == importDataLineageModel.SourceObjectName &&
					x.ObjectType == importDataLineageModel.SourceObjectType);
			}
			else if (sourceObjectType == SharedObjectTypeEnum.ObjectType.CustomInterfaceObject)
			{
				// This branch comes before the table-like one, so a CustomInterfaceObject always
				// takes this external-id-aware match and never reaches the plain schema and name
				// match.
				doesObjectExist &= string.IsNullOrWhiteSpace(importDataLineageModel.SourceObjectExternalId)
					? tables.Any(x =>
						string.IsNullOrWhiteSpace(x.ExternalId) &&
						x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
						x.TableSchema == importDataLineageModel.SourceObjectSchema &&
						x.TableName == importDataLineageModel.SourceObjectName &&
						x.ObjectType == importDataLineageModel.SourceObjectType)
					: tables.Any(x =>
						x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
						x.ExternalId == importDataLineageModel.SourceObjectExternalId &&
						x.ObjectType == importDataLineageModel.SourceObjectType);
			}
			else if (SharedObjectTypeEnum.IsTableLikeObject(sourceObjectType))
			{
				// Table-like objects have no external-id path here; they match on database,
				// schema, name and type.
				doesObjectExist &= tables.Any(x =>
					x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
					x.TableSchema == importDataLineageModel.SourceObjectSchema &&
					x.TableName == importDataLineageModel.SourceObjectName &&
					x.ObjectType == importDataLineageModel.SourceObjectType);
			}
			else
			{
				doesObjectExist = false;
			}

			// The error goes on SourceObjectName whichever field caused the miss.
			if (!doesObjectExist && dataObjectPropertyError != null)
			{
				dataObjectPropertyError.SetError(propName, "Data Lineage indicates not existing object", ErrorType.Critical);
			}

			return doesObjectExist;
		}

		/// <summary>
		/// Processor counterpart of the source lookup, run for every row. Its report-like,
		/// procedure-like and table-like branches compare no database name, so a processor matches
		/// an object with that schema and name in any pasted database. Only the
		/// CustomInterfaceObject branch compares ProcessorDatabaseName.
		/// </summary>
		private static bool ValidateProcessorObjectExists(ImportDataLineageModel importDataLineageModel,
			List<ImportTablesModel> tables, List<ImportProceduresModel> procedures, List<ImportReportsModel> reports)
		{
			var doesObjectExist = true;
			var dataObjectPropertyError = (IPropertyErrors)importDataLineageModel;
			var propName = "ProcessorObjectName";
			var processorObjectType = SharedObjectTypeEnum.StringToType(importDataLineageModel.ProcessorObjectType);

			if (SharedObjectTypeEnum.IsReportLikeObject(processorObjectType))
			{
				doesObjectExist &= string.IsNullOrWhiteSpace(importDataLineageModel.ProcessorObjectExternalId)
					? reports.Any(x =>
						string.IsNullOrWhiteSpace(x.ExternalId)
						&& x.ReportSchema == importDataLineageModel.ProcessorObjectSchema
						&& x.ReportName == importDataLineageModel.ProcessorObjectName
						&& x.ObjectType == importDataLineageModel.ProcessorObjectType)
					: reports.Any(x =>
						x.ExternalId == importDataLineageModel.ProcessorObjectExternalId
						&& x.ObjectType == importDataLineageModel.ProcessorObjectType);

			}
			else if (SharedObjectTypeEnum.IsProcedureLikeObject(processorObjectType))
			{
				doesObjectExist &= procedures.Any(x =>
						x.ProcedureSchema == importDataLineageModel.ProcessorObjectSchema
						&& x.ProcedureName == importDataLineageModel.ProcessorObjectName
						&& x.ObjectType == importDataLineageModel.ProcessorObjectType);
			}
			else if (processorObjectType == SharedObjectTypeEnum.ObjectType.CustomInterfaceObject)
			{
				doesObjectExist &= string.IsNullOrWhiteSpace(importDataLineageModel.ProcessorObjectExternalId)
					? tables.Any(x =>
						string.IsNullOrWhiteSpace(x.ExternalId) &&
						x.DatabaseName == importDataLineageModel.ProcessorDatabaseName &&
						x.TableSchema == importDataLineageModel.ProcessorObjectSchema &&
						x.TableName == importDataLineageModel.ProcessorObjectName &&
						x.ObjectType == importDataLineageModel.ProcessorObjectType)
					: tables.Any(x =>
						x.DatabaseName == importDataLineageModel.ProcessorDatabaseName
						&& x.ExternalId == importDataLineageModel.ProcessorObjectExternalId
						&& x.ObjectType == importDataLineageModel.ProcessorObjectType);
			}
			else if (SharedObjectTypeEnum.IsTableLikeObject(processorObjectType))
			{
				doesObjectExist &= tables.Any(x =>
						x.TableSchema == importDataLineageModel.ProcessorObjectSchema
						&& x.TableName == importDataLineageModel.ProcessorObjectName
						&& x.ObjectType == importDataLineageModel.ProcessorObjectType);
			}
			else
			{
				doesObjectExist = false;
			}

			if (!doesObjectExist && dataObjectPropertyError != null)
			{
				dataObjectPropertyError.SetError(propName, "Data Lineage indicates not existing object", ErrorType.Critical);
			}

			return doesObjectExist;
		}

		/// <summary>
		/// Target counterpart of ValidateSourceObjectExists. It uses the same branch order and
		/// matching rules on the target fields and puts the error on TargetObjectName.
		/// </summary>
		private static bool ValidateTargetObjectExists(ImportDataLineageModel importDataLineageModel, List<ImportTablesModel> tables, List<ImportProceduresModel> procedures, List<ImportReportsModel> reports)
		{
			var doesObjectExist = true;
			var dataObjectPropertyError = (IPropertyErrors)importDataLineageModel;
			var propName = "TargetObjectName";
			var targetObjectType = SharedObjectTypeEnum.StringToType(importDataLineageModel.TargetObjectType);

			if (SharedObjectTypeEnum.IsReportLikeObject(targetObjectType))
			{
				doesObjectExist &= string.IsNullOrWhiteSpace(importDataLineageModel.TargetObjectExternalId)
					? reports.Any(x =>
						string.IsNullOrWhiteSpace(x.ExternalId) &&
						x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
						x.ReportSchema == importDataLineageModel.TargetObjectSchema &&
						x.ReportName == importDataLineageModel.TargetObjectName &&
						x.ObjectType == importDataLineageModel.TargetObjectType)
					: reports.Any(x =>
						x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
						x.ExternalId == importDataLineageModel.TargetObjectExternalId &&
						x.ObjectType == importDataLineageModel.TargetObjectType);
			}
			else if (SharedObjectTypeEnum.IsProcedureLikeObject(targetObjectType))
			{
				doesObjectExist &= procedures.Any(x =>
						x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
						x.ProcedureSchema == importDataLineageModel.TargetObjectSchema &&
						x.ProcedureName == importDataLineageModel.TargetObjectName &&
						x.ObjectType == importDataLineageModel.TargetObjectType);
			}
			else if (targetObjectType == SharedObjectTypeEnum.ObjectType.CustomInterfaceObject)
			{
				doesObjectExist &= string.IsNullOrWhiteSpace(importDataLineageModel.TargetObjectExternalId)
					? tables.Any(x =>
						string.IsNullOrWhiteSpace(x.ExternalId) &&
						x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
						x.TableSchema == importDataLineageModel.TargetObjectSchema &&
						x.TableName == importDataLineageModel.TargetObjectName &&
						x.ObjectType == importDataLineageModel.TargetObjectType)
					: tables.Any(x =>
						x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
						x.ExternalId == importDataLineageModel.TargetObjectExternalId &&
						x.ObjectType == importDataLineageModel.TargetObjectType);
			}
			else if (SharedObjectTypeEnum.IsTableLikeObject(targetObjectType))
			{
				doesObjectExist &= tables.Any(x =>
						x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
						x.TableSchema == importDataLineageModel.TargetObjectSchema &&
						x.TableName == importDataLineageModel.TargetObjectName &&
						x.ObjectType == importDataLineageModel.TargetObjectType);
			}
			else
			{
				doesObjectExist = false;
			}

			if (!doesObjectExist && dataObjectPropertyError != null)
			{
				dataObjectPropertyError.SetError(propName, "Data Lineage indicates not existing object", ErrorType.Critical);
			}
			return doesObjectExist;
		}

		/// <summary>
		/// Source and target column names must be given together or not at all. Both blank passes,
		/// and exactly one blank puts an error on the blank side.
		/// </summary>
		private static bool ValidateObjectColumnNameIsNullOrWhiteSpace(ImportDataLineageModel importDataLineageModel)
		{
			bool result = true;

			var dataObjectPropertyError = (IPropertyErrors)importDataLineageModel;
			var sourceProp = "SourceColumnName";
			var targetProp = "TargetColumnName";

			if (string.IsNullOrWhiteSpace(importDataLineageModel.SourceColumnName) &&
				string.IsNullOrWhiteSpace(importDataLineageModel.TargetColumnName))
			{
				return result;
			}

			if (!string.IsNullOrWhiteSpace(importDataLineageModel.SourceColumnName) &&
				string.IsNullOrWhiteSpace(importDataLineageModel.TargetColumnName))
			{
				dataObjectPropertyError?.SetError(targetProp, $"{targetProp} cannot be empty", ErrorType.Critical);
				result = false;
				return result;
			}

			if (string.IsNullOrWhiteSpace(importDataLineageModel.SourceColumnName) &&
				!string.IsNullOrWhiteSpace(importDataLineageModel.TargetColumnName))
			{
				dataObjectPropertyError?.SetError(sourceProp, $"{sourceProp} cannot be empty", ErrorType.Critical);
				result = false;
				return result;
			}

			return result;
		}

		/// <summary>
		/// Marks every row whose source or target database name equals name. A row using the same
		/// unknown name on both sides gets both errors. The method always returns false; the caller
		/// sets its own result instead.
		/// </summary>
		private static bool SetDatabaseDoesNotExistsErrors(BindingList<ImportDataLineageModel> dataLineageData, string name)
		
		{
			foreach (var dataObject in dataLineageData)
			{
				var dataObjectPropertyError = (IPropertyErrors)dataObject;

				if (dataObject.SourceDatabaseName == name)
				{
					var propName = "SourceDatabaseName";
					dataObjectPropertyError?.SetError(propName, $"{propName} does not exist", ErrorType.Critical);
				}

				if (dataObject.TargetDatabaseName == name)
				{
					var propName = "TargetDatabaseName";
					dataObjectPropertyError?.SetError(propName, $"{propName} does not exist", ErrorType.Critical);
				}
			}
			return false;
		}

		/// <summary>
		/// Asks the repository to resolve object, column and parameter ids for rows whose database
		/// was found. Rows are grouped by side and by table-like, report-like or procedure-like
		/// type, and each non-empty group goes to the matching repository method. Columns are
		/// looked up only for rows whose object id is now above 0, and parameters only for those
		/// rows whose column id is still 0 or less. That order lets a name that is not a column
		/// still resolve as a parameter.
		/// </summary>
		private static void SetListsOfMissingObjectsFromDiffrentDatabases(BindingList<ImportDataLineageModel> dataLineageData)
		{
			// Validate reset the object ids to 0, so the repository calls below are what give them
			// values in this run; the filters after them read those values.
			var updateSourceTableId = dataLineageData
										.Where(obj => obj.SourceObjectDatabaseId > 0 && !String.IsNullOrWhiteSpace(obj.SourceObjectName) &&
										SharedObjectTypeEnum.IsTableLikeObject(SharedObjectTypeEnum.StringToType(obj.SourceObjectType)))
										.ToList();

			var updateSourceReportId = dataLineageData
										.Where(obj => obj.SourceObjectDatabaseId > 0 && !String.IsNullOrWhiteSpace(obj.SourceObjectName) &&
										SharedObjectTypeEnum.IsReportLikeObject(SharedObjectTypeEnum.StringToType(obj.SourceObjectType)))
										.ToList();

			var updateSourceProcId = dataLineageData
										.Where(obj => obj.SourceObjectDatabaseId > 0 && !String.IsNullOrWhiteSpace(obj.SourceObjectName) &&
										SharedObjectTypeEnum.IsProcedureLikeObject(SharedObjectTypeEnum.StringToType(obj.SourceObjectType)))
										.ToList();

			var updateTargetTableId = dataLineageData
										.Where(obj => obj.TargetObjectDatabaseId > 0 && !String.IsNullOrWhiteSpace(obj.TargetObjectName) &&
										SharedObjectTypeEnum.IsTableLikeObject(SharedObjectTypeEnum.StringToType(obj.TargetObjectType)))
										.ToList();

			var updateTargetReportId = dataLineageData
										.Where(obj => obj.TargetObjectDatabaseId > 0 && !String.IsNullOrWhiteSpace(obj.TargetObjectName) &&
										SharedObjectTypeEnum.IsReportLikeObject(SharedObjectTypeEnum.StringToType(obj.TargetObjectType)))
										.ToList();

			var updateTargetProcId = dataLineageData
										.Where(obj => obj.TargetObjectDatabaseId > 0 && !String.IsNullOrWhiteSpace(obj.TargetObjectName) &&
										SharedObjectTypeEnum.IsProcedureLikeObject(SharedObjectTypeEnum.StringToType(obj.TargetObjectType)))
										.ToList();

			// An empty group skips its repository call entirely.
			if (updateSourceTableId.Any())
			{
				StaticData.UnitOfWork.Table.SetSourceObjectsId(updateSourceTableId);
			}
			if (updateSourceProcId.Any())
			{
				StaticData.UnitOfWork.Procedure.SetSourceObjectsId(updateSourceProcId);
			}
			if (updateSourceReportId.Any())
			{
				StaticData.UnitOfWork.Report.SetSourceObjectsId(updateSourceReportId);
			}
			if (updateTargetTableId.Any())
			{
				StaticData.UnitOfWork.Table.SetTargetObjectsId(updateTargetTableId);
			}
			if (updateTargetProcId.Any())
			{
				StaticData.UnitOfWork.Procedure.SetTargetObjectsId(updateTargetProcId);
			}
			if (updateTargetReportId.Any())
			{
				StaticData.UnitOfWork.Report.SetTargetObjectsId(updateTargetReportId);
			}

			// Runs after the object lookups because it filters on the object ids they just set.
			var updateSourceColumn = dataLineageData
						.Where(obj => obj.SourceObjectId > 0 && !String.IsNullOrWhiteSpace(obj.SourceColumnName))
						.ToList();

			var updateTargetColumn = dataLineageData
							.Where(obj => obj.TargetObjectId > 0 && !String.IsNullOrWhiteSpace(obj.TargetColumnName))
							.ToList();

			if (updateSourceColumn.Any())
			{
				StaticData.UnitOfWork.Column.GetSourceColumnsId(updateSourceColumn);
			}
			if (updateTargetColumn.Any())
			{
				StaticData.UnitOfWork.Column.SetTargetColumnsId(updateTargetColumn);
			}

			// The parameter lookup covers column names that the column lookup left with an id of 0
			// or less.
			var updateSourceParameter = dataLineageData
							.Where(obj => obj.SourceObjectId > 0 && !String.IsNullOrWhiteSpace(obj.SourceColumnName) && obj.SourceColumnId <= 0)
							.ToList();

			var updateTargetParameter = dataLineageData
							.Where(obj => obj.TargetObjectId > 0 && !String.IsNullOrWhiteSpace(obj.TargetColumnName) && obj.TargetColumnId <= 0)
							.ToList();

			if (updateSourceParameter.Any())
			{
				StaticData.UnitOfWork.Parameter.SetSourceParametersId(updateSourceParameter);
			}
			if (updateTargetParameter.Any())
			{
				StaticData.UnitOfWork.Parameter.SetTargetParametersId(updateTargetParameter);
			}
		}

		/// <summary>
		/// Checks that the source object name is given, then that the object and column exist. With
		/// SourceObjectDatabaseId 0 it uses the pasted lists and checks the column only once the
		/// object is found and a column name is given. With a resolved database it relies on the
		/// repository-set ids: a negative object id marks the object missing, and a positive object
		/// id with a column id of 0 or less marks the column missing.
		/// </summary>
		private static bool ValidateSourceObjectName(ImportDataLineageModel dataObject,
		List<ImportTablesModel> tablesData,
		List<ImportProceduresModel> proceduresData,
		List<ImportReportsModel> reportsData,
		List<ImportColumnsModel> columnsData,
		List<ImportParametersModel> parametersData)
		{
			var result = true;
			var dataObjectPropertyError = (IPropertyErrors)dataObject;
			var propName = "SourceObjectName";

			if (string.IsNullOrWhiteSpace(dataObject.SourceObjectName))
			{
				dataObjectPropertyError?.SetError(propName, $"{propName} cannot be empty", ErrorType.Critical);
				result = false;
			}

			if (!result)
			{
				return result;
			}

			// A database id of 0 means the database name was blank or unknown, and both cases send
			// the check to the pasted lists.
			if (dataObject.SourceObjectDatabaseId == 0)
			{
				result &= ValidateSourceObjectExists(dataObject, tablesData, proceduresData, reportsData);
				if (!result || String.IsNullOrWhiteSpace(dataObject.SourceColumnName))
				{
					return result;
				}
				result &= ValidateSourceColumnExists(dataObject, columnsData, parametersData);
			}
			else if (dataObject.SourceObjectId < 0)
			{
				dataObject.SetError(propName, $"{propName} does not exists", ErrorType.Critical);
				result = false;
			}
			else if (!String.IsNullOrWhiteSpace(dataObject.SourceColumnName)
					&& dataObject.SourceObjectId > 0
					&& dataObject.SourceColumnId <= 0)
			{
				// This error goes on SourceColumnName rather than on SourceObjectName.
				var propName2 = "SourceColumnName";
				dataObject.SetError(propName2, $"{propName2} does not exists", ErrorType.Critical);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Looks for the source column among the pasted columns and parameters. It branches on
		/// object type in the same order as the object lookup and puts any error on
		/// SourceColumnName.
		/// </summary>
		private static bool ValidateSourceColumnExists(ImportDataLineageModel importDataLineageModel, List<ImportColumnsModel> columns, List<ImportParametersModel> parameters)
		{
			var result = true;
			var dataObjectPropertyError = (IPropertyErrors)importDataLineageModel;
			var propName = "SourceColumnName";
			var sourceObjectType = SharedObjectTypeEnum.StringToType(importDataLineageModel.SourceObjectType);

			if (SharedObjectTypeEnum.IsReportLikeObject(sourceObjectType))
			{
				var existsInColumns = false;
				var existsInParameters = false;
				// Report-like and CustomInterfaceObject sources match columns in one of four
				// cases, set by which of the column and object external ids are given. Example:
				// column external id "C1" with no object external id needs a pasted column that
				// has no object external id and the same database, column external id, schema,
				// object name and type; the column name is not compared.
				if (String.IsNullOrWhiteSpace(importDataLineageModel.SourceColumnExternalId) && String.IsNullOrWhiteSpace(importDataLineageModel.SourceObjectExternalId))
				{
					existsInColumns = existsInColumns |= columns.Any(x => 
						string.IsNullOrWhiteSpace(x.ColumnExternalId) && 
						string.IsNullOrWhiteSpace(x.ObjectExternalId) &&
						x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
						x.ColumnName == importDataLineageModel.SourceColumnName && 
						x.ObjectSchema == importDataLineageModel.SourceObjectSchema &&
						x.ObjectName == importDataLineageModel.SourceObjectName && 
						x.ObjectObjectType == importDataLineageModel.SourceObjectType);
				}
				else if (!String.IsNullOrWhiteSpace(importDataLineageModel.SourceColumnExternalId) && !String.IsNullOrWhiteSpace(importDataLineageModel.SourceObjectExternalId))
				{
					// When both external ids are given, they identify the column together with
					// database and type, and names and schema are ignored.
					existsInColumns = columns.Any(x =>
						x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
						x.ColumnExternalId == importDataLineageModel.SourceColumnExternalId &&
						x.ObjectExternalId == importDataLineageModel.SourceObjectExternalId && 
						x.ObjectObjectType == importDataLineageModel.SourceObjectType);
				}
				else if (String.IsNullOrWhiteSpace(importDataLineageModel.SourceColumnExternalId) && !String.IsNullOrWhiteSpace(importDataLineageModel.SourceObjectExternalId))
				{
					// When only the object external id is given, the column must itself have no
					// external id and match by name under that object.
					existsInColumns = columns.Any(x =>
						string.IsNullOrWhiteSpace(x.ColumnExternalId) &&
						x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
						x.ObjectExternalId == importDataLineageModel.SourceObjectExternalId && 
						x.ObjectObjectType == importDataLineageModel.SourceObjectType && 
						x.ColumnName == importDataLineageModel.SourceColumnName);
				}
				else if (!String.IsNullOrWhiteSpace(importDataLineageModel.SourceColumnExternalId) && String.IsNullOrWhiteSpace(importDataLineageModel.SourceObjectExternalId))
				{
					existsInColumns = columns.Any(x =>
						string.IsNullOrWhiteSpace(x.ObjectExternalId) &&
						x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
						x.ColumnExternalId == importDataLineageModel.SourceColumnExternalId &&
						x.ObjectSchema == importDataLineageModel.SourceObjectSchema &&
						x.ObjectName == importDataLineageModel.SourceObjectName &&
						x.ObjectObjectType == importDataLineageModel.SourceObjectType);
				}

				// A report-like source also passes on a matching pasted parameter, so report
				// columns and report parameters are both accepted.
				existsInParameters = String.IsNullOrWhiteSpace(importDataLineageModel.SourceObjectExternalId)
				? parameters.Any(x =>
					String.IsNullOrWhiteSpace(importDataLineageModel.SourceObjectExternalId) &&
					x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
					x.ObjectSchema == importDataLineageModel.SourceObjectSchema &&
					x.ObjectName == importDataLineageModel.SourceObjectName &&
					x.ObjectObjectType == importDataLineageModel.SourceObjectType)
				: parameters.Any(x =>
					x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
					x.ObjectExternalId == importDataLineageModel.SourceObjectExternalId &&
					x.ObjectObjectType == importDataLineageModel.SourceObjectType);

				result &= existsInColumns || existsInParameters;
			}
			else if (SharedObjectTypeEnum.IsProcedureLikeObject(sourceObjectType))
			{
				// Procedure-like sources are checked only against parameters, matching
				// ParameterName against SourceColumnName.
				result &= parameters.Any(x =>
					x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
					x.ParameterName == importDataLineageModel.SourceColumnName &&
					x.ObjectSchema == importDataLineageModel.SourceObjectSchema &&
					x.ObjectName == importDataLineageModel.SourceObjectName &&
					x.ObjectObjectType == importDataLineageModel.SourceObjectType);
			}
			else if (sourceObjectType == SharedObjectTypeEnum.ObjectType.CustomInterfaceObject)
			{
				// Uses the same four external-id cases as report-like sources, but with no
				// parameter fallback.
				var columnExists = false;
				if (String.IsNullOrWhiteSpace(importDataLineageModel.SourceColumnExternalId) && String.IsNullOrWhiteSpace(importDataLineageModel.SourceObjectExternalId))
				{
					columnExists = columnExists |= columns.Any(x =>
						string.IsNullOrWhiteSpace(x.ColumnExternalId) &&
						string.IsNullOrWhiteSpace(x.ObjectExternalId) &&
						x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
						x.ColumnName == importDataLineageModel.SourceColumnName &&
						x.ObjectSchema == importDataLineageModel.SourceObjectSchema &&
						x.ObjectName == importDataLineageModel.SourceObjectName &&
						x.ObjectObjectType == importDataLineageModel.SourceObjectType);
				}
				else if (!String.IsNullOrWhiteSpace(importDataLineageModel.SourceColumnExternalId) && !String.IsNullOrWhiteSpace(importDataLineageModel.SourceObjectExternalId))
				{
					columnExists = columns.Any(x =>
						x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
						x.ColumnExternalId == importDataLineageModel.SourceColumnExternalId &&
						x.ObjectExternalId == importDataLineageModel.SourceObjectExternalId &&
						x.ObjectObjectType == importDataLineageModel.SourceObjectType);
				}
				else if (String.IsNullOrWhiteSpace(importDataLineageModel.SourceColumnExternalId) && !String.IsNullOrWhiteSpace(importDataLineageModel.SourceObjectExternalId))
				{
					columnExists = columns.Any(x =>
						string.IsNullOrWhiteSpace(x.ColumnExternalId) &&
						x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
						x.ObjectExternalId == importDataLineageModel.SourceObjectExternalId &&
						x.ObjectObjectType == importDataLineageModel.SourceObjectType &&
						x.ColumnName == importDataLineageModel.SourceColumnName);
				}
				else if (!String.IsNullOrWhiteSpace(importDataLineageModel.SourceColumnExternalId) && 
					String.IsNullOrWhiteSpace(importDataLineageModel.SourceObjectExternalId))
				{
					columnExists = columns.Any(x =>
						string.IsNullOrWhiteSpace(x.ObjectExternalId) &&
						x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
						x.ColumnExternalId == importDataLineageModel.SourceColumnExternalId &&
						x.ObjectSchema == importDataLineageModel.SourceObjectSchema &&
						x.ObjectName == importDataLineageModel.SourceObjectName &&
						x.ObjectObjectType == importDataLineageModel.SourceObjectType);
				}

				result &= columnExists;
			}
			else if (SharedObjectTypeEnum.IsTableLikeObject(sourceObjectType))
			{
				// Table-like sources match a column on database, column name, schema, object name
				// and type.
				result &= columns.Any(x =>
					x.DatabaseName == importDataLineageModel.SourceDatabaseName &&
					x.ColumnName == importDataLineageModel.SourceColumnName &&
					x.ObjectSchema == importDataLineageModel.SourceObjectSchema &&
					x.ObjectName == importDataLineageModel.SourceObjectName &&
					x.ObjectObjectType == importDataLineageModel.SourceObjectType);
			}
			else
			{
				result = false;
			}

			if (!result && dataObjectPropertyError != null)
			{
				dataObjectPropertyError.SetError(propName, "Data Lineage indicates not existing object", ErrorType.Critical);
			}
			return result;
		}

		/// <summary>
		/// Target counterpart of ValidateSourceColumnExists. It applies the same branches and cases
		/// to the target fields and puts any error on TargetColumnName.
		/// </summary>
		private static bool ValidateTargetColumnExists(ImportDataLineageModel importDataLineageModel, List<ImportColumnsModel> columns, List<ImportParametersModel> parameters)
		{
			var result = true;
			var dataObjectPropertyError = (IPropertyErrors)importDataLineageModel;
			var propName = "TargetColumnName";
			var targetObjectType = SharedObjectTypeEnum.StringToType(importDataLineageModel.TargetObjectType);

			if (SharedObjectTypeEnum.IsReportLikeObject(targetObjectType))
			{
				var existsInColumns = false;
				var existsInParameters = false;
				if (String.IsNullOrWhiteSpace(importDataLineageModel.TargetColumnExternalId) && String.IsNullOrWhiteSpace(importDataLineageModel.TargetObjectExternalId))
				{
					existsInColumns = existsInColumns |= columns.Any(x =>
						string.IsNullOrWhiteSpace(x.ColumnExternalId) &&
						string.IsNullOrWhiteSpace(x.ObjectExternalId) &&
						x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
						x.ColumnName == importDataLineageModel.TargetColumnName &&
						x.ObjectSchema == importDataLineageModel.TargetObjectSchema &&
						x.ObjectName == importDataLineageModel.TargetObjectName &&
						x.ObjectObjectType == importDataLineageModel.TargetObjectType);
				}
				else if (!String.IsNullOrWhiteSpace(importDataLineageModel.TargetColumnExternalId) && !String.IsNullOrWhiteSpace(importDataLineageModel.TargetObjectExternalId))
				{
					existsInColumns = columns.Any(x => 
						x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
						x.ColumnExternalId == importDataLineageModel.TargetColumnExternalId &&
						x.ObjectExternalId == importDataLineageModel.TargetObjectExternalId && 
						x.ObjectObjectType == importDataLineageModel.TargetObjectType);
				}
				else if (String.IsNullOrWhiteSpace(importDataLineageModel.TargetColumnExternalId) && !String.IsNullOrWhiteSpace(importDataLineageModel.TargetObjectExternalId))
				{
					existsInColumns = columns.Any(x =>
						String.IsNullOrWhiteSpace(x.ColumnExternalId) && 
						x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
						x.ObjectExternalId == importDataLineageModel.TargetObjectExternalId && 
						x.ObjectObjectType == importDataLineageModel.TargetObjectType && 
						x.ColumnName == importDataLineageModel.TargetColumnName);
				}
				else if (!String.IsNullOrWhiteSpace(importDataLineageModel.TargetColumnExternalId) && String.IsNullOrWhiteSpace(importDataLineageModel.TargetObjectExternalId))
				{
					existsInColumns = columns.Any(x => 
						string.IsNullOrWhiteSpace(x.ObjectExternalId) &&
						x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
						x.ColumnExternalId == importDataLineageModel.TargetColumnExternalId && 
						x.ObjectSchema == importDataLineageModel.TargetObjectSchema && 
						x.ObjectName == importDataLineageModel.TargetObjectName && 
						x.ObjectObjectType == importDataLineageModel.TargetObjectType);
				}

				existsInParameters = String.IsNullOrWhiteSpace(importDataLineageModel.TargetObjectExternalId)
				? parameters.Any(x =>
					String.IsNullOrWhiteSpace(importDataLineageModel.TargetObjectExternalId) &&
					x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
					x.ObjectSchema == importDataLineageModel.TargetObjectSchema &&
					x.ObjectName == importDataLineageModel.TargetObjectName &&
					x.ObjectObjectType == importDataLineageModel.TargetObjectType)
				: parameters.Any(x =>
					x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
					x.ObjectExternalId == importDataLineageModel.TargetObjectExternalId &&
					x.ObjectObjectType == importDataLineageModel.TargetObjectType);

				result &= existsInColumns || existsInParameters;
			}
			else if (SharedObjectTypeEnum.IsProcedureLikeObject(targetObjectType))
			{
				result &= parameters.Any(x =>
					x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
					x.ParameterName == importDataLineageModel.TargetColumnName &&
					x.ObjectSchema == importDataLineageModel.TargetObjectSchema &&
					x.ObjectName == importDataLineageModel.TargetObjectName &&
					x.ObjectObjectType == importDataLineageModel.TargetObjectType);
			}
			else if (targetObjectType == SharedObjectTypeEnum.ObjectType.CustomInterfaceObject)
			{
				var columnExists = false;
				if (String.IsNullOrWhiteSpace(importDataLineageModel.TargetColumnExternalId) && String.IsNullOrWhiteSpace(importDataLineageModel.TargetObjectExternalId))
				{
					columnExists = columnExists |= columns.Any(x =>
						string.IsNullOrWhiteSpace(x.ColumnExternalId) &&
						string.IsNullOrWhiteSpace(x.ObjectExternalId) &&
						x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
						x.ColumnName == importDataLineageModel.TargetColumnName &&
						x.ObjectSchema == importDataLineageModel.TargetObjectSchema &&
						x.ObjectName == importDataLineageModel.TargetObjectName &&
						x.ObjectObjectType == importDataLineageModel.TargetObjectType);
				}
				else if (!String.IsNullOrWhiteSpace(importDataLineageModel.TargetColumnExternalId) && !String.IsNullOrWhiteSpace(importDataLineageModel.TargetObjectExternalId))
				{
					columnExists = columns.Any(x =>
						x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
						x.ColumnExternalId == importDataLineageModel.TargetColumnExternalId &&
						x.ObjectExternalId == importDataLineageModel.TargetObjectExternalId &&
						x.ObjectObjectType == importDataLineageModel.TargetObjectType);
				}
				else if (String.IsNullOrWhiteSpace(importDataLineageModel.TargetColumnExternalId) && !String.IsNullOrWhiteSpace(importDataLineageModel.TargetObjectExternalId))
				{
					columnExists = columns.Any(x =>
						string.IsNullOrWhiteSpace(x.ColumnExternalId) &&
						x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
						x.ObjectExternalId == importDataLineageModel.TargetObjectExternalId &&
						x.ObjectObjectType == importDataLineageModel.TargetObjectType &&
						x.ColumnName == importDataLineageModel.TargetColumnName);
				}
				else if (!String.IsNullOrWhiteSpace(importDataLineageModel.TargetColumnExternalId) &&
					String.IsNullOrWhiteSpace(importDataLineageModel.TargetObjectExternalId))
				{
					columnExists = columns.Any(x =>
						string.IsNullOrWhiteSpace(x.ObjectExternalId) &&
						x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
						x.ColumnExternalId == importDataLineageModel.TargetColumnExternalId &&
						x.ObjectSchema == importDataLineageModel.TargetObjectSchema &&
						x.ObjectName == importDataLineageModel.TargetObjectName &&
						x.ObjectObjectType == importDataLineageModel.TargetObjectType);
				}

				result &= columnExists;
			}
			else if (SharedObjectTypeEnum.IsTableLikeObject(targetObjectType))
			{
				result &= columns.Any(x =>
					x.DatabaseName == importDataLineageModel.TargetDatabaseName &&
					x.ColumnName == importDataLineageModel.TargetColumnName &&
					x.ObjectSchema == importDataLineageModel.TargetObjectSchema &&
					x.ObjectName == importDataLineageModel.TargetObjectName &&
					x.ObjectObjectType == importDataLineageModel.TargetObjectType);
			}
			else
			{
				result = false;
			}

			if (!result && dataObjectPropertyError != null)
			{
				dataObjectPropertyError.SetError(propName, "Data Lineage indicates not existing object", ErrorType.Critical);
			}
			return result;
		}

		/// <summary>
		/// Target counterpart of ValidateSourceObjectName. A blank name returns at once, a database
		/// id of 0 uses the pasted lists, and a resolved database relies on the repository-set
		/// object and column ids.
		/// </summary>
		private static bool ValidateTargetObjectName(ImportDataLineageModel dataObject,
		List<ImportTablesModel> tablesData,
		List<ImportProceduresModel> proceduresData,
		List<ImportReportsModel> reportsData,
		List<ImportColumnsModel> columnsData,
		List<ImportParametersModel> parametersData)
		{
			var result = true;
			var dataObjectPropertyError = (IPropertyErrors)dataObject;
			var propName = "TargetObjectName";

			if (string.IsNullOrWhiteSpace(dataObject.TargetObjectName))
			{
				dataObjectPropertyError?.SetError(propName, $"{propName} cannot be empty", ErrorType.Critical);
				result = false;
				return result;
			}

			// Only a database id of 0 takes the pasted-list path. For a resolved database,
			// existence is judged from TargetObjectId and TargetColumnId.
			if (dataObject.TargetObjectDatabaseId == 0)
			{
				result &= ValidateTargetObjectExists(dataObject, tablesData, proceduresData, reportsData);
				if(!result || String.IsNullOrWhiteSpace(dataObject.TargetColumnName))
				{
					return result;
				}
				result &= ValidateTargetColumnExists(dataObject, columnsData, parametersData);
			}
			else if (dataObject.TargetObjectId < 0)
			{
				dataObject?.SetError(propName, $"{propName} does not exists", ErrorType.Critical);
				result = false;
			}
			else if (!String.IsNullOrWhiteSpace(dataObject.TargetColumnName) 
					&& dataObject.TargetObjectId > 0
					&& dataObject.TargetColumnId <= 0)
			{
				var propName2 = "TargetColumnName";
				dataObject?.SetError(propName2, $"{propName2} does not exists", ErrorType.Critical);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// A blank processor name fails at once; otherwise the processor must exist among the
		/// pasted tables, procedures or reports.
		/// </summary>
		private static bool ValidateProcessorObjectName(ImportDataLineageModel dataObject, List<ImportTablesModel> tablesData, List<ImportProceduresModel> proceduresData, List<ImportReportsModel> reportsData)
		{
			var result = true;
			var dataObjectPropertyError = (IPropertyErrors)dataObject;
			var propName = "ProcessorObjectName";

			if (string.IsNullOrWhiteSpace(dataObject.ProcessorObjectName))
			{
				dataObjectPropertyError?.SetError(propName, $"{propName} cannot be empty", ErrorType.Critical);
				result = false;
				return result;
			}

			result &= ValidateProcessorObjectExists(dataObject, tablesData, proceduresData, reportsData);
			return result;
		}

		/// <summary>
		/// The ambiguity check and the fill from lineage processes run before the type and name
		/// checks. A row that gives only a process external id can therefore take its processor
		/// type, schema and name from a single matching process and then pass.
		/// </summary>
		private static bool ValidateProcessorObject(ImportDataLineageModel dataObject, List<ImportTablesModel> tablesData, List<ImportProceduresModel> proceduresData, List<ImportReportsModel> reportsData, List<ImportDataLineageProcessesModel> dataLineageProcesses)
		{
			var result = true;
			result &= ValidateProcessorProcessExternalId(dataObject, dataLineageProcesses);
			GetProcessParametersFromLineageProcesses(dataObject, dataLineageProcesses);

			result &= ValidateProcessorObjectType(dataObject);
			result &= ValidateProcessorObjectName(dataObject, tablesData, proceduresData, reportsData);

			return result;
		}

		/// <summary>
		/// Copies processor name, schema, type and process name from the lineage process with the
		/// same process external id, but only into blank fields, so pasted values win. Nothing is
		/// copied when the row has no process external id or when zero or several processes match.
		/// Example: two processes sharing external id "P1" leave the row as pasted, and
		/// ValidateProcessorProcessExternalId reports the ambiguity.
		/// </summary>
		private static void GetProcessParametersFromLineageProcesses(ImportDataLineageModel dataObject, List<ImportDataLineageProcessesModel> dataLineageProcesses)
		{
			var dataLineageProcess = dataLineageProcesses
				.Where(x => !string.IsNullOrWhiteSpace(dataObject.ProcessorProcessExternalId)
				&& x.ProcessorProcessExternalId == dataObject.ProcessorProcessExternalId)
				.ToList();

			// The count must be exactly 1; no match and several matches both leave the row
			// unchanged.
			if (dataLineageProcess.Count() != 1)
				return;

			var processFromDb = dataLineageProcess.FirstOrDefault();

			if (string.IsNullOrWhiteSpace(dataObject.ProcessorObjectName))
			{
				dataObject.ProcessorObjectName = processFromDb.ProcessorObjectName;
			}
			if (string.IsNullOrWhiteSpace(dataObject.ProcessorObjectSchema))
			{
				dataObject.ProcessorObjectSchema = processFromDb.ProcessorObjectSchema;
			}
			if (string.IsNullOrWhiteSpace(dataObject.ProcessorObjectType))
			{
				dataObject.ProcessorObjectType = processFromDb.ProcessorObjectType;
			}
			if (string.IsNullOrWhiteSpace(dataObject.ProcessorProcessName))
			{
				dataObject.ProcessorProcessName = processFromDb.ProcessorProcessName;
			}
		}

		/// <summary>
		/// Checks source, processor and target separately. When an external id is given and the
		/// type is procedure-like or table-like but not CustomInterfaceObject, that side's database
		/// name must be present, or its external id field gets the shared error. A blank external
		/// id or any other type passes, and a row can collect up to three errors.
		/// </summary>
		private static bool ValidateExternalId(ImportDataLineageModel dataObject)
		{
			var result = true;
			var dataObjectPropertyError = (IPropertyErrors)dataObject;
			var sourceProp = "SourceObjectExternalId";
			var processorProp = "ProcessorObjectExternalId";
			var targetProp = "TargetObjectExternalId";
			var sourceObjectType = SharedObjectTypeEnum.StringToType(dataObject.SourceObjectType);
			var processorObjectType = SharedObjectTypeEnum.StringToType(dataObject.ProcessorObjectType);
			var targetObjectType = SharedObjectTypeEnum.StringToType(dataObject.TargetObjectType);
			var errMessage = $"Tables and procedures do not have an external Id";

			if (!String.IsNullOrWhiteSpace(dataObject.SourceObjectExternalId))
			{
				// Report-like types are not part of this test, so a report with an external id
				// never needs a database name here.
				if (SharedObjectTypeEnum.IsProcedureLikeObject(sourceObjectType) || SharedObjectTypeEnum.IsTableLikeObject(sourceObjectType))
				{
					if (sourceObjectType != SharedObjectTypeEnum.ObjectType.CustomInterfaceObject)
					{
						if (String.IsNullOrWhiteSpace(dataObject.SourceDatabaseName))
						{
							dataObjectPropertyError?.SetError(sourceProp, errMessage, ErrorType.Critical);
							result = false;
						}
					}
				}
			}


			if (!String.IsNullOrWhiteSpace(dataObject.ProcessorObjectExternalId))
			{
				if (SharedObjectTypeEnum.IsProcedureLikeObject(processorObjectType) || SharedObjectTypeEnum.IsTableLikeObject(processorObjectType))
				{
					if (processorObjectType != SharedObjectTypeEnum.ObjectType.CustomInterfaceObject)
					{
						if (String.IsNullOrWhiteSpace(dataObject.ProcessorDatabaseName))
						{
							dataObjectPropertyError?.SetError(processorProp, errMessage, ErrorType.Critical);
							result = false;
						}
					}
				}
			}

			if (!String.IsNullOrWhiteSpace(dataObject.TargetObjectExternalId))
			{
				if (SharedObjectTypeEnum.IsProcedureLikeObject(targetObjectType) || SharedObjectTypeEnum.IsTableLikeObject(targetObjectType))
				{
					if (targetObjectType != SharedObjectTypeEnum.ObjectType.CustomInterfaceObject)
					{
						if (String.IsNullOrWhiteSpace(dataObject.TargetDatabaseName))
						{
							dataObjectPropertyError?.SetError(targetProp, errMessage, ErrorType.Critical);
							result = false;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// A blank process external id passes. Otherwise more than one lineage process with the
		/// same id is an error, and no match at all is not reported here.
		/// </summary>
		private static bool ValidateProcessorProcessExternalId(ImportDataLineageModel dataObject, List<ImportDataLineageProcessesModel> dataLineageProcesses)
		{
			var result = true;
			var dataObjectPropertyError = (IPropertyErrors)dataObject;
			var processorProp = "ProcessorProcessExternalId";

			if (string.IsNullOrWhiteSpace(dataObject.ProcessorProcessExternalId))
			{
				return result;
			}

			// The comparison is ordinal, so ids that differ only in case count as different
			// processes.
			var dataLineageProcessesSameExtId = dataLineageProcesses
				.Count(obj => obj.ProcessorProcessExternalId == dataObject.ProcessorProcessExternalId);

			if (dataLineageProcessesSameExtId > 1)
			{
				dataObjectPropertyError?.SetError(processorProp, $"{processorProp} is ambiguously defined in Lineage Processes.", ErrorType.Critical);
				result = false;
			}

			return result;
		}
	}
}
