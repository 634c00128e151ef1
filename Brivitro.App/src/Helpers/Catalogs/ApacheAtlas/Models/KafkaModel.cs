/*
 * Describes how two Apache Atlas topic entity types, jms_topic and kafka_topic, are brought into
 * the local catalog. GetModel pairs each external type with its ExternalTypeGuid, the service type
 * "kafka", an import flag and a list of attribute names read from the catalog. Both entries land
 * on the same local object type, so topics of either kind become one kind of object and differ
 * only in which attributes are mapped. GetModel reads the two static attribute properties while
 * building its result, and nothing is cached, so each call yields new objects throughout.
 */
namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;

using System.Collections.Generic;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Shared.Enums;
using Brivitro.App.Helpers.Catalogs.Interfaces;

/// <summary>
/// Implements ICatalogServiceModel and holds no instance state beyond MainObjectTypeCode, so every
/// instance returns equal data and instances may be created freely.
/// </summary>
internal class KafkaModel : ICatalogServiceModel
{
	/// <summary>
	/// Get-only and initialized to string.Empty, so callers always read an empty string rather than
	/// null, and the value cannot change after construction.
	/// </summary>
	public string MainObjectTypeCode { get; } = string.Empty;

	/// <summary>
	/// Builds a new list of two CatalogModel entries on every call. A caller that edits the
	/// returned list or its models changes only its own copy, and the next call starts again from
	/// the same values.
	/// </summary>
	public List<CatalogModel> GetModel()
	{
		// The jms_topic entry comes first and kafka_topic second. Both set IsImported to true and
		// ObjectTypeValue to object_type_ApacheAtlasKafkaTopic, so they are told apart only by
		// ExternalName, ExternalTypeGuid and AttributesMapping. Adding another topic type means
		// adding one more entry here with its own GUID and its own attribute list property.
		return new List<CatalogModel>()
		{
			new CatalogModel () {ExternalTypeGuid = "1af3b653-e527-cc50-8dae-d8659a4485f4", ExternalName = "jms_topic", ExternalServiceType = "kafka" , IsImported = true, AttributesMapping = JmsTopicattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.object_type_ApacheAtlasKafkaTopic},
			new CatalogModel () {ExternalTypeGuid = "86352ffe-727d-be92-3b10-5c7bfc8321ac", ExternalName = "kafka_topic", ExternalServiceType = "kafka" , IsImported = true, AttributesMapping = KafkaTopicattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.object_type_ApacheAtlasKafkaTopic},
		};
	}

	/// <summary>
	/// An expression-bodied property, so a fresh list is built on every read and no mapping is
	/// shared between the returned models. Every BrivitroField is empty, which means no attribute
	/// here is tied to a local field yet. The names must match the catalog's attribute names
	/// exactly, including case.
	/// </summary>
	static List <CatalogAttributesModel> JmsTopicattributes => new List<CatalogAttributesModel>()
		{
			new CatalogAttributesModel () {ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "topic", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "uri", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
		};
	/// <summary>
	/// Takes the same form as JmsTopicattributes: it is rebuilt on each read, every BrivitroField
	/// is empty and every origin is CatalogApacheV2. It holds 29 names: all ten names from the
	/// jms_topic list plus nineteen more, such as partitionCount, replicationFactor and the
	/// Local/National retention and segment sizes. The names are in alphabetical order. Note the
	/// lowercase t in the two retentiontime names, which differs from the casing of the names
	/// around them.
	/// </summary>
	static List <CatalogAttributesModel> KafkaTopicattributes => new List<CatalogAttributesModel>()
		{
			new CatalogAttributesModel () {ExternalAttribute = "avgMessageSizeInBytes", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "contactInfo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "desiredRetentionInHrs", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "keyClassname", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "maxThroughputPerSec", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "numberOfEventsPerDay", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "partitionCount", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "partitionCountLocal", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "partitionCountNational", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "replicationFactor", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "replicationFactorLocal", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "replicationFactorNational", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "retentionBytesLocal", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "retentionBytesNational", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "retentiontimeLocalInHrs", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "retentiontimeNationalInHrs", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "segmentBytesLocal", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "segmentBytesNational", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "topic", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "type", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "uri", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
			new CatalogAttributesModel () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.CatalogApacheV2},
		};
}
