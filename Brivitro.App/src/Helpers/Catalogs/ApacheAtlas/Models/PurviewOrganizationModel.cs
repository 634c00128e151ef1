/*
 * Describes four external organization types as import catalog entries, each pairing a fixed
 * ExternalTypeGuid and ExternalName with an object type value and a list of attribute mappings.
 * GetModel builds the four CatalogModel entries into one list and fills each AttributesMapping
 * from one of the private static attribute properties below. Every entry carries the same
 * ExternalServiceType string and sets IsImported to true. The attribute properties are
 * expression-bodied, so every read constructs new CatalogAttributesModel objects. No state is kept
 * between calls, and a caller can change a returned list without touching later results.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel with no fields and no constructor logic, so all instances
    /// behave the same and GetModel is where every entry is produced.
    /// </summary>
    internal class PurviewOrganizationModel : ICatalogServiceModel
    {
        /// <summary>
        /// Fixed value that does not depend on the catalog entries built by GetModel; the privacy
        /// model in this document returns the same value.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Returns a newly built list on every call, in a fixed order: organization, line of
        /// business, department, project. An object type lookup alone cannot tell the department
        /// entry from the project entry, since both use PurviewOrganizationUnit; only their
        /// ExternalTypeGuid and ExternalName differ.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Each entry reads its attribute property here, and that read creates the attribute
            // objects, so the four AttributesMapping lists never share instances.
            return new List<CatalogModel>()
            {
                new Brivitro.Import.Models.Catalogs.CatalogModel()
                {
                    // The GUID strings are literals used exactly as written. Each entry has a
                    // distinct one, and together with ExternalName it is what separates entries
                    // that share an ObjectTypeValue.
                    ExternalTypeGuid = "3e7f5903-a58e-b873-1152-f5e67ca53813",
                    ExternalName = "Purview_Organization",
                    ExternalServiceType = "Purview Organization",
                    IsImported = true,
                    AttributesMapping = PurviewOrganizationattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.PurviewOrganization
                },
                new Brivitro.Import.Models.Catalogs.CatalogModel()
                {
                    ExternalTypeGuid = "7478098f-45a2-d569-ab65-4a39725ecdd0",
                    ExternalName = "Purview_LineOfBusiness",
                    ExternalServiceType = "Purview Organization",
                    IsImported = true,
                    AttributesMapping = PurviewLineofbusinessattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.PurviewOrganizationLineOfBusiness
                },
                new Brivitro.Import.Models.Catalogs.CatalogModel()
                {
                    ExternalTypeGuid = "93ba1cc5-6862-79f0-b6fe-8225b342612a",
                    ExternalName = "Purview_Department",
                    ExternalServiceType = "Purview Organization",
                    IsImported = true,
                    AttributesMapping = PurviewDepartmentattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.PurviewOrganizationUnit
                },
                new Brivitro.Import.Models.Catalogs.CatalogModel()
                {
                    ExternalTypeGuid = "d98780ef-41af-a927-e262-27549f26640e",
                    ExternalName = "Purview_Project",
                    ExternalServiceType = "Purview Organization",
                    IsImported = true,
                    AttributesMapping = PurviewProjectattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.PurviewOrganizationUnit
                }
            };
        }

        /// <summary>
        /// Attribute list for the organization entry, with five native attributes. The line of
        /// business and department lists below hold the same five names in the same order, while
        /// the project list adds endDate and startDate.
        /// </summary>
        private static List<CatalogAttributesModel> PurviewOrganizationattributes => new List<CatalogAttributesModel>()
            {
                new CatalogAttributesModel()
                {
                    // BrivitroField is left empty on every attribute here. Each attribute is read
                    // as a native source attribute with no target field filled in.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                }
            };

        /// <summary>
        /// Kept as its own property even though its contents match the organization list, so
        /// changing it affects only the line of business entry.
        /// </summary>
        private static List<CatalogAttributesModel> PurviewLineofbusinessattributes => new List<CatalogAttributesModel>()
            {
                new CatalogAttributesModel()
                {
                    // Names follow alphabetical order in every list of this file, here
                    // description, name, qualifiedName, replicatedFrom, replicatedTo.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                }
            };

        /// <summary>
        /// Used only by the department entry, whose ObjectTypeValue is PurviewOrganizationUnit, the
        /// same as the project entry; the identifiers and this list are what tell the two apart.
        /// </summary>
        private static List<CatalogAttributesModel> PurviewDepartmentattributes => new List<CatalogAttributesModel>()
            {
                new CatalogAttributesModel()
                {
                    // Same five native attributes as the organization and line of business lists,
                    // each created anew whenever this property is read.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                }
            };

        /// <summary>
        /// The only list in this file with seven attributes: the shared five plus endDate and
        /// startDate, placed so that alphabetical order holds (description, endDate, name,
        /// qualifiedName, replicatedFrom, replicatedTo, startDate).
        /// </summary>
        private static List<CatalogAttributesModel> PurviewProjectattributes => new List<CatalogAttributesModel>()
            {
                new CatalogAttributesModel()
                {
                    // Every attribute here is marked Native like all the rest; no attribute in
                    // either file uses another CatalogAttributeOriginEnum value.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "endDate",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                },
                new CatalogAttributesModel()
                {
                    ExternalAttribute = "startDate",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Native
                }
            };
    }
}
