/*
 * Attaches a description and an ordering to a dependency within one database. Both ends are named
 * by the same server, database, schema, name and type fields that Dependencies uses, and
 * DatabaseId with Database ties the row to its Databases owner.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DependenciesDescriptions
    {
        public int DependencyDescriptionsId { get; set; }
        public int DatabaseId { get; set; }
        // dependency
        public string ReferencingServer { get; set; }
        public string ReferencingDatabase { get; set; }
        public string ReferencingSchema { get; set; }
        public string ReferencingName { get; set; }
        public string ReferencingType { get; set; }
        public string ReferencedServer { get; set; }
        public string ReferencedDatabase { get; set; }
        public string ReferencedSchema { get; set; }
        public string ReferencedName { get; set; }
        public string ReferencedType { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The two positions are separate and nullable, so one dependency can sit at different
        /// places in the uses and used-by orderings.
        /// </summary>
        public int? OrdinalPositionUses { get; set; }
        public int? OrdinalPositionUsedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }

        public virtual Databases Database { get; set; }
    }
}
