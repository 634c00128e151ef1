using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// An object of the repository by its id and type code, with the custom field values read with
    /// it.
    /// </summary>
    public class BaseDataObject : CustomFieldsData, IInitializable
    {
        public int Id { get; set; }
        /// <summary>
        /// Object type code (SharedObjectTypeEnum.TypeToString).
        /// </summary>
        public string ObjectType { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string Title { get; set; }
        public string ExternalId { get; set; }
        public int DatabaseId { get; set; }
        public string Description { get; set; }
        public string Definition { get; set; }
        public System.DateTime? SynchronizationDate { get; set; }
        /// <summary>
        /// Synchronization state code (SynchronizeStateEnum).
        /// </summary>
        public string Status { get; set; }
        public System.DateTime? DbmsLastModificationDate { get; set; }
        public System.DateTime? DbmsCreationDate { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
