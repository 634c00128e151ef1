/*
 * Holds an area's fields and display settings along with custom field data, filled from one
 * database reader row.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Areas
{
    public class AreaObjectWithoutDescription : Brivitro.Model.Data.Common.CustomFields.CustomFieldsData, IInitializable
    {
        public int Id { get; set; }
        public int DomainId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public bool? ErdShowTypes { get; set; }
        public bool? ErdShowNullable { get; set; }
        public string ErdLinkStyle { get; set; }
        public int? ParentAreaId { get; set; }
        public int WorkflowStatusId { get; set; }
        /// <summary>
        /// Fills the properties from the current row of the reader.
        /// </summary>
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
