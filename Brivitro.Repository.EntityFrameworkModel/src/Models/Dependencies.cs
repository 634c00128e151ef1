/*
 * Records one dependency between two objects. Each end is named by server, database, schema, name
 * and type rather than by key, so no navigation property links the row to other records.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Dependencies
    {
        public int DependencyId { get; set; }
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
        /// <summary>
        /// IsCallerDependent and IsAmbiguous are strings, not booleans, so they hold whatever text
        /// the writer stored.
        /// </summary>
        public string IsCallerDependent { get; set; }
        public string IsAmbiguous { get; set; }
        public string DependencyType { get; set; }
        public string Status { get; set; }
        public string Source { get; set; }
        public int? SourceId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// UpdateId and SourceId are nullable, and TempSyncStatus is a plain flag that stays false
        /// until set.
        /// </summary>
        public int? UpdateId { get; set; }
        public bool TempSyncStatus { get; set; }
    }
}
