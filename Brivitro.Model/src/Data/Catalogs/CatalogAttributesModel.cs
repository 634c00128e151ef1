using static Brivitro.Model.Enums.CatalogAttributeOrigin;

namespace Brivitro.Model.Data.Catalogs
{
    /// <summary>
    /// Maps one attribute of an external catalog type to a Brivitro field (a property of the
    /// object, or a custom field through CustomFieldColumnIndex). Stored as JSON with the catalog
    /// model, so it keeps a parameterless constructor and settable properties.
    /// </summary>
    public class CatalogAttributesModel
    {
        /// <summary>
        /// The attribute's name in the catalog; dotted names ("classification.attribute") reach
        /// nested values.
        /// </summary>
        public string ExternalAttribute { get; set; }

        /// <summary>
        /// The Brivitro property or custom field title the attribute maps to; empty or null when
        /// not mapped.
        /// </summary>
        public string BrivitroField { get; set; }

        public CatalogAttributeOriginEnum AttributeOrigin { get; set; }

        /// <summary>
        /// The custom field column the attribute is written to, or null when BrivitroField names
        /// no custom field.
        /// </summary>
        public int? CustomFieldColumnIndex { get; set; }

        public CatalogAttributesModel()
        {
        }

        public CatalogAttributesModel(string externalAttribute, CatalogAttributeOriginEnum attributeOrigin)
        {
            ExternalAttribute = externalAttribute;
            AttributeOrigin = attributeOrigin;
        }
    }
}
