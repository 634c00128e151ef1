/*
 * Writes report records in the SQL store: inserting manual reports, updating titles, descriptions,
 * custom fields, locations, target databases and existence flags, and deleting reports by id list.
 * Each public method resolves its SQL through GetCommand, keyed by the method that asks, binds
 * named parameters and executes the command without reading rows; InsertManualReport also reads
 * back the new identity. Apart from UpdateManualReport, which binds directly to the given
 * transaction, every method runs its work through RunTransactionally with the caller's optional
 * transaction. Inserts and updates stamp modified_by with the current user from LoginStrategy.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Reports;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Repository.Definitions;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Reports
{
	/// <summary>
	/// ConnectionType must be a DbConnection with a parameterless constructor, so the same command
	/// set works for any ADO.NET provider.
	/// </summary>
	public class ReportsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IReportsCommands where ConnectionType : DbConnection, new()
	{
		/// <summary>
		/// Passes the fixed key "Manipulation.Reports" to the base along with the configuration.
		/// </summary>
		public ReportsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData,
			"Manipulation.Reports")
		{
		}

		private void UpdateReportInformationWithCustomFields(Report item, DbTransaction transaction = null)
		{
			// Captured before the delegate, because inside the delegate GetCurrentMethod would
			// report the delegate's own method rather than this one, and GetCommand would then
			// look up the wrong SQL.
			MethodBase method = MethodBase.GetCurrentMethod();
			base.RunTransactionally(delegate (DbTransaction internalTransaction)
			{
				DbCommand command = GetCommand(method, internalTransaction);
				command.AddParameter("report_id", item.Id);
				command.AddParameter("title", item.Title);
				command.AddParameter("description", item.Description);
				command.AddParameter("description_plain", item.DescriptionPlain);
				command.AddParameter("modified_by", LoginStrategy.GetUserName());
				command.AddParameter("workflow_status_id", item.WorkflowStatusId);
				// The true argument is forwarded unchanged; the custom-field values on item become
				// extra parameters on the same command before it runs.
				SetCustomFieldsForUpdate(command, item, true);
				command.ExecuteNonQueryManaged();
			}, transaction);
		}

		public void UpdateReportWithCustomFieldsServer(Report item, DbTransaction transaction = null)
		{
			// Public entry point that only forwards to the private update, keeping the caller's
			// transaction.
			UpdateReportInformationWithCustomFields(item, transaction: transaction);
		}

		public void UpdateReportWithCustomFieldsAndLinkedDomainAndAreasServer(Report report, DbTransaction transaction = null)
		{
			// Both actions go into one RunTransactionally call with the caller's transaction: the
			// domain and area links are saved first, using the report's id and object type, and
			// then the report fields and custom fields are updated.
			RunTransactionally(transaction, new ActionData<ObjectWithLinkedDomainsAreas>((x, y) => SaveAreasAndDomainsLinks(new ObjectWithIdAndType(report.Id, report.ObjectType), x, y), report), new ActionData<Report>((x, y) => UpdateReportInformationWithCustomFields(x, y), report));
		}

		public int? InsertManualReport(ManualReport item, DbTransaction transaction = null)
		{
			MethodBase method = MethodBase.GetCurrentMethod();
			// The delegate returns the new id, so RunTransactionally's result becomes this
			// method's nullable int.
			return RunTransactionally(internalTransaction =>
			{
				DbCommand command = GetCommand(method, internalTransaction);
				command.AddParameter("name", item.Name);
				command.AddParameter("schema", item.Schema);
				command.AddParameter("external_id", item.ExternalId);
				command.AddParameter("database_id", item.DatabaseId);
				command.AddParameter("object_type", item.ObjectType);
				command.AddParameter("title", item.Title);
				command.AddParameter("location", item.Location);
				command.AddParameter("type", item.Subtype);
				command.AddParameter("definition", item.Definition);
				// Source is converted to its string form before binding.
				command.AddParameter("source", UserTypeEnum.TypeToString(item.Source));
				// created_by and modified_by both receive the current user name, because a new row
				// is created and last modified by the same person.
				command.AddParameter("created_by", LoginStrategy.GetUserName());
				command.AddParameter("modified_by", LoginStrategy.GetUserName());
				command.AddParameter("url", item.Url);
				command.AddParameter("embed_url", item.EmbedUrl);

				command.ExecuteNonQueryManaged();
				// Reads the identity for the Reports table inside the same transaction as the
				// insert, so it belongs to the row just written.
				return GetIdentity(internalTransaction, TablesDefinitions.Reports.TableName);
			}, transaction, false);
		}

		public void UpdateReport(int reportId, string objectType, string title, string location, string description, string descriptionSearch, Dictionary<string, CustomFieldWithValue> customFields, DbTransaction transaction = null)
		{
			// Packs the loose arguments into one object; descriptionSearch is stored as
			// DescriptionPlain and reportId as BaseId.
			UpdateReportInformation(new ObjectIdTitleDescriptionCustomFields()
			{
				BaseId = reportId,
				ObjectType = objectType,
				Title = title,
				Description = description,
				DescriptionPlain = descriptionSearch,
				CustomFields = customFields,
				Location = location
			}, transaction);
		}

		private void UpdateReportInformation(ObjectIdTitleDescriptionCustomFields item, DbTransaction transaction = null)
		{
			MethodBase method = MethodBase.GetCurrentMethod();
			base.RunTransactionally(delegate (DbTransaction internalTransaction)
			{
				DbCommand command = GetCommand(method, internalTransaction);
				command.AddParameter("report_id", item.BaseId);
				command.AddParameter("title", item.Title);
				command.AddParameter("location", item.Location);
				command.AddParameter("description", item.Description);
				command.AddParameter("description_plain", item.DescriptionPlain);
				command.AddParameter("modified_by", LoginStrategy.GetUserName());
				// Unlike the Report variant above, this binds location and no workflow status.
				SetCustomFieldsForUpdate(command, item, true);
				command.ExecuteNonQueryManaged();
			}, transaction);
		}

		public void UpdateManualReport(int reportId, string schema, string name, string externalId, string title, string location, string type, string definition, bool updateDefinition, bool updateLocation, string source, string url, string embedUrl, DbTransaction transaction = null)
		{
			// The command is bound directly to the given transaction, which may be null. The two
			// flags update_definition and update_location are passed as parameters alongside the
			// values.
			GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("schema", schema)
				.AddParameter("name", name)
				.AddParameter("external_id", externalId)
				.AddParameter("report_id", reportId)
				.AddParameter("title", title)
				.AddParameter("location", location)
				.AddParameter("type", type)
				.AddParameter("definition", definition)
				.AddParameter("update_definition", updateDefinition)
				.AddParameter("update_location", updateLocation)
				.AddParameter("source", source)
				.AddParameter("url", url)
				.AddParameter("embed_url", embedUrl)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}

		public void DeleteReports(List<int> ids, SharedObjectTypeEnum.ObjectType objectType, DbTransaction transaction = null)
		{
			// A null or empty list returns before any command is built, so no delete runs.
			if(ids == null || ids.Count == 0)
			{
				return;
			}
			MethodBase method = MethodBase.GetCurrentMethod();
			Brivitro.Data.Sql.Base.Commands.Select.Reports.ReportsCommandsBase<ConnectionType> selectCommand = new Brivitro.Data.Sql.Base.Commands.Select.Reports.ReportsCommandsBase<ConnectionType>(ConfigurationData);
			selectCommand.SetConnection(Connection);
			base.RunTransactionally(delegate (DbTransaction internalTransaction)
			{
				// The ids go in as one comma-joined string, e.g. [3, 7] gives "3,7", and the
				// object type is converted to its string form.
				GetCommand(method, internalTransaction)
					.AddCustomParameter("IDS", string.Join(",", ids))
					.AddParameter("object_type", SharedObjectTypeEnum.TypeToString(objectType))
					.AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
					.ExecuteNonQueryManaged();
			}, transaction);
		}

		public void UpdateReportsDatabase(IEnumerable<int> reportsIds, int targetDatabaseId, DbTransaction transaction = null)
		{
			MethodBase method = MethodBase.GetCurrentMethod();
			base.RunTransactionally(delegate (DbTransaction internalTransaction)
			{
				GetCommand(method, internalTransaction)
					.AddCustomParameter("reports_IDs", string.Join(",", reportsIds))
					.AddParameter("target_database_id", targetDatabaseId)
					.AddParameter("modified_by", LoginStrategy.GetUserName())
					.ExecuteNonQueryManaged();
			}, transaction);
		}

		public void BulkCopyReportsUpdateSingle(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null)
		{
			// With nothing to set, no command is built.
			if (keyValuePairs == null || keyValuePairs.Count == 0)
			{
				return;
			}

			MethodBase method = MethodBase.GetCurrentMethod();
			base.RunTransactionally(delegate (DbTransaction internalTransaction)
			{
				DbCommand command = GetCommand(method, internalTransaction)
					.AddParameter("report_id", id)
					.AddParameter("modified_by", LoginStrategy.GetUserName());
				// Adds the SET list and one parameter per field to the command that already
				// carries report_id and modified_by.
				SetFields(command, keyValuePairs);
				command.ExecuteNonQueryManaged();
			}, transaction);
		}

		private void SetFields(DbCommand command, Dictionary<string, object> keyValuePairs)
		{
			var updateQuery = new System.Text.StringBuilder();
			int index = 0;
			foreach (KeyValuePair<string, object> item in keyValuePairs)
			{
				// Parameter names come from a running index, so a column name never appears in a
				// parameter name.
				string parameterName = "update_field_" + index;
				updateQuery.Append(QuoteIdentifier(item.Key));
				updateQuery.Append("=");
				updateQuery.Append("@" + parameterName);
				// A comma goes after every entry except the last. Dictionary keys are unique, so
				// only the final pair equals LastOrDefault.
				if (!keyValuePairs.LastOrDefault().Equals(item))
				{
					updateQuery.Append(", ");
				}
				command.AddParameter(parameterName, item.Value);
				index++;
			}

			// The finished list is supplied as a single custom parameter named UPDATE_FIELDS.
			command.AddCustomParameter("UPDATE_FIELDS", updateQuery.ToString());
		}

		private static string QuoteIdentifier(string name)
		{
			// Wraps the name in square brackets and doubles any closing bracket, so "a]b" becomes
			// "[a]]b]". A null name becomes "[]".
			return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
		}

		public void BulkCopyReportsUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null)
		{
			if (ids == null || ids.Count == 0)
				return;
			MethodBase method = MethodBase.GetCurrentMethod();
			base.RunTransactionally(delegate (DbTransaction internalTransaction)
			{
				GetCommand(method, internalTransaction)
					.AddParameter("value", value)
					.AddCustomParameter("FIELD_NAME", QuoteIdentifier(fieldName))
					.AddCustomParameter("IDS", string.Join(",", ids))
					.AddParameter("modified_by", LoginStrategy.GetUserName())
					.ExecuteNonQueryManaged();
			}, transaction);
		}

		/// <summary>
		/// Matches on name, schema, database id and object type, and supplies externalId as the
		/// value to write.
		/// </summary>
		public void UpdateReportEmptyExternalId(string name, string schema, string externalId, int databaseId, string objectType, DbTransaction transaction = null)
		{
			MethodBase method = MethodBase.GetCurrentMethod();
			base.RunTransactionally(delegate (DbTransaction internalTransaction)
			{
				DbCommand command = GetCommand(method, internalTransaction);
				command.AddParameter("name", name);
				command.AddParameter("schema", schema);
				command.AddParameter("external_id", externalId);
				command.AddParameter("database_id", databaseId);
				command.AddParameter("object_type", objectType);
				command.AddParameter("modified_by", LoginStrategy.GetUserName());
				command.ExecuteNonQueryManaged();
			}, transaction);
		}

		/// <summary>
		/// Same match keys as the method above but with no external id; only modified_by is written
		/// from the caller's side.
		/// </summary>
		public void SetReportExistOnNameAndSchema(string name, string schema, int databaseId, string objectType, DbTransaction transaction = null)
		{
			MethodBase method = MethodBase.GetCurrentMethod();
			base.RunTransactionally(delegate (DbTransaction internalTransaction)
			{
				DbCommand command = GetCommand(method, internalTransaction);
				command.AddParameter("name", name);
				command.AddParameter("schema", schema);
				command.AddParameter("database_id", databaseId);
				command.AddParameter("object_type", objectType);
				command.AddParameter("modified_by", LoginStrategy.GetUserName());
				command.ExecuteNonQueryManaged();
			}, transaction);
		}

		/// <summary>
		/// Matches on external id, database id and object type instead of on name and schema.
		/// </summary>
		public void SetReportExistOnExternalId(string externalId, int databaseId, string objectType, DbTransaction transaction = null)
		{
			MethodBase method = MethodBase.GetCurrentMethod();
			base.RunTransactionally(delegate (DbTransaction internalTransaction)
			{
				DbCommand command = GetCommand(method, internalTransaction);
				command.AddParameter("external_id", externalId);
				command.AddParameter("database_id", databaseId);
				command.AddParameter("object_type", objectType);
				command.AddParameter("modified_by", LoginStrategy.GetUserName());
				command.ExecuteNonQueryManaged();
			}, transaction);
		}
	}
}
