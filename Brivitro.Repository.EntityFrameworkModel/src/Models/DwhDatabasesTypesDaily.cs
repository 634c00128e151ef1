/*
 * Same shape as DwhDatabasesDaily, with an ObjectType string added so that counts for one
 * DatabaseId and date are split by object type.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhDatabasesTypesDaily
    {
        public int DateId { get; set; }
        public DateTime Date { get; set; }
        public int DatabaseId { get; set; }
        /// <summary>
        /// ObjectType is a free string, and this class enforces no set of allowed values.
        /// </summary>
        public string ObjectType { get; set; }
        public int? Imports { get; set; }
        public int? ImportsTimeS { get; set; }
        public int? ObjectsAdded { get; set; }
        public int? ObjectsUpdated { get; set; }
        public int? ObjectsDeleted { get; set; }
        public int? ObjectsIgnored { get; set; }
        public int? ObjectsTotal { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
