/*
 * Flat catalog row for one asset. It holds the object's names, class, type and source, its
 * optional parent, its element and row counts, and the database it belongs to with that database's
 * type and title. DwhColumns and DwhAssetsSchemaChanges refer to it only by the AssetId value.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DwhCatalogAssets
    {
        public int AssetId { get; set; }
        /// <summary>
        /// ParentObjectId is nullable, so an asset need not have a parent.
        /// </summary>
        public int? ParentObjectId { get; set; }
        public string ParentObjectType { get; set; }
        public string ParentObjectClass { get; set; }
        public int ObjectId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectFullName { get; set; }
        public string ObjectDisplayName { get; set; }
        public string ObjectClass { get; set; }
        public string ObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectSource { get; set; }
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// ElementsCount always holds a value while RowCount is nullable, so an unknown row count
        /// stays distinct from zero.
        /// </summary>
        public long ElementsCount { get; set; }
        public long? RowCount { get; set; }
        public string RowCountClass { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseTypeName { get; set; }
        public string DatabaseTitle { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
