/*
 * Flat staging row that links an import relation and its column entry to table and column ids on
 * the Pk and Fk sides, with no navigation properties.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TmpStagingImportRelationsColumns
    {
        public int Id { get; set; }
        public int TmpImportRelationId { get; set; }
        public int TmpImportRelationColumnId { get; set; }
        public int PkTableId { get; set; }
        public int FkTableId { get; set; }
        public int PkColId { get; set; }
        public int FkColId { get; set; }
    }
}
