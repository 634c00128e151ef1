/*
 * Holds fixed data for two message-topic catalog kinds, kafka_topic and jms_topic. Both use
 * service type "kafka" and both map to the same KAFKA_TOPIC object type. Each also lists the
 * external attribute names it carries. GetModel returns the two entries and takes each
 * AttributesMapping from a private static property. Every member is expression-bodied, so each
 * call builds fresh lists and entries and nothing is kept between calls.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using System.Collections.Generic;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models
{
    /// <summary>
    /// Follows the same pattern as ImpalaModel: no fields and no constructor logic, with all output
    /// coming from the members below.
    /// </summary>
    internal class KafkaModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns the same fixed value on every read. Nothing in this class sets it or refers to
        /// it.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Produces kafka_topic first, then jms_topic. Both entries share IsImported,
        /// ExternalServiceType and ObjectTypeValue. Only ExternalTypeGuid, ExternalName and the
        /// attribute list distinguish them. A new list and new entry objects are built on each
        /// call.
        /// </summary>
        public List<CatalogModel> GetModel() => new()
        {
            new()
            {
                // The two GUIDs here differ from each other and from the three in ImpalaModel, so
                // each entry across both files has its own identifier.
                ExternalTypeGuid = "8bbac230-e8f8-4f37-9629-4e55bf8363a8",
                ExternalName = "kafka_topic",
                ExternalServiceType = "kafka",
                IsImported = true,
                AttributesMapping = KafkaTopicAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.KAFKA_TOPIC
            },
            new()
            {
                ExternalTypeGuid = "2bd92279-e243-42b5-ab90-802aa9954ede",
                ExternalName = "jms_topic",
                ExternalServiceType = "kafka",
                IsImported = true,
                AttributesMapping = JmsTopicAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.KAFKA_TOPIC
            }
        };

        /// <summary>
        /// Holds 27 names: twenty topic configuration and sizing names, then the shared seven that
        /// end both lists in this file. Several come in Local and National pairs: replication
        /// factor, retention bytes, segment bytes, partition count and retention time in hours. A
        /// plain partitionCount with no suffix appears as well. Each name is a literal string held
        /// exactly as spelled and cased here. The getter builds a new list on each access.
        /// </summary>
        private static List<CatalogAttributesModel> KafkaTopicAttributes => new()
        {
            new() { ExternalAttribute = "topic", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "uri", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "replicationFactorNational", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "replicationFactorLocal", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "retentionBytesNational", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "segmentBytesNational", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "segmentBytesLocal", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "contactInfo", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "type", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "partitionCountLocal", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "partitionCountNational", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "retentionBytesLocal", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "retentiontimeLocalInHrs", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "retentiontimeNationalInHrs", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "desiredRetentionInHrs", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "keyClassname", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "numberOfEventsPerDay", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "maxThroughputPerSec", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "avgMessageSizeInBytes", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "partitionCount", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) }
        };

        /// <summary>
        /// Holds 9 names: topic and uri, which are also the first two names of
        /// KafkaTopicAttributes, then the shared seven. This list is therefore the kafka_topic list
        /// without its eighteen sizing, retention and throughput names (27 minus 9). Every entry
        /// uses the zero value of CatalogAttributeOriginEnum.
        /// </summary>
        private static List<CatalogAttributesModel> JmsTopicAttributes => new()
        {
            new() { ExternalAttribute = "topic", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "uri", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) },
            new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = default(CatalogAttributeOriginEnum) }
        };
    }
}
