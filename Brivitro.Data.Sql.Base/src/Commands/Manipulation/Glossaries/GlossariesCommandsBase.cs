/*
 * Writes glossary data to the SQL store: updating terms, linking terms to other objects and
 * deleting those links by element. Each method passes its optional caller transaction to
 * RunTransactionally and does its work in a lambda that receives the transaction to use, which
 * lets one method call another inside the same run. SQL is fetched by GetCommand from the
 * MethodBase of the public method, and parameters are chained on before execution.
 */
using Brivitro.Data.Base.Interfaces.Manipulation.Glossaries;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Glossary.Interfaces;
using Brivitro.Repository.Definitions;
using System;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Glossaries;

public class GlossariesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IGlossariesCommands
	where ConnectionType : DbConnection, new()
{
	public GlossariesCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Manipulation.Glossaries")
	{
	}

	public void UpdateTerm(TermObject item, DbTransaction transaction = null)
	{
		// Captured before the lambda, because inside it GetCurrentMethod would return the lambda's
		// own method rather than UpdateTerm, and GetCommand would look up the wrong command.
		MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();

		RunTransactionally((internalTransaction) =>
		{
			DbCommand command = GetCommand(method, internalTransaction)
				.AddParameter("term_id", item.TermId)
				.AddParameter("type_id", item.TypeId)
				.AddParameter("title", item.Title)
				.AddParameter("description", item.Description)
				.AddParameter("description_plain", item.DescriptionPlain)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.AddParameter("workflow_status_id", item.WorkflowStatusId);
			// Custom field parameters must be added to the command before it executes.
			SetCustomFieldsForUpdate(command, item, true);
			command.ExecuteNonQueryManaged();
		}, transaction);
	}

	public void UpdateTermWithLinkedDomainAndAreas(TermObject item, Term term, DbTransaction transaction = null)
	{
		// Both actions go into a single RunTransactionally call with the caller's transaction, so
		// the domain and area links for the term and the term update run together.
		RunTransactionally(transaction,
			new ActionData<ObjectWithLinkedDomainsAreas>((x, y) => SaveAreasAndDomainsLinks(new ObjectWithIdAndType(term.Id, term.ObjectType), x, y), term),
			new ActionData<TermObject>((x, y) => UpdateTerm(x, y), item)
		);
	}

	public bool InsertDataLinkIfNotExist(IGlossaryMappingInsertable item, DbTransaction transaction = null)
	{
		MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();

		return RunTransactionally((internalTransaction) =>
		{
			var commands = new Select.Glossaries.GlossariesCommandsBase<ConnectionType>(ConfigurationData);

			// Returns true only when a new link was inserted; an existing link gives false and
			// nothing is written.
			if (!commands.CheckIfLinkExists(item, internalTransaction))
			{
				InsertDataLink(item, internalTransaction);
				return true;
			}
			return false;
		}, transaction);
	}

	internal void DeleteElementDataLinks(string elementType, int[] elementIds, DbTransaction transaction = null)
	{
		MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();

		RunTransactionally((internalTransaction) =>
		{
			GetCommand(method, internalTransaction)
				.AddParameter("element_type", elementType)
				.AddCustomParameter("IDS", String.Join(",", elementIds))
				.ExecuteNonQueryManaged();
		}, transaction);
	}

	protected void InsertDataLink(IGlossaryMappingInsertable item, DbTransaction transaction = null)
	{
		MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();

		RunTransactionally((internalTransaction) =>
		{
			GetCommand(method, internalTransaction)
				.AddParameter("term_id", item.TermId)
				.AddParameter("object_type", item.ObjectType)
				.AddParameter("object_id", item.ObjectId)
				.AddParameter("element_id", item.ElementId)
				.AddParameter("element_type", item.ElementType)
				.AddParameter("created_by", LoginStrategy.GetUserName())
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();

			if (item is IGlossaryMappingId mappingItem)
			{
				// Reads the identity generated by the insert above on the same transaction and
				// stores it on the item as its mapping id.
				mappingItem.MappingId = GetIdentity(internalTransaction, TablesDefinitions.GlossaryMappings.TableName);
			}
		}, transaction);
	}
}
