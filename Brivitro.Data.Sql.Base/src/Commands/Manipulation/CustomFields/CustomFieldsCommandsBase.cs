/*
 * Writes custom field definitions, their documentation links and their per-object values to the
 * database. Most write paths run inside RunTransactionally, which joins the caller's transaction
 * or opens its own. InsertOrUpdateOrDeleteCustomFields splits a batch into deletes, inserts and
 * updates and renames clashing titles between the delete and write phases. For updated fields it
 * can also rebuild the value dictionary by reading raw values back, splitting or trimming them and
 * writing them to custom_fields_values. An ExecutionParameters object carries the options and the
 * progress callback through these calls, and any step whose callback returns Cancel sets its
 * TransactionStatus to Rollback and returns early. Value writes use SqlBulkCopy when the
 * connection type is SqlConnection and batched UNION ALL inserts otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Shared.Enums;
using Brivitro.Data.Base.Commands;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data;
using Microsoft.Data.SqlClient;
using Brivitro.Helpers.Extensions;
using Brivitro.Data.Sql.Base.Commands.Select.CustomFields;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Tools;
using static Brivitro.Data.Base.Commands.Parameters.Delegates.ProgressSupport;
using Brivitro.Data.Base.Interfaces.Manipulation.CustomFields;
using Brivitro.Data.Sql.Base.Support.Actions;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.CustomFields
{
	/// <summary>
	/// Generic over the provider connection type; the type argument also picks the value-writing
	/// strategy in InsertAllCustomFieldValues, where only SqlConnection gets SqlBulkCopy.
	/// </summary>
	public class CustomFieldsCommandsBase<ConnectionType> : Sql.Base.Commands.Common.CommandsBase<ConnectionType>, ICustomFieldsCommands
		where ConnectionType : DbConnection, new()
	{

		public class ExecutionParameters : Sql.Base.Commands.Common.CommandsBase<ConnectionType>.ITransactionStatus
		{
			/// <summary>
			/// Per-run options shared by each step of one InsertOrUpdateOrDeleteCustomFields call.
			/// The three options are fixed at construction; only TransactionStatus is written
			/// later, by whichever step sees a cancel.
			/// </summary>
			public ExecutionParameters(bool rebuildDictionaryIfNecessary, bool deleteClassificatorData, UpdateProgress updateProgressAction)
			{
				RebuildDictionaryIfNecessary = rebuildDictionaryIfNecessary;
				DeleteClassificatorData = deleteClassificatorData;
				UpdateProgressAction = updateProgressAction;
			}
			/// <summary>
			/// Set to Rollback by any step whose progress callback returns Cancel; this same object
			/// is handed to RunTransactionally by the top-level call and by several nested steps.
			/// </summary>
			public Sql.Base.Commands.Common.CommandsBase<ConnectionType>.TransactionStatusEnum TransactionStatus { get; set; }
			/// <summary>
			/// When false, ProcessUpdateCustomField only updates the definition and leaves
			/// custom_fields_values untouched.
			/// </summary>
			public bool RebuildDictionaryIfNecessary { get; private set; }
			public UpdateProgress UpdateProgressAction { get; private set; }
			/// <summary>
			/// InsertOrUpdateOrDeleteCustomFields always passes true, so deletes on that path also
			/// run DeleteClassificatorCustomFieldData.
			/// </summary>
			public bool DeleteClassificatorData { get; private set; }
		}

		private static readonly char[] customFieldsValuesSeparator = new char[] { ',' };

		protected virtual int BatchSize { get; set; } = 250;
		protected virtual int MaxValueLength { get; set; } = 100;


		public CustomFieldsCommandsBase(Configuration.ConfigurationDataBase configurationData) : base(configurationData, "Manipulation.CustomFields")
		{ }



		public int? InsertCustomField(CustomField customField, DbTransaction transaction = null)
		{
			System.Reflection.MethodBase @base = System.Reflection.MethodBase.GetCurrentMethod();
			// Inserts with null ExecutionParameters, so no progress is reported and no cancel is
			// possible. It then reads the identity inside the same transaction, before anything
			// else runs on it.
			return RunTransactionally(internalTransaction =>
			{
				InsertCustomField(null, customField, internalTransaction);
				return GetIdentity(internalTransaction);
			}, transaction);
		}

		public void InsertOrUpdateOrDeleteCustomFields(CustomField[] items, bool rebuildDictionaryIfNecessary, UpdateProgress updateProgressAction, DbTransaction transaction = null)
		{
			// Classificator data is always deleted on this path.
			var executionParameters = new ExecutionParameters(rebuildDictionaryIfNecessary, true, updateProgressAction);

			// The delete flag wins over the id, so a flagged new item with id 0 goes only to the
			// delete list and is never inserted.
			var itemsToDelete = items.Where(x => x.IsToDelete).ToArray();
			// An id of 0 marks a field that is not yet stored; any non-zero id is treated as an
			// update.
			var itemsToInsert = items.Where(x => !x.IsToDelete && x.CustomFieldId == 0).ToArray();
			var itemsToUpdate = items.Where(x => !x.IsToDelete && x.CustomFieldId != 0).ToArray();

			// Reports a message without counts; the returned cancel flag is not checked here.
			executionParameters?.UpdateProgressAction?.Invoke(null, null, "Processing fields");
			// All three phases share one outer transaction. executionParameters is passed here, so
			// its TransactionStatus is available at this level.
			RunTransactionally(internalTransaction =>
			{
				// Deletes run first, so the title checks in RepairCustomFieldsTitles run against
				// the table after the deleted fields are gone, within the same transaction.
				RunTransactionally(internalTransaction,
					new ActionDataWithCommonParam<ExecutionParameters, CustomField>(ProcessDeleteCustomField, executionParameters, itemsToDelete)
				);

				// Titles are fixed before any insert or update runs, because those commands send
				// field.Title as it stands after the repair has changed it in place.
				RepairCustomFieldsTitles(itemsToInsert.Concat(itemsToUpdate), true, internalTransaction);

				// Inserts run before updates, and each item is passed to its handler with
				// executionParameters as the shared first argument.
				RunTransactionally(internalTransaction,
					new ActionDataWithCommonParam<ExecutionParameters, CustomField>(ProcessInsertCustomField, executionParameters, itemsToInsert),
					new ActionDataWithCommonParam<ExecutionParameters, CustomField>(ProcessUpdateCustomField, executionParameters, itemsToUpdate)
				);
			}, transaction, executionParameters);
			executionParameters?.UpdateProgressAction?.Invoke(null, null, "Processing fields");
		}

		#region Delete
		private void ProcessDeleteCustomField(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
		{
			// Clears the field's data columns and removes its documentation links before the
			// definition row. The field's stored values are removed last, all in one transaction.
			RunTransactionally(internalTransaction =>
			{
				DeleteCustomFieldData(customField, executionParameters.DeleteClassificatorData, internalTransaction);
				DeleteDocumentationCustomFieldByFieldId(customField, internalTransaction);
				DeleteCustomField(customField, internalTransaction);
				DeleteCustomFieldObjectValues(customField, internalTransaction);
			}, transaction);
		}
		#endregion Delete

		#region Repair titles
		private void RepairCustomFieldsTitles(IEnumerable<CustomField> customFields, bool joinClassificatorCustomFields, DbTransaction transaction = null)
		{
			// Renames in place any incoming field whose title clashes with a stored field of
			// another identity. It appends (2), (3) and so on until it finds a free title.
			this.RunTransactionally(internalTransaction =>
			{
				// A select-side command object is set to this instance's connection, so its reads
				// go through the same connection as the writes.
				var customFieldsCommands = new Sql.Base.Commands.Select.CustomFields.CustomFieldsCommandsBase<ConnectionType>(this.ConfigurationData);
				customFieldsCommands.SetConnection(this.Connection);

				// Loaded once per call; Select is lazy, so each FirstOrDefault below re-enumerates
				// the result and builds fresh CustomField copies.
				var existingCustomFields = customFieldsCommands.GetCustomFields(null, null, joinClassificatorCustomFields, transaction).Select(x => new CustomField(x));

				// Holds the titles as they were before renaming; the first branch of the test
				// below skips a stored title that is already in this list.
				List<string> repairedTitles = new List<string>();

				foreach (var field in customFields)
				{
					// Matched by Code, so a stored field with the same code counts as the same
					// field.
					var existingField = existingCustomFields.FirstOrDefault(x => x.Code?.Equals(field.Code) == true);
					var titleExists = customFieldsCommands.CheckIfCustomFieldExists(field.Title, internalTransaction);
					// Renames in two cases. Either the same-code stored field has a different
					// title and the incoming title is taken, or no stored field has this code, the
					// title is taken and the field holding it has another code. A null incoming
					// code always qualifies, so a new field titled Owner next to a stored Owner is
					// renamed.
					if (existingField?.Title.Equals(field.Title) == false && !repairedTitles.Contains(existingField?.Title) && titleExists 
						|| (existingField == null && titleExists && !repairedTitles.Contains(existingField?.Title) && (field.Code == null || field.Code != existingCustomFields.FirstOrDefault(x => x.Title?.Equals(field.Title) == true)?.Code)))
					{
						//add to list to not rename again during further missmatch or duplicitation checks
						repairedTitles.Add(field.Title);

						// allowedPrefix changes only when the original title is too long to leave
						// room for the postfix.
						string allowedPrefix = field.Title;
						int postfixNumber = 2;
						string originalTitle = field.Title;
						var titleToCheck = originalTitle;
						//checking postfix in case the duplicit custom fields were processed
						while (customFieldsCommands.CheckIfCustomFieldExists(titleToCheck, internalTransaction))
						{
							// The prefix gets 250 characters minus the brackets and digits:
							// postfix 2 gives 250 − 1 − 2 = 247, and postfix 10 gives 246.
							int maxAllowedLength = 250 - postfixNumber.ToString().Length - 2; // minus postfix ( ) for number
							// A 248-character title with postfix 2 is cut to 247 characters, so
							// Title(2) has 250; shorter titles keep their full text.
							if (originalTitle.Length >= maxAllowedLength)
							{
								allowedPrefix = field.Title.Substring(0, maxAllowedLength);
							}
							// The first loop pass checks the unchanged title, which the test above
							// already found taken, so the first candidate is Title(2). If Owner
							// and Owner(2) both exist, the loop ends with Owner(3).
							titleToCheck = $"{allowedPrefix}({postfixNumber})";
							postfixNumber++;
						}
						// Changes the caller's object; the later insert or update sends this new
						// title.
						field.Title = titleToCheck;
					}
				}
			}, transaction);
		}
		#endregion Repair titles

		#region Insert
		private void ProcessInsertCustomField(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
		{
			System.Reflection.MethodInfo methodInfo = (System.Reflection.MethodInfo)System.Reflection.MethodBase.GetCurrentMethod();
			// Inserts the definition, then clears the dictionary values keyed by the item's
			// CustomFieldId.
			RunTransactionally(internalTransaction =>
			{
				InsertCustomField(executionParameters, customField, internalTransaction);
				DeleteCustomFieldDictionaryValues(executionParameters, customField, internalTransaction);
			}, transaction, executionParameters);
		}
		#endregion Insert

		#region Update
		private void ProcessUpdateCustomField(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
		{
			// Updates the definition first. A cancel inside UpdateCustomField sets Rollback and
			// returns, but the dictionary steps below still run and check the callback again
			// themselves.
			RunTransactionally(internalTransaction =>
			{
				UpdateCustomField(executionParameters,customField, internalTransaction);
				if (executionParameters.RebuildDictionaryIfNecessary)
				{
					// Changed or Enriched means stored values are re-derived from the raw field
					// data, so the dictionary is rebuilt; Normalized only drops it; any other
					// state leaves the values as they are.
					if (customField.GeneralTypeChange == CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.Changed 
						|| customField.GeneralTypeChange == CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.Enriched)
					{
						LoadAndInsertAllCustomFieldValues(executionParameters, customField, internalTransaction);
					}
					else if (customField.GeneralTypeChange == CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.Normalized)
					{
						DeleteCustomFieldDictionaryValues(executionParameters, customField, internalTransaction);
					}
				}
			}, transaction);
		}

		private void UpdateCustomField(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
		{
			// Without executionParameters there is no progress check, and the update always runs.
			if (executionParameters != null)
			{
				// A null callback or a null result counts as not cancelled, because the comparison
				// with true is then false.
				if (executionParameters.UpdateProgressAction?.Invoke(null, null, "Updating field " + customField.Title + "...")?.Cancel == true)
				{
					executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
					return;
				}
			}
			// GetCurrentMethod must stay directly in this method body; inside a lambda it would
			// return the lambda's method, and GetCommand would get a different one. Unlike the
			// insert, this call does not send field_name, code or created_by.
			GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("custom_field_id", customField.CustomFieldId)
				.AddParameter("ordinal_position", customField.OrdinalPosition)
				.AddParameter("title", customField.Title)
				.AddParameter("description", customField.Description)
				.AddParameter("table_visibility", customField.TableVisibility)
				.AddParameter("procedure_visibility", customField.ProcedureVisibility)
				.AddParameter("column_visibility", customField.ColumnVisibility)
				.AddParameter("relation_visibility", customField.RelationVisibility)
				.AddParameter("key_visibility", customField.KeyVisibility)
				.AddParameter("trigger_visibility", customField.TriggerVisibility)
				.AddParameter("parameter_visibility", customField.ParameterVisibility)
				.AddParameter("documentation_visibility", customField.DocumentationVisibility)
				.AddParameter("term_visibility", customField.TermVisibility)
				.AddParameter("lookup_visibility", customField.LookupVisibility)
				.AddParameter("lookup_value_visibility", customField.LookupValueVisibility)
				.AddParameter("report_visibility", customField.ReportVisibility)
				.AddParameter("domain_visibility", customField.DomainVisibility)
				.AddParameter("column_lineage_visibility", customField.ColumnLineageVisibility)
				.AddParameter("area_visibility", customField.AreaVisibility)
				.AddParameter("type", customField.Type)
				.AddParameter("definition", customField.Definition)
				.AddParameter("format", customField.Format)
				.AddParameter("custom_field_class_id", customField.CustomFieldClassId)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.AddParameter("pinned", customField.Pinned)
				.ExecuteNonQueryManaged();
		}
		#endregion Update

		#region Delete Custom Fields/Values

		private void InsertCustomField(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
		{
			// Called with null from the public InsertCustomField, which skips this progress check.
			if (executionParameters != null)
			{
				if (executionParameters.UpdateProgressAction?.Invoke(null, null, "Adding " + customField.Title + " field...")?.Cancel == true)
				{
					executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
					return;
				}
			}
			// created_by and modified_by both come from the current login; field_name and code are
			// set only here, not in UpdateCustomField.
			GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("ordinal_position", customField.OrdinalPosition)
				.AddParameter("field_name", customField.FieldName)
				.AddParameter("title", customField.Title)
				.AddParameter("code", customField.Code)
				.AddParameter("description", customField.Description)
				.AddParameter("table_visibility", customField.TableVisibility)
				.AddParameter("procedure_visibility", customField.ProcedureVisibility)
				.AddParameter("column_visibility", customField.ColumnVisibility)
				.AddParameter("relation_visibility", customField.RelationVisibility)
				.AddParameter("key_visibility", customField.KeyVisibility)
				.AddParameter("trigger_visibility", customField.TriggerVisibility)
				.AddParameter("parameter_visibility", customField.ParameterVisibility)
				.AddParameter("documentation_visibility", customField.DocumentationVisibility)
				.AddParameter("term_visibility", customField.TermVisibility)
				.AddParameter("lookup_visibility", customField.LookupVisibility)
				.AddParameter("lookup_value_visibility", customField.LookupValueVisibility)
				.AddParameter("report_visibility", customField.ReportVisibility)
				.AddParameter("domain_visibility", customField.DomainVisibility)
				.AddParameter("column_lineage_visibility", customField.ColumnLineageVisibility)
				.AddParameter("area_visibility", customField.AreaVisibility)
				.AddParameter("type", customField.Type)
				.AddParameter("definition", customField.Definition)
				.AddParameter("format", customField.Format)
				.AddParameter("custom_field_class_id", customField.CustomFieldClassId)
				.AddParameter("created_by", LoginStrategy.GetUserName())
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.AddParameter("pinned", customField.Pinned)
				.ExecuteNonQueryManaged();
		}

		private void DeleteCustomFieldData(CustomField customField, bool deleteClassificatorData, DbTransaction transaction = null)
		{
			// Clears this field's data on thirteen object tables, one command per table, all in
			// one transaction. The classificator step is optional and is keyed by field id rather
			// than field name.
			RunTransactionally(delegate (DbTransaction internalTransaction)
			{
				DeleteCustomFieldData(customField, "columns", internalTransaction);
				DeleteCustomFieldData(customField, "databases", internalTransaction);
				DeleteCustomFieldData(customField, "modules", internalTransaction);
				DeleteCustomFieldData(customField, "parameters", internalTransaction);
				DeleteCustomFieldData(customField, "procedures", internalTransaction);
				DeleteCustomFieldData(customField, "tables", internalTransaction);
				DeleteCustomFieldData(customField, "tables_relations", internalTransaction);
				DeleteCustomFieldData(customField, "triggers", internalTransaction);
				DeleteCustomFieldData(customField, "unique_constraints", internalTransaction);
				DeleteCustomFieldData(customField, "glossary_terms", internalTransaction);
				DeleteCustomFieldData(customField, "lookups", internalTransaction);
				DeleteCustomFieldData(customField, "lookups_values", internalTransaction);
				DeleteCustomFieldData(customField, "reports", internalTransaction);
				if (deleteClassificatorData)
				{
					DeleteClassificatorCustomFieldData(customField.CustomFieldId, internalTransaction);
				}
			}, transaction);
		}

		private void DeleteCustomField(CustomField customField, DbTransaction transaction = null)
		{
			// Removes the definition row by id; ProcessDeleteCustomField calls it after the
			// field's data columns and documentation links are gone.
			GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("custom_field_id", customField.CustomFieldId)
				.ExecuteNonQueryManaged();
		}

		private void DeleteClassificatorCustomFieldData(int customFieldId, DbTransaction transaction = null)
		{
			// Keyed by field id and stamps modified_by, like the per-table clears.
			GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("custom_field_id", customFieldId)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}

		private void DeleteCustomFieldData(CustomField customField, string tableName, DbTransaction transaction = null)
		{
			// FIELD_NAME and TABLE_NAME go in through AddCustomParameter, the same call that
			// InsertCustomFieldValues uses for its ROWS command text, while modified_by is bound
			// with AddParameter.
			GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
				.AddCustomParameter("FIELD_NAME", customField.FieldName)
				.AddCustomParameter("TABLE_NAME", tableName)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}
		#endregion Delete Custom Fields/Values

		#region Insert Custom Fields/Values

		public void InsertAllCustomFieldValues(CustomField customField, ValueOfCustomField singleValue, DbTransaction transaction = null)
		{
			// Turns one object's value into stored values with the same split, trim and length
			// rules as a full rebuild.
			var items = PrepareSingleValues(customField, new ObjectTypeIdValue[] { singleValue.ObjectTypeIdValue });
			// Null executionParameters means no progress and no cancel.
			// AddCustomFieldsDictionaryValues first deletes the field's dictionary values with
			// null object type and id, then inserts these items.
			AddCustomFieldsDictionaryValues(null, customField, items, transaction);
		}

		protected virtual void LoadAndInsertAllCustomFieldValues(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
		{
			// The cancel check comes before the load, so a cancelled run reads nothing.
			if (executionParameters != null)
			{
				if (executionParameters.UpdateProgressAction?.Invoke(null, null, "Processing field " + customField.Title + " values")?.Cancel == true)
				{
					executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
					return;
				}
			}
			// Raw values are read by FieldName and then turned into stored values by
			// PrepareSingleValues.
			var items = LoadCustomFieldSingleValues(executionParameters, customField, transaction);
			
			AddCustomFieldsDictionaryValues(executionParameters, customField, items, transaction);
		}

		protected virtual void InsertAllCustomFieldValues(ExecutionParameters executionParameters,CustomField customField, ValueOfCustomField[] singleValues, DbTransaction transaction = null)
		{
			// Only an exact SqlConnection type argument uses SqlBulkCopy; every other provider
			// gets batched UNION ALL inserts of BatchSize rows.
			if (typeof(ConnectionType) == typeof(SqlConnection))
			{
				AddAllCustomFieldsValuesBySqlBulkCopy(executionParameters,customField, singleValues, transaction);
			}
			else
			{
				InsertAllCustomFieldValuesByBulkInserts(executionParameters, customField, singleValues, transaction);
			}
		}

		private void AddAllCustomFieldsValuesBySqlBulkCopy(ExecutionParameters executionParameters, CustomField customField, ValueOfCustomField[] singleValues, DbTransaction transaction = null)
		{
			RunTransactionally(internalTransaction =>
			{
				// Repeats the guard because the code below casts the connection and transaction to
				// SqlClient types.
				if (typeof(ConnectionType) != typeof(SqlConnection))
				{
					throw new NotSupportedException("Provided connection is not supported. Only SqlConnection is supported.");
				}

				// Progress during row building counts rows added to the DataTable, from 0 up to
				// singleValues.Length.
				if (executionParameters?.UpdateProgressAction?.Invoke(0, singleValues.Length, "Loading field " + customField.Title + " values")?.Cancel == true)
				{
					executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
					return;
				}
				// No column mappings are set, so SqlBulkCopy maps these columns by position and
				// their order must match custom_fields_values. The id column is left unset in each
				// row.
				DataTable dataTable = new DataTable("custom_fields_values");
				dataTable.Columns.Add("id", typeof(int));
				dataTable.Columns.Add("custom_field_id", typeof(int));
				dataTable.Columns.Add("object_type", typeof(string));
				dataTable.Columns.Add("object_id", typeof(int));
				dataTable.Columns.Add("value", typeof(string));

				for (long i = 0; i < singleValues.Length; i++)
				{
					var value = singleValues[i];
					DataRow dataRow = dataTable.NewRow();
					dataRow["custom_field_id"] = customField.CustomFieldId;
					dataRow["object_type"] = value.ObjectTypeIdValue.ObjectType;
					dataRow["object_id"] = value.ObjectTypeIdValue.Id;
					// Trimmed again here, because callers of InsertAllCustomFieldValues may pass
					// any array, not only one from PrepareSingleValues.
					dataRow["value"] = value.Value?.Trim();
					dataTable.Rows.Add(dataRow);

					// Reports after every row; a cancel here returns before any row reaches the
					// server.
					if (executionParameters?.UpdateProgressAction?.Invoke(i, singleValues.Length, "Loading field " + customField.Title + " values")?.Cancel == true)
					{
						executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
						return;
					}
				}
				// Restarts the counter at 0 for the save phase, with the row count as the total.
				if (executionParameters?.UpdateProgressAction?.Invoke(0, dataTable.Rows.Count, "Saving field " + customField.Title + " values")?.Cancel == true)
				{
					executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
					return;
				}
				// An empty input returns here, after the progress calls, without creating a
				// SqlBulkCopy.
				if (singleValues.Length == 0)
				{
					return;
				}
				// Uses the transaction's own connection and transaction, so the copied rows commit
				// or roll back with the surrounding work. TableLock takes a bulk update lock for
				// the duration of the copy.
				SqlBulkCopy sqlBulkCopy = new SqlBulkCopy(internalTransaction.Connection as SqlConnection, SqlBulkCopyOptions.TableLock, internalTransaction as SqlTransaction);
				// Timeout in seconds.
				sqlBulkCopy.BulkCopyTimeout = 300;
				sqlBulkCopy.DestinationTableName = "custom_fields_values";
				// SqlRowsCopied fires after every 10 rows, which sets how often save progress is
				// reported and cancel is checked.
				sqlBulkCopy.NotifyAfter = 10;
				sqlBulkCopy.SqlRowsCopied += delegate (object s, SqlRowsCopiedEventArgs e)
				{
					// Setting Abort stops the copy and makes WriteToServer throw
					// OperationAbortedException.
					if (executionParameters?.UpdateProgressAction?.Invoke(e.RowsCopied, dataTable.Rows.Count, "Saving field " + customField.Title + " values")?.Cancel == true)
					{
						executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
						e.Abort = true;
					}
				};
				// The abort exception is swallowed. The handler has already set TransactionStatus
				// to Rollback, so the cancel is reported through that status.
				try
				{
					sqlBulkCopy.WriteToServer(dataTable);
				}
				catch (OperationAbortedException)
				{
				}
			}, transaction);
		}

		protected void InsertAllCustomFieldValuesByBulkInserts(ExecutionParameters executionParameters, CustomField customField, ValueOfCustomField[] singleValues, DbTransaction transaction = null)
		{
			RunTransactionally(internalTransaction =>
			{
				// Ceiling division: 501 values with BatchSize 250 give 2 + 1 = 3 batches, 500 give
				// 2, and 0 give 0, so the loop does nothing.
				var batchesCount = singleValues.Length / BatchSize + (singleValues.Length % BatchSize > 0 ? 1 : 0);

				// On this path, progress counts batches, not rows.
				if (executionParameters?.UpdateProgressAction?.Invoke(0, batchesCount, "Saving field " + customField.Title + " values")?.Cancel == true)
				{
					executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
					return;
				}
				for (int i = 0; i < batchesCount; i++)
				{

					// Batch i covers items from BatchSize·i up to BatchSize·i + BatchSize − 1;
					// only the last batch can be shorter.
					InsertCustomFieldValues(customField, singleValues.Skip(BatchSize * i).Take(BatchSize).ToArray(), transaction);

					// Reports the zero-based index of the batch just written, and is checked after
					// each batch.
					if (executionParameters?.UpdateProgressAction?.Invoke(i, batchesCount, "Saving field " + customField.Title + " values")?.Cancel == true)
					{
						executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
						return;
					}
				}
			}, transaction);
		}

		private void AddCustomFieldsDictionaryValues(ExecutionParameters executionParameters, CustomField customField, ValueOfCustomField[] singleValues, DbTransaction transaction = null)
		{
			// Replaces the field's dictionary by deleting and then inserting in one transaction,
			// so the two steps share a commit.
			RunTransactionally(internalTransaction =>
			{
				if (executionParameters?.UpdateProgressAction?.Invoke(null, null, "Loading field " + customField.Title + " values")?.Cancel == true)
				{
					executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
					return;
				}
				// Runs before the insert, so rows from earlier runs do not sit beside the new
				// ones.
				DeleteCustomFieldDictionaryValues(executionParameters, customField, internalTransaction);
				InsertAllCustomFieldValues(executionParameters, customField, singleValues, internalTransaction);
			}, transaction, executionParameters);
		}

		private void DeleteCustomFieldDictionaryValues(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
		{
			// The progress check is skipped when no executionParameters are given, and the delete
			// then always runs.
			if (executionParameters != null)
			{
				if (executionParameters.UpdateProgressAction?.Invoke(null, null, "Cleansing field " + customField.Title + " values")?.Cancel == true)
				{
					executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
					return;
				}
			}
			// Passes null object type and id, the same call the int-only overload makes.
			DeleteCustomFieldObjectValues(customField.CustomFieldId,  null, null, transaction);
		}

		private void InsertCustomFieldValues(CustomField customField, ValueOfCustomField[] rows, DbTransaction transaction = null)
		{
			// Builds one command per batch whose ROWS text is a UNION ALL of SELECT lines, one
			// line per value.
			var dbCommand = GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction);
			var queries = new List<string>();
			string separator = Environment.NewLine + "UNION ALL" + Environment.NewLine;
			for (int i = 0; i < rows.Length; i++)
			{
				var valueOfCustomField = rows[i];
				// Parameter names are indexed by row position, so they are unique only within this
				// command.
				string valueParam = $"row_{i}";
				string typeParam = $"type_{i}";
				dbCommand.AddParameter(valueParam, valueOfCustomField.Value);
				dbCommand.AddParameter(typeParam, valueOfCustomField.ObjectTypeIdValue.ObjectType);
				// Ids go into the text as integer literals, while the value and the object type
				// are bound parameters. For field 7 with two rows, the text is SELECT 7, @type_0,
				// 15, @row_0 UNION ALL SELECT 7, @type_1, 16, @row_1.
				string query = $"SELECT " +
							   $"{customField.CustomFieldId}, " +
							   $"@{typeParam}, " +
							   $"{valueOfCustomField.ObjectTypeIdValue.Id}, " +
							   $"@{valueParam}";
				queries.Add(query);
			}
			// An empty rows array would give an empty ROWS text; the batch loop only calls this
			// with non-empty batches.
			dbCommand.AddCustomParameter("ROWS", string.Join(separator, queries));
			dbCommand.Execute();
		}

		protected ValueOfCustomField[] LoadCustomFieldSingleValues(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
		{
			return this.RunTransactionally(internalTransaction =>
			{
				List<ObjectTypeIdValue> customFieldValues;
				// A cancel returns an empty array, so the caller has nothing to insert.
				if (executionParameters?.UpdateProgressAction?.Invoke(null, null, "Loading field " + customField.Title + " values")?.Cancel == true)
				{
					executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
					return [];
				}
				// A select-side command object set to this instance's connection reads the field's
				// raw values by FieldName.
				Sql.Base.Commands.Select.CustomFields.CustomFieldsCommandsBase<ConnectionType> fieldsCommands = new Sql.Base.Commands.Select.CustomFields.CustomFieldsCommandsBase<ConnectionType>(ConfigurationData);
				fieldsCommands.SetConnection(this.Connection);
				customFieldValues = fieldsCommands.GetCustomFieldValues(customField.FieldName, transaction);

				return PrepareSingleValues(customField, customFieldValues);
			}, transaction);
		}

		protected ValueOfCustomField[] PrepareSingleValues(CustomField customField, IEnumerable<ObjectTypeIdValue> customFieldValues)
		{
			ValueOfCustomField[] singleValues = [];
			// For Enriched, each raw value may hold several comma-separated entries; "a, b,,c "
			// yields a, b and c, three stored values for the same object. Other states keep one
			// value per object and drop blank ones.
			if (customField.GeneralTypeChange == CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.Enriched)
			{
				singleValues = customFieldValues.SelectMany(x =>
				{
					if (x.Value != null)
					{
						return x.Value.Split(customFieldsValuesSeparator, StringSplitOptions.RemoveEmptyEntries).Where(y => !string.IsNullOrWhiteSpace(y)).Select(y => GetSingleValueOfCustomField(x, y));
					}
					// A null raw value adds no rows.
					return [];
				}).ToArray();
			}
			else
			{
				singleValues = customFieldValues.Where(y => !string.IsNullOrWhiteSpace(y.Value)).Select(x => GetSingleValueOfCustomField(x, x.Value)).ToArray();
			}

			return singleValues;
		}

		private ValueOfCustomField GetSingleValueOfCustomField(ObjectTypeIdValue objectTypeIdValue, string singleValue)
		{
			// Trimming comes before the length check, so surrounding spaces do not count toward
			// MaxValueLength; a null value stays null.
			singleValue = singleValue?.Trim();
			if (singleValue?.Length > MaxValueLength)
			{
				// With the default MaxValueLength, a 130-character value keeps its first 100
				// characters.
				return new ValueOfCustomField(objectTypeIdValue, new string(singleValue.Take(MaxValueLength).ToArray()));
			}
			return new ValueOfCustomField(objectTypeIdValue, singleValue);
		}
		#endregion Insert Custom Fields/Values

		#region Documentation custom fields
		public void InsertOrUpdateOrDeleteDocumentationCustomFields(DocumentationCustomField[] items, DbTransaction transaction = null)
		{
			// Selected items without an id are inserted, selected ones with an id are updated, and
			// unselected ones with an id are deleted. Any other item is skipped.
			var itemsToInsert = items.Where(x => x.IsSelected == true && x.DocumentationCustomFieldId == null).ToArray();
			var itemsToUpdate = items.Where(x => x.IsSelected == true && x.DocumentationCustomFieldId != null).ToArray();
			var itemsToDelete = items.Where(x => x.IsSelected == false && x.DocumentationCustomFieldId != null).ToArray();
			RunTransactionally(internalTransaction =>
			{
				// Runs inserts, then updates, then deletes, inside one transaction.
				RunTransactionally(internalTransaction,
					new ActionData<DocumentationCustomField>(InsertDocumentationCustomField, itemsToInsert),
					new ActionData<DocumentationCustomField>(UpdateDocumentationCustomField, itemsToUpdate),
					new ActionData<DocumentationCustomField>(DeleteDocumentationCustomField, itemsToDelete)
				);
			}, transaction);
		}

		private void InsertDocumentationCustomField(DocumentationCustomField customField, DbTransaction transaction = null)
		{
			// Links a field to a database, with its extended property and update flag, and stamps
			// both user columns.
			GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("custom_field_id", customField.CustomFieldId)
				.AddParameter("database_id", customField.DatabaseId)
				.AddParameter("extended_property", customField.ExtendedProperty)
				.AddParameter("update_values", customField.UpdateValues)
				.AddParameter("created_by", LoginStrategy.GetUserName())
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}

		private void UpdateDocumentationCustomField(DocumentationCustomField customField, DbTransaction transaction = null)
		{
			GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("documentation_custom_field_id", customField.DocumentationCustomFieldId)
				.AddParameter("extended_property", customField.ExtendedProperty)
				.AddParameter("update_values", customField.UpdateValues)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}

		private void DeleteDocumentationCustomField(DocumentationCustomField customField, DbTransaction transaction = null)
		{
			GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("documentation_custom_field_id", customField.DocumentationCustomFieldId)
				.ExecuteNonQueryManaged();
		}

		private void DeleteDocumentationCustomFieldByFieldId(CustomField field, DbTransaction transaction = null)
		{
			// Removes documentation links by field id; ProcessDeleteCustomField calls it when the
			// field itself is deleted.
			GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("custom_field_id", field.CustomFieldId)
				.ExecuteNonQueryManaged();
		}
		#endregion Documentation custom fields

		#region Custom fields objects
		public void UpdateCustomFieldValues(int customFieldId, string objectType, int objectId, IEnumerable<string> fieldValues, DbTransaction transaction = null)
		{
			// Replaces one object's values for one field by clearing them, then inserting each
			// entry as its own row. Unlike the dictionary paths, values are not trimmed or
			// shortened here.
			RunTransactionally(internalTransaction =>
			{
				DeleteCustomFieldObjectValues(customFieldId, objectType, objectId, internalTransaction);
				// Null or empty entries are skipped, but whitespace-only entries are kept.
				foreach (var value in fieldValues.Where(x => !string.IsNullOrEmpty(x)))
				{
					InsertCustomFieldValue(customFieldId, objectType, objectId, value, internalTransaction);

				}
			}, transaction);
		}

		internal void DeleteCustomFieldObjectValues(CustomField field, DbTransaction transaction = null)
		{
			// Every DeleteCustomFieldObjectValues overload ends in the nullable one, and a filter
			// the caller leaves out is passed as null.
			DeleteCustomFieldObjectValues(field.CustomFieldId, transaction);
		}

		internal void DeleteCustomFieldObjectValues(string objectType, int objectId, DbTransaction transaction = null)
		{
			DeleteCustomFieldObjectValues(null, objectType, objectId, transaction);
		}
		internal void DeleteCustomFieldObjectValues(int customFieldId, DbTransaction transaction = null)
		{
			DeleteCustomFieldObjectValues(customFieldId, null, null, transaction);
		}
		internal void InsertCustomFieldValue(int customFieldId, string objectType, int objectId, string value, DbTransaction transaction = null)
		{
			// Null or empty values are skipped without error.
			if (!string.IsNullOrEmpty(value))
			{
				GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
					.AddParameter("custom_field_id", customFieldId)
					.AddParameter("object_type", objectType)
					.AddParameter("object_id", objectId)
					.AddParameter("value", value)
					.ExecuteNonQueryManaged();
			}
		}

		public void InsertCustomFieldValue(int customFieldId, string objectType, (int objectId, string value)[] values, DbTransaction transaction = null)
		{
			RunTransactionally(internalTransaction =>
			{
				InsertCustomFieldValues(customFieldId, objectType, values, internalTransaction);
			}, transaction);
		}

		private void InsertCustomFieldValues(int customFieldId, string objectType, (int objectId, string value)[] values, DbTransaction internalTransaction)
		{
			// Writes all tuples into custom_fields_values through a bulk insert helper. Field id
			// and object type are the same for every row, and each value goes through
			// Shorten(100), a literal that does not follow MaxValueLength.
			this.CreateBulkInsertOperation<(int objectId, string value)>("custom_fields_values")
				.AddField("custom_field_id", typeof(int), x => customFieldId)
				.AddField("object_type", typeof(string), x => objectType)
				.AddField("object_id", typeof(int), x => x.objectId)
				.AddField("value", typeof(string), x => x.value.Shorten(100))
				.BulkInsertObjects(values, internalTransaction);
		}

		internal void DeleteCustomFieldObjectValues(int? customFieldId, string objectType, int? objectId, DbTransaction transaction = null)
		{
			// Filters the caller did not give are bound as null.
			GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("custom_field_id", customFieldId)
				.AddParameter("object_type", objectType)
				.AddParameter("object_id", objectId)
				.ExecuteNonQueryManaged();
		}

		public void DeleteCustomFieldObjectsValuesByIds(int customFieldId, string objectType, ObjectId[] objectsIds, DbTransaction transaction = null)
		{
			// Deletes, in one bulk operation, the rows of one field and object type whose
			// object_id is among the BaseId values of objectsIds.
			this.RunTransactionally(internalTransaction =>
			{
				this.CreateBulkDeleteOperation<ObjectId>("custom_fields_values")
					.AddInField("object_id", typeof(int), x => x.BaseId)
					.AddEqualField("custom_field_id", typeof(int), customFieldId)
					.AddEqualField("object_type", typeof(string), objectType)
					.BulkDeleteObjects(objectsIds, internalTransaction);
			}, transaction);
		}

		#endregion Custom fields objects

	}
}
