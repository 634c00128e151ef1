/*
 * Flat staging row that pairs an import relation with the database and table ids on its Pk and Fk
 * sides.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TmpStagingImportRelationsTables
    {
        public int Id { get; set; }
        public int TmpImportRelationId { get; set; }
        public int PkDatabaseId { get; set; }
        public int FkDatabaseId { get; set; }
        public int PkTableId { get; set; }
        public int FkTableId { get; set; }
    }
}
