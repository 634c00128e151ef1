/*
 * Describes three imported catalog types from the "flink" service: "flink_application",
 * "flink_process" and "flink_application_processes". GetModel returns them as CatalogModel
 * entries. Each entry takes its external attribute names from a private static property and
 * carries an object type: Process for the process entry and Other for the other two.
 * MainObjectTypeCode equals the ExternalName of the first entry. Each property builds new objects
 * whenever it is read, so no state is kept between calls and callers need no call order.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Model.Data.Catalogs;
using Brivitro.App.Tools;
using Brivitro.Import.Models.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models
{
    //flink - flink_application, flink_process, flink_application_processes
    internal class FlinkModel : ICatalogServiceModel
    {
        /// <summary>
        /// Renaming this string, or the ExternalName of the first entry in GetModel, leaves the two
        /// out of step unless both are changed together.
        /// </summary>
        public string MainObjectTypeCode => "flink_application";
        
        /// <summary>
        /// Every call returns a new three-item list in a fixed order: application at index 0,
        /// process at index 1 and application-processes at index 2. All three entries use
        /// ExternalServiceType "flink" and IsImported true. The attribute lists are built afresh on
        /// each call, so a caller can alter the result without affecting later calls.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // The target-typed new() builds a List<CatalogModel> taken from the method's return
            // type.
            return new()
            {
                new CatalogModel()
                {
                    // Each GUID literal is set on the same object as the ExternalName below it, so
                    // keep each pair together when editing. The third entry's AttributesMapping is
                    // an empty list, not null, so code that iterates it finds zero items rather
                    // than failing.
                    ExternalTypeGuid = "94a108a9-1092-4da9-a566-96344e0a98e4",
                    ExternalName = "flink_application",
                    ExternalServiceType = "flink",
                    IsImported = true,
                    AttributesMapping = FlinkApplicationAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Other
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "12182ebe-a57a-4fe6-8fff-a3e5242a4d50",
                    ExternalName = "flink_process",
                    ExternalServiceType = "flink",
                    IsImported = true,
                    AttributesMapping = FlinkProcessAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Process
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "30e20120-6f9e-4831-8ac7-49dedd72ae0d",
                    ExternalName = "flink_application_processes",
                    ExternalServiceType = "flink",
                    IsImported = true,
                    AttributesMapping = FlinkApplicationProcessesAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Other
                }
            };
        }

        /// <summary>
        /// Holds 13 attribute names for "flink_application". FlinkProcessAttributes has the
        /// identical 13 names in the same order, yet each list is written out separately. A change
        /// meant for both types must therefore be made in both places.
        /// </summary>
        private static List<CatalogAttributesModel> FlinkApplicationAttributes => new()
        {
            new CatalogAttributesModel()
            {
                // Every entry here and in FlinkProcessAttributes has BrivitroField "" and origin
                // CatalogAttributeOriginEnum.Model. Only ExternalAttribute differs, and those
                // names must match the external attribute names exactly.
                ExternalAttribute = "id",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "startTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "endTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "conf",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            }
        };

        /// <summary>
        /// Gives "flink_process" the same 13 names as FlinkApplicationAttributes. It differs only
        /// in being a separate property that returns its own new list on each read, so edits to one
        /// type's mappings never show up in the other's.
        /// </summary>
        private static List<CatalogAttributesModel> FlinkProcessAttributes => new()
        {
            new CatalogAttributesModel()
            {
                // The first six names here (id, startTime, endTime, conf, inputs, outputs) are
                // specific to the Flink lists. The last seven (description, owner, displayName,
                // userDescription, qualifiedName, replicatedFrom, replicatedTo) also close both
                // attribute lists in FileSystemModel, in the same order, which gives 6 + 7 = 13.
                ExternalAttribute = "id",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "startTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "endTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "conf",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Model
            }
        };

        /// <summary>
        /// Returns a new empty list on each read. "flink_application_processes" is therefore
        /// described with zero attribute mappings, while its AttributesMapping is still a non-null
        /// list that callers can add to safely per call.
        /// </summary>
        private static List<CatalogAttributesModel> FlinkApplicationProcessesAttributes => new();
    }
}
