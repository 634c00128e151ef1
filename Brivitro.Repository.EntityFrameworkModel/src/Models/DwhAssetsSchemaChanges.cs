/*
 * Counts the items added, updated and deleted for one asset and object in one update, with the
 * update given both as an int UpdateDateId and as a DateTime. AssetId is a plain value with no
 * navigation property.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DwhAssetsSchemaChanges
    {
        public int UpdateId { get; set; }
        public int UpdateDateId { get; set; }
        public DateTime UpdateDatetime { get; set; }
        public int DatabaseId { get; set; }
        public int AssetId { get; set; }
        public int ObjectId { get; set; }
        public string ObjectClass { get; set; }
        public int Added { get; set; }
        public int Updated { get; set; }
        public int Deleted { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
