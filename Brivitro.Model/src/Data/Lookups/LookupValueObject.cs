/*
 * Holds one value of a lookup, with its custom-field data from CustomFieldsData. Initialize maps
 * columns such as lookup_id, map_to and value_status, and then passes any field columns into the
 * custom fields.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Lookups
{
    public class LookupValueObject : Brivitro.Model.Data.Common.CustomFields.CustomFieldsData, IInitializable, Brivitro.Model.Data.Common.Interfaces.ITitle, Brivitro.Model.Data.Common.Interfaces.IDescription
    {
        public int Id { get; set; }
        public int LookupId { get; set; }
        public string Value { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string MapTo { get; set; }
        /// <summary>
        /// Text codes are matched to members with underscores dropped and case ignored; unknown
        /// text and NULL both give the enum's zero value.
        /// </summary>
        public Brivitro.Model.Enums.LookupValueStatusEnum.LookupValueStatus ValueStatus { get; set; }
        public System.DateTime? CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public System.DateTime? LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
