/*
 * Wraps one catalog for a designer view. It copies the external identity, import state, attribute
 * mapping and object type from a CatalogModel, and adds a parent name, a depth level, a fixed
 * arrow image and a mapping percentage. Only the second constructor fills these in; otherwise
 * every property is a plain settable value.
 */
using System.Collections.Generic;
using System.Drawing;
using Brivitro.App.Tools.Helpers;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Resources;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools
{
    public class CatalogDesignerModel
    {
        public string ExternalTypeGuid { get; set; }
        public string ExternalName { get; set; }
        public string ExternalServiceType { get; set; }
        public string ParentExternalName { get; set; }
        public bool IsImported { get; set; }
        public int Level { get; set; }
        /// <summary>
        /// Not stored on the row; the getter reads the resource again on each access.
        /// </summary>
        public Image ArrowImage => Resources.Resources.flow_direction_16;
        public List<CatalogAttributesModel> AttributesMapping { get; set; }
        public int AttributesMappingPercentage { get; set; }
        public SharedObjectTypeEnum.ObjectType ObjectTypeValue { get; set; }

        public CatalogDesignerModel() { }

        /// <summary>
        /// AttributesMapping keeps the same list reference as catalogModel. The percentage is
        /// computed only here, so later changes to the list do not update it. Level always starts
        /// at 0.
        /// </summary>
        public CatalogDesignerModel(CatalogModel catalogModel, string parentName = null)
        {
            ExternalTypeGuid = catalogModel.ExternalTypeGuid;
            ExternalName = catalogModel.ExternalName;
            ExternalServiceType = catalogModel.ExternalServiceType;
            // The parent name comes from the caller, not from catalogModel, and stays null when
            // omitted.
            ParentExternalName = parentName;
            IsImported = catalogModel.IsImported;
            AttributesMapping = catalogModel.AttributesMapping;
            ObjectTypeValue = catalogModel.ObjectTypeValue;
            Level = 0;
            // Must follow the AttributesMapping assignment, since it reads that property; moved
            // earlier, it would receive null.
            AttributesMappingPercentage = CatalogDesignerHelper.CountMappingPercentage(AttributesMapping);
        }
    }
}
