/*
 * Links a domain to any object given by ObjectType and ObjectId. Only the domain side has a
 * navigation property, and IsImportant flags selected links.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DomainLinks : IMetadata, ILinkImportant, ILink, IObjectType
    {
        public int DomainLinkId { get; set; }
        public int DomainId { get; set; }
        public string ObjectType { get; set; }
        /// <summary>
        /// ObjectId is only meaningful together with ObjectType.
        /// </summary>
        public int ObjectId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public bool IsImportant { get; set; }

        public virtual Domains Domain { get; set; }
    }
}
