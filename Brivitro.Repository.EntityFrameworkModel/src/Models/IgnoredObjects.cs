/*
 * Records an object, identified by schema, name and object type within one database, that is to be
 * ignored, with an optional ExternalId and audit fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class IgnoredObjects : IIgnoredObject
    {
        public int IgnoredObjectId { get; set; }
        public int DatabaseId { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string ObjectType { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        public string ExternalId { get; set; }

        /// <summary>
        /// Navigation to the owning database, matching DatabaseId; it starts null on a new
        /// instance.
        /// </summary>
        public virtual Databases Database { get; set; }
    }
}
