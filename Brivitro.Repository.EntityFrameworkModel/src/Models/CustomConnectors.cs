/*
 * Custom connector stored with its Document as raw bytes plus a Name and a Type; the constructor
 * starts Databases as an empty list so linked rows can be added to a new instance directly.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class CustomConnectors
    {
        public CustomConnectors()
        {
            Databases = new List<Databases>();
        }

        public int CustomConnectorId { get; set; }
        public byte[] Document { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        
        public virtual ICollection<Databases> Databases { get; set; }
    }
}
