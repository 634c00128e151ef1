using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Areas
{
    public class AreaObject : IInitializable
    {
        public Dictionary<string, CustomFieldWithValue> CustomFields { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }
        public int? DomainId { get; set; }
        public int? ParentAreaId { get; set; }
        public string ErdLinkStyle { get; set; }
        public bool? ErdShowNullable { get; set; }
        public bool? ErdShowTypes { get; set; }
        public int? WorkflowStatusId { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
        public string Type { get; set; }
    }
}
