/*
 * Builds a table synchronization record, subtype SharePoint list, from a Microsoft Graph list: the
 * constructor stores custom-field sources, then Initialize(list) copies name, description, id and
 * timestamps and calls the inherited parameterless Initialize() last.
 */
using System;
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DataRow;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using Microsoft.Graph.Models;

namespace Brivitro.SharepointConnector;

public class ObjectSynchronizationForSharePointObject : ObjectSynchronizationObject, IInitializable
{
	public ObjectSynchronizationForSharePointObject(List list, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
	{
		ObjectsToLoadCustomFields = objectsToLoadCustomFields;

		Initialize(list);
	}

	public void Initialize(List list)
	{
		Name = list.DisplayName;
		Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table);
		Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table, SharedObjectSubtypeEnum.ObjectSubtype.SharePointList);
		Schema = string.Empty;
		Description = list.Description;
		Definition = null;
		CreateDate = ConvertToDateTime(list.CreatedDateTime);
		ModifyDate = ConvertToDateTime(list.LastModifiedDateTime);
		ExternalId = list.Id;
		Initialize();
	}

	/// <summary>
	/// Keeps the clock time and drops the offset, so 10:00 at +02:00 becomes 10:00 with no zone,
	/// not 08:00 UTC; null stays null.
	/// </summary>
	public static DateTime? ConvertToDateTime(DateTimeOffset? dateTimeOffset)
	{
		if (dateTimeOffset == null)
			return null;

		return dateTimeOffset.Value.DateTime;
	}
}
