using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.CustomFields
{
    /// <summary>
    /// A custom field with its setting for one documentation (the documentation_custom_fields row,
    /// absent when the field is not chosen for the documentation).
    /// </summary>
    public class DocumentationCustomFieldObject : IInitializable
    {
        public int CustomFieldId { get; set; }
        public int? DocumentationCustomFieldId { get; set; }
        public int? DatabaseId { get; set; }
        /// <summary>The source's extended property (or comment property) read into the field.</summary>
        public string ExtendedProperty { get; set; }
        public bool UpdateValues { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
