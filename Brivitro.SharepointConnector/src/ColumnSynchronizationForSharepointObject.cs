/*
 * Builds a column synchronization record from a Microsoft Graph SharePoint column and its list:
 * the constructor stores custom-field sources and database name, copies the column fields, then
 * runs the inherited parameterless Initialize() last.
 */
using System;
using System.Collections.Generic;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.CustomFields;
using Microsoft.Graph.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.SharepointConnector;

public class ColumnSynchronizationForSharePointObject : ColumnSynchronizationObject
{
	public ColumnSynchronizationForSharePointObject(ColumnDefinition column, List list, int position, string type, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
	{
		ObjectsToLoadCustomFields = objectsToLoadCustomFields;
		DatabaseName = databaseName;

		Initialize(column, list, position, type);
	}

	private void Initialize(ColumnDefinition column, List list, int position, string type)
	{
		Name = column.Name;
		Title = column.DisplayName;
		ExternalId = column.Id;
		// Links the column to its table only by the list's Graph id; name and schema are empty
		// strings, not null.
		TableExternalId = list.Id;
		TableName = string.Empty;
		TableSchema = string.Empty;
		Datatype = type;
		Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.Column);
		Position = position;
		Description = column.Description;
		Initialize();
	}
}
