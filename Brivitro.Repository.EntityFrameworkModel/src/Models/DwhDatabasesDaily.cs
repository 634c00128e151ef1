/*
 * Plain entity pairing a DateId and Date with a DatabaseId and nullable import and object counts.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhDatabasesDaily
    {
        public int DateId { get; set; }
        public DateTime Date { get; set; }
        public int DatabaseId { get; set; }
        public int? Imports { get; set; }
        public int? ImportsTimeS { get; set; }
        public int? ObjectsAdded { get; set; }
        public int? ObjectsUpdated { get; set; }
        public int? ObjectsDeleted { get; set; }
        public int? ObjectsIgnored { get; set; }
        /// <summary>
        /// ObjectsTotal is stored rather than computed from the four counts above, so nothing here
        /// keeps it equal to their sum.
        /// </summary>
        public int? ObjectsTotal { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
