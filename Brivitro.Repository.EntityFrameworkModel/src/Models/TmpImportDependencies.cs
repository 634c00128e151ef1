/*
 * Row of a staging table for imported object dependencies. Each row describes one referencing
 * object and one referenced object by server, database, schema, name and type text.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TmpImportDependencies
    {
        /// <summary>
        /// DependencyId and both database ids are nullable, unlike the required Id.
        /// </summary>
        public int? DependencyId { get; set; }
        public int? UpdateId { get; set; }
        public int Id { get; set; }
        public string ReferencingServer { get; set; }
        public string ReferencingDatabase { get; set; }
        public int? ReferencingDatabaseId { get; set; }
        public string ReferencingSchema { get; set; }
        public string ReferencingName { get; set; }
        public string ReferencingType { get; set; }
        public string ReferencedServer { get; set; }
        public string ReferencedDatabase { get; set; }
        public int? ReferencedDatabaseId { get; set; }
        public string ReferencedSchema { get; set; }
        public string ReferencedName { get; set; }
        public string ReferencedType { get; set; }
        /// <summary>
        /// These flags are held as strings rather than booleans, so any text value is accepted.
        /// </summary>
        public string IsCallerDependent { get; set; }
        public string IsAmbiguous { get; set; }
        public string DependencyType { get; set; }
    }
}
