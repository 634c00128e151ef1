/*
 * Describes two sqoop entity types as a fixed catalog. GetModel builds one CatalogModel per type,
 * and each carries a GUID, its external name, the service type "sqoop", IsImported set to true and
 * a SharedObjectTypeEnum value. Its AttributesMapping comes from one of two private properties.
 * Those properties are expression-bodied, so every read builds a new list. Nothing is cached or
 * shared between calls, and the class holds no state.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models
{
    /// <summary>
    /// Has no fields and no constructor, so every instance returns equal data. All the variation
    /// between the two entries lives in GetModel and the two attribute properties.
    /// </summary>
    class SqoopModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns the same constant on every read and is not tied to either entry built by
        /// GetModel, so changing it does not alter the type list.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Builds the list in a fixed order, data store first and process second; inserting an
        /// entry shifts the index of the ones after it. Calling it twice yields two separate lists,
        /// each with its own attribute lists, so a caller that edits one result does not affect the
        /// next call.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // The target-typed new() takes List<CatalogModel> from the return type, and each inner
            // new() becomes a CatalogModel filled by its object initializer.
            return new()
            {
                new()
                {
                    // The GUID is kept as a plain string, so no parsing or format check happens
                    // here. Together with ExternalName it is what tells this entry apart from the
                    // process entry. The data store entry maps to DataStore and the process entry
                    // to ProcessObject.
                    ExternalTypeGuid ="d2cc775d-58b7-4190-a194-6055507aed89",
                    ExternalName = "sqoop_dbdatastore",
                    ExternalServiceType = "sqoop",
                    IsImported = true,
                    AttributesMapping = SqoopDbdatastoreAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DataStore
                },
                new()
                {
                    ExternalTypeGuid ="2f3a6570-c613-4276-87e4-8c33cfc9624e",
                    ExternalName = "sqoop_process",
                    ExternalServiceType = "sqoop",
                    IsImported = true,
                    AttributesMapping = SqoopProcessAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ProcessObject
                }
            };
        }

        /// <summary>
        /// Eleven entries for the data store type. Because the property uses =&gt;, each read,
        /// including the one in GetModel, creates a new list of new CatalogAttributesModel objects.
        /// The last seven names, description through replicatedTo, match the tail of
        /// SqoopProcessAttributes in the same order. They are separate objects, so an edit to one
        /// list must be repeated in the other to keep the two aligned.
        /// </summary>
        private static List<CatalogAttributesModel> SqoopDbdatastoreAttributes =>
            new()
            {
            new()
            {
                // Every attribute in this file has the same BrivitroField and the origin Other.
                // Only the external attribute name differs between entries, so changing one
                // entry's target does not change any other entry.
                ExternalAttribute = "dbStoreType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Other
            },
                new()
                {
                    ExternalAttribute = "storeUse",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "storeUri",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "source",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                }
            };

        /// <summary>
        /// Fourteen entries for the process type: seven process-specific names, operation through
        /// outputs, followed by the same seven common names that close the data store list. Like
        /// the other property, it is rebuilt on each read, so GetModel always receives a fresh
        /// copy.
        /// </summary>
        private static List<CatalogAttributesModel> SqoopProcessAttributes =>
            new()
            {
                new()
                {
                    // No name repeats within this list. Nothing in this class checks for
                    // duplicates, so adding a second entry with an existing ExternalAttribute
                    // would pass through GetModel unchanged.
                    ExternalAttribute = "operation",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "commandlineOpts",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "startTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "endTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "userName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                },
                new()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Other
                }
            };
    }
}
