/*
 * Maps the single Apache Atlas type sub_level_lineage_participant, under the service type
 * "lineage", onto one local object type with two attribute names, lineageParentQN and
 * lineageParentType. GetModel returns a new one-entry list on each call, built from the static
 * attribute property below.
 */
namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;

using System.Collections.Generic;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Shared.Enums;
using Brivitro.App.Helpers.Catalogs.Interfaces;

internal class LineageModel : ICatalogServiceModel
{
	public string MainObjectTypeCode { get; } = string.Empty;

	public List<CatalogModel> GetModel()
	{
		return new List<CatalogModel>()
		{
			new CatalogModel () {ExternalTypeGuid = "18d1fea0-7940-7716-dbe1-b6370f4fd183", ExternalName = "sub_level_lineage_participant", ExternalServiceType = "lineage" , IsImported = true, AttributesMapping = SubLevelLineageParticipantattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.object_type_ApacheAtlasSubLevelLineageParticipant},
		};
	}

	/// <summary>
	/// Rebuilt on each read like the Kafka lists. Both BrivitroField values are empty and both
	/// origins are CatalogApacheV2.
	/// </summary>
	static List <CatalogAttributesModel> SubLevelLineageParticipantattributes => new List<CatalogAttributesModel>()
		{
			new CatalogAttributesModel () {ExternalAttribute = "lineageParentQN", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "lineageParentType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
		};
}
