/*
 * Runs the classificator read queries. Each method asks the CommandsBase parent for a command
 * keyed by its own method identity, adds real parameters through AddParameter and SQL text
 * fragments through AddCustomParameter, and maps the rows into model objects. The main flow,
 * GetClassifications, runs a fixed series of non-query commands inside one internal transaction.
 * It clears and creates temp tables, runs seven search stages twice each (once for columns under
 * tables and once for columns under reports), and then fixes names, ranks and suggestions. It ends
 * by selecting the resulting Classification rows.
 */
using Brivitro.Data.Base.Interfaces.Select.Classificator;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Classificator;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.Sql.Base.Commands.Select.Classificator
{
	/// <summary>
	/// Generic over the concrete DbConnection type so one implementation serves any provider that
	/// CommandsBase supports. The constructor passes the "Select.Classificator" group name to the
	/// base, and every GetCommand lookup below goes through that base.
	/// </summary>
	public class ClassificatorCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IClassificatorCommands
		where ConnectionType : DbConnection, new()
	{
		public ClassificatorCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.Classificator")
		{ }

		public List<ClassificatorDbDataModel> GetClassificators(DbTransaction transaction = null)
		{
			// Passing the current method to GetCommand ties the command this method runs to the
			// method's identity, so renaming the method changes which command is requested.
			return this.GetCommand(MethodBase.GetCurrentMethod(), transaction).ExecuteForObjects<ClassificatorDbDataModel>();
		}

		public List<ClassificationStats> GetClassificationStats(string customFieldFieldName, DbTransaction transaction = null)
		{
			// The command is fetched first, and its custom placeholders are filled below before
			// execution.
			var dbCommand = this.GetCommand(MethodBase.GetCurrentMethod(), transaction);
			// A null or empty name switches the query from per-field statistics to statistics with
			// no custom-field grouping.
			if (string.IsNullOrEmpty(customFieldFieldName))
			{
				// The literal text "null" is inserted as SQL, so both custom-field output columns
				// come back as NULL. An empty GROUP BY fragment adds no extra grouping term.
				dbCommand.
					AddCustomParameter("CUSTOM_FIELD_FIELD_NAME", "null").
					AddCustomParameter("CUSTOM_FIELD_COLUMN_FIELD_NAME", "null").
					AddCustomParameter("GROUP_BY_CUSTOM_FIELD_FIELD_NAME", string.Empty);
			}
			else
			{
				// The column name is spliced into the SQL text rather than bound, so each "]" is
				// doubled to stay inside the bracket quoting. For example, "a]b" becomes
				// "[c].[a]]b]". The GROUP BY fragment starts with a comma because it is appended
				// after existing grouping terms.
				dbCommand.
					AddCustomParameter("CUSTOM_FIELD_FIELD_NAME", "[stats].[field_name]").
					AddCustomParameter("CUSTOM_FIELD_COLUMN_FIELD_NAME", $"[c].[{customFieldFieldName.Replace("]", "]]")}]").
					AddCustomParameter("GROUP_BY_CUSTOM_FIELD_FIELD_NAME", $",[stats].[field_name]");
			}
			// Rows map to ClassificationStats by ExecuteForObjects. Which columns carry values
			// depends on the branch above.
			return dbCommand.ExecuteForObjects<ClassificationStats>();
		}

		public List<ClassificationRule> GetClassificationRules(int classificatorId, DbTransaction transaction = null)
		{
			// classificator_id is a bound parameter here, unlike the textual custom parameters
			// used elsewhere.
			return this.GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("classificator_id", classificatorId).ExecuteForObjects<ClassificationRule>();
		}

		public List<ClassificationMaskPresence> GetClassificationMasksPresence(DbTransaction transaction = null)
		{
			// This overload takes no mask filter and returns presence rows for every mask the
			// query yields. The next method narrows the same kind of rows to one mask name.
			return this.GetCommand(MethodBase.GetCurrentMethod(), transaction).ExecuteForObjects<ClassificationMaskPresence>();
		}

		public List<ClassificationMaskPresence> GetClassificationMaskPresence(string maskName, DbTransaction transaction = null)
		{
			// mask_name is bound as a parameter, so the name is never spliced into SQL text.
			return this.GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("mask_name", maskName).ExecuteForObjects<ClassificationMaskPresence>();
		}

		public bool CheckIfMaskExists(string maskName, DbTransaction transaction = null)
		{
			// Returns only whether the query finds any row for mask_name, not the row itself.
			return this.GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("mask_name", maskName).ExecuteForIfExistsManaged();
		}

		public List<ClassificationMaskPattern> GetClassificationMasksPatterns(DbTransaction transaction = null)
		{
			// Unfiltered counterpart of GetClassificationMaskPatterns below.
			return this.GetCommand(MethodBase.GetCurrentMethod(), transaction).ExecuteForObjects<ClassificationMaskPattern>();
		}

		public List<ClassificationMaskPattern> GetClassificationMaskPatterns(string maskName, DbTransaction transaction = null)
		{
			// Same mask_name binding as GetClassificationMaskPresence, but the rows are mapped to
			// ClassificationMaskPattern.
			return this.GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("mask_name", maskName).ExecuteForObjects<ClassificationMaskPattern>();
		}

		public List<string> GetFieldsTitlesForClassification(DbTransaction transaction = null)
		{
			// Reads only the field_name column of each row into a list of strings.
			return this.GetCommand(MethodBase.GetCurrentMethod(), transaction).ExecuteForValues<string>("field_name");
		}

		public async Task<List<Classification>> GetClassifications(int classificatorId,
			IEnumerable<CustomField> fields, IEnumerable<string> fieldValueNames,
			IEnumerable<int> databasesIds, CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// Wraps the whole pipeline in RunTransactionallyAsync, which hands
			// GetClassificationsTask an internal transaction built around the optional caller
			// transaction. Every stage then shares that one transaction.
			return await this.RunTransactionallyAsync(
				async internalTransaction => await this.GetClassificationsTask(classificatorId,
					fields, fieldValueNames, databasesIds,
					cancellationToken, internalTransaction),
				cancellationToken, true, transaction);
		}

		private async Task<List<Classification>> GetClassificationsTask(int classificatorId,
			IEnumerable<CustomField> fields, IEnumerable<string> fieldValueNames,
			IEnumerable<int> databasesIds, CancellationToken cancellationToken, DbTransaction internalTransaction)
		{
			// Pairs of a parent table name and its primary-key column name. Every search stage
			// runs once per pair, so each search covers both the tables parent and the reports
			// parent.
			var tablesWithColumns = new[]
			{
				(Brivitro.Repository.Definitions.TablesDefinitions.Tables.TableName, Brivitro.Repository.Definitions.TablesDefinitions.Tables.PKColumnName),
				(Brivitro.Repository.Definitions.TablesDefinitions.Reports.TableName, Brivitro.Repository.Definitions.TablesDefinitions.Reports.PKColumnName)
			};
			// The temp-table commands run before any search stage. Every later command in this
			// method uses the same internal transaction.
			await this.DeleteTempTables(cancellationToken, internalTransaction);
			// ProgressInvoker may be null, so progress is only stepped when a listener is
			// attached. This method steps it 13 times, once after each awaited stage, and a
			// progress form sized for a different count would finish early or late.
			this.ProgressInvoker?.StepProgressWaitForm();
			await this.CreateTempTables(cancellationToken, internalTransaction);
			this.ProgressInvoker?.StepProgressWaitForm();
			// The two per-parent commands of a stage start together and share internalTransaction.
			// Task.WhenAll waits for both before the next stage begins, so the stages themselves
			// never overlap.
			await Task.WhenAll(tablesWithColumns.Select(x => this.SearchByTermName(classificatorId, fieldValueNames, databasesIds,
				x.TableName, x.PKColumnName, cancellationToken, internalTransaction)));
			this.ProgressInvoker?.StepProgressWaitForm();
			await Task.WhenAll(tablesWithColumns.Select(x => this.SearchByColumnTitle(classificatorId, fieldValueNames, databasesIds,
				x.TableName, x.PKColumnName, cancellationToken, internalTransaction)));
			this.ProgressInvoker?.StepProgressWaitForm();
			// The term-classification stage works from the CustomField definitions rather than
			// from classificatorId and fieldValueNames.
			await Task.WhenAll(tablesWithColumns.Select(x => this.SearchByTermClassification(fields, databasesIds,
				x.TableName, x.PKColumnName, cancellationToken, internalTransaction)));
			this.ProgressInvoker?.StepProgressWaitForm();
			await Task.WhenAll(tablesWithColumns.Select(x => this.SearchByColumnName(classificatorId, fieldValueNames, databasesIds,
				x.TableName, x.PKColumnName, cancellationToken, internalTransaction)));
			this.ProgressInvoker?.StepProgressWaitForm();
			await Task.WhenAll(tablesWithColumns.Select(x => this.SearchByTermDescription(classificatorId, fieldValueNames, databasesIds,
				x.TableName, x.PKColumnName, cancellationToken, internalTransaction)));
			this.ProgressInvoker?.StepProgressWaitForm();
			await Task.WhenAll(tablesWithColumns.Select(x => this.SearchByColumnDescription(classificatorId, fieldValueNames, databasesIds,
				x.TableName, x.PKColumnName, cancellationToken, internalTransaction)));
			this.ProgressInvoker?.StepProgressWaitForm();
			// The last search stage is the only one that receives both the value names and the
			// field definitions.
			await Task.WhenAll(tablesWithColumns.Select(x => this.SearchByOtherColumnsWithSameName(fieldValueNames, fields, databasesIds,
				x.TableName, x.PKColumnName, cancellationToken, internalTransaction)));
			this.ProgressInvoker?.StepProgressWaitForm();

			// The remaining four steps run once each, not once per parent table, and in a fixed
			// order after all search stages.
			await this.FixDisplayName(cancellationToken, internalTransaction);
			this.ProgressInvoker?.StepProgressWaitForm();
			await this.SetFinalRank(cancellationToken, internalTransaction);
			this.ProgressInvoker?.StepProgressWaitForm();
			await this.InsertSuggestions(cancellationToken, internalTransaction);
			this.ProgressInvoker?.StepProgressWaitForm();
			// The result is read inside the internal transaction before GetClassifications
			// returns.
			var result = await this.ReturnFinalClassifications(cancellationToken, internalTransaction);
			this.ProgressInvoker?.StepProgressWaitForm();
			return result;
		}

		private async Task DeleteTempTables(CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// MethodName.GetMethodName() names the command in async methods, where
			// MethodBase.GetCurrentMethod() would not report the declared method itself.
			await this.GetCommand(MethodName.GetMethodName(), transaction).
				ExecuteNonQueryManagedAsync(cancellationToken);
		}

		private async Task CreateTempTables(CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			await this.GetCommand(MethodName.GetMethodName(), transaction).
				ExecuteNonQueryManagedAsync(cancellationToken);
		}

		private async Task SearchByTermName(int classificatorId,
			IEnumerable<string> fieldValueNames, IEnumerable<int> databasesIds,
			string columnParentTableName, string columnParentFKColumnName,
			CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// Parent table and key names go in as SQL text placeholders, and only classificator_id
			// is bound as a parameter.
			var dbCommand = this.GetCommand(MethodName.GetMethodName(), transaction).
				AddParameter("classificator_id", classificatorId).
				AddCustomParameter("COLUMN_PARENT_TABLE_NAME", columnParentTableName).
				AddCustomParameter("COLUMN_PARENT_FK_COLUMN_NAME", columnParentFKColumnName);
			// The value names are copied to a list, and the helper fills their placeholders using
			// the "rul" alias.
			this.SetCustomFieldsValuesFields(dbCommand, fieldValueNames.ToList(), "rul");
			// The database filter is built from the ids list by the shared helper.
			this.SetDatabasesIdsCondition(dbCommand, databasesIds.ToList());
			await dbCommand.ExecuteNonQueryManagedAsync(cancellationToken);
		}

		private async Task SearchByColumnTitle(int classificatorId,
			IEnumerable<string> fieldValueNames, IEnumerable<int> databasesIds,
			string columnParentTableName, string columnParentFKColumnName,
			CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// Same placeholder setup as SearchByTermName. Only the command looked up by method
			// name differs.
			var dbCommand = this.GetCommand(MethodName.GetMethodName(), transaction).
				AddParameter("classificator_id", classificatorId).
				AddCustomParameter("COLUMN_PARENT_TABLE_NAME", columnParentTableName).
				AddCustomParameter("COLUMN_PARENT_FK_COLUMN_NAME", columnParentFKColumnName);
			this.SetCustomFieldsValuesFields(dbCommand, fieldValueNames.ToList(), "rul");
			this.SetDatabasesIdsCondition(dbCommand, databasesIds.ToList());
			await dbCommand.ExecuteNonQueryManagedAsync(cancellationToken);
		}

		private async Task SearchByTermClassification(IEnumerable<CustomField> fields,
			IEnumerable<int> databasesIds,
			string columnParentTableName, string columnParentFKColumnName,
			CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// No classificator_id is bound here. This stage is driven by the field definitions
			// alone.
			var dbCommand = this.GetCommand(MethodName.GetMethodName(), transaction).
				AddCustomParameter("COLUMN_PARENT_TABLE_NAME", columnParentTableName).
				AddCustomParameter("COLUMN_PARENT_FK_COLUMN_NAME", columnParentFKColumnName);
			// All three field helpers use the "term" alias. Each call passes a fresh array taken
			// from fields.
			this.SetCustomFieldsWithNulls(dbCommand, fields.ToArray(), "term");
			this.SetCustomFields(dbCommand, fields.ToArray(), "term");
			this.SetIsFieldNullCondition(dbCommand, fields.ToArray(), "term");
			this.SetDatabasesIdsCondition(dbCommand, databasesIds.ToList());
			await dbCommand.ExecuteNonQueryManagedAsync(cancellationToken);
		}

		private async Task SearchByColumnName(int classificatorId,
			IEnumerable<string> fieldValueNames, IEnumerable<int> databasesIds,
			string columnParentTableName, string columnParentFKColumnName,
			CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// Same placeholder setup as the other classificator-bound searches, with the "rul"
			// alias for value names.
			var dbCommand = this.GetCommand(MethodName.GetMethodName(), transaction).
				AddParameter("classificator_id", classificatorId).
				AddCustomParameter("COLUMN_PARENT_TABLE_NAME", columnParentTableName).
				AddCustomParameter("COLUMN_PARENT_FK_COLUMN_NAME", columnParentFKColumnName);
			this.SetCustomFieldsValuesFields(dbCommand, fieldValueNames.ToList(), "rul");
			this.SetDatabasesIdsCondition(dbCommand, databasesIds.ToList());
			await dbCommand.ExecuteNonQueryManagedAsync(cancellationToken);
		}

		private async Task SearchByTermDescription(int classificatorId,
			IEnumerable<string> fieldValueNames, IEnumerable<int> databasesIds,
			string columnParentTableName, string columnParentFKColumnName,
			CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// Same parameter pattern as SearchByTermName, applied to the description-based
			// command.
			var dbCommand = this.GetCommand(MethodName.GetMethodName(), transaction).
				AddParameter("classificator_id", classificatorId).
				AddCustomParameter("COLUMN_PARENT_TABLE_NAME", columnParentTableName).
				AddCustomParameter("COLUMN_PARENT_FK_COLUMN_NAME", columnParentFKColumnName);
			this.SetCustomFieldsValuesFields(dbCommand, fieldValueNames.ToList(), "rul");
			this.SetDatabasesIdsCondition(dbCommand, databasesIds.ToList());
			await dbCommand.ExecuteNonQueryManagedAsync(cancellationToken);
		}

		private async Task SearchByColumnDescription(int classificatorId,
			IEnumerable<string> fieldValueNames, IEnumerable<int> databasesIds,
			string columnParentTableName, string columnParentFKColumnName,
			CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// Same parameter pattern as SearchByTermName, applied to the column-description
			// command.
			var dbCommand = this.GetCommand(MethodName.GetMethodName(), transaction).
				AddParameter("classificator_id", classificatorId).
				AddCustomParameter("COLUMN_PARENT_TABLE_NAME", columnParentTableName).
				AddCustomParameter("COLUMN_PARENT_FK_COLUMN_NAME", columnParentFKColumnName);
			this.SetCustomFieldsValuesFields(dbCommand, fieldValueNames.ToList(), "rul");
			this.SetDatabasesIdsCondition(dbCommand, databasesIds.ToList());
			await dbCommand.ExecuteNonQueryManagedAsync(cancellationToken);
		}

		private async Task SearchByOtherColumnsWithSameName(IEnumerable<string> fieldValueNames, IEnumerable<CustomField> fields,
			IEnumerable<int> databasesIds,
			string columnParentTableName, string columnParentFKColumnName,
			CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// Like SearchByTermClassification, this binds no classificator_id and works only from
			// field data and the parent table placeholders.
			var dbCommand = this.GetCommand(MethodName.GetMethodName(), transaction).
				AddCustomParameter("COLUMN_PARENT_TABLE_NAME", columnParentTableName).
				AddCustomParameter("COLUMN_PARENT_FK_COLUMN_NAME", columnParentFKColumnName);
			// Field definitions use the "col" alias, except the null condition on the next line,
			// which gets an empty prefix.
			this.SetCustomFieldsWithNulls(dbCommand, fields.ToArray(), "col");
			this.SetIsFieldNullCondition(dbCommand, fields.ToArray(), string.Empty);
			this.SetDatabasesIdsCondition(dbCommand, databasesIds.ToList());
			this.SetFields(dbCommand, fields.ToArray(), "col");
			// Value names use a separate "clas" alias for both their values and their null
			// condition.
			this.SetCustomFieldsValuesWithNulls(dbCommand, fieldValueNames.ToList(), "clas");
			this.SetIsFieldValueNullCondition(dbCommand, fieldValueNames.ToList(), "clas");
			await dbCommand.ExecuteNonQueryManagedAsync(cancellationToken);
		}

		private async Task FixDisplayName(CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// Runs after every search stage, so it works on the rows all of them produced.
			await this.GetCommand(MethodName.GetMethodName(), transaction).
				ExecuteNonQueryManagedAsync(cancellationToken);
		}

		private async Task SetFinalRank(CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// Runs after FixDisplayName and before InsertSuggestions, as GetClassificationsTask
			// orders them.
			await this.GetCommand(MethodName.GetMethodName(), transaction).
				ExecuteNonQueryManagedAsync(cancellationToken);
		}

		private async Task InsertSuggestions(CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// Third of the four closing steps, before the final select.
			await this.GetCommand(MethodName.GetMethodName(), transaction).
				ExecuteNonQueryManagedAsync(cancellationToken);
		}

		private async Task<List<Classification>> ReturnFinalClassifications(CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// Custom-field select columns are filled into the CUSTOM_FIELDS placeholder using the
			// "cols" alias.
			var dbCommand = this.GetCommand(MethodName.GetMethodName(), transaction).
				SetCustomFieldsForSelect("cols", "CUSTOM_FIELDS");
			return await dbCommand.ExecuteForObjectsAsync<Classification>(cancellationToken);
		}

		public IEnumerable<ColumnWithTableAndDatabaseObject> GetColumnsWithTableAndDatabase(IEnumerable<string> fields, DbTransaction transaction = null)
		{
			// Synchronous overload, so MethodBase.GetCurrentMethod() is used to pick the command.
			var dbCommand = this.GetCommand(MethodBase.GetCurrentMethod(), transaction);
			// The select list uses the bare alias "c", while the condition on the next line gets
			// the bracketed "[c]".
			dbCommand.SetCustomFieldsForSelect("c", "CUSTOM_FIELDS");
			// The fields list is turned into a filter condition on the command by
			// SetCustomFieldsCondition.
			this.SetCustomFieldsCondition(dbCommand, fields, "[c]");

			return
				dbCommand
				.ExecuteForObjects<ColumnWithTableAndDatabaseObject>();
		}


		public async Task<IEnumerable<ColumnWithTableAndDatabaseObject>> GetColumnsWithTableAndDatabase(IEnumerable<string> fields, CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// Async overload. It builds the same select list and condition as the synchronous one
			// but picks its command through MethodName.GetMethodName().
			var dbCommand = this.GetCommand(MethodName.GetMethodName(), transaction);
			dbCommand.SetCustomFieldsForSelect("c", "CUSTOM_FIELDS");
			this.SetCustomFieldsCondition(dbCommand, fields, "[c]");

			return
				await dbCommand
				.ExecuteForObjectsAsync<ColumnWithTableAndDatabaseObject>(cancellationToken);
		}

		public async Task<bool> CheckIfColumnValueProfilingIsDisabledByClassificationAsync(int columnId, CancellationToken cancellationToken, DbTransaction transaction = null)
		{
			// column_id is bound as the string form of the id, and the single scalar result is
			// read as a bool.
			return await this.GetCommand(MethodName.GetMethodName(), transaction)
				.AddParameter("column_id", columnId.ToString())
				.ExecuteScalarManagedAsync<bool>(cancellationToken);
		}
	}
}
