/*
 * Maps one data type name to a GlobalDatatype string, with audit fields. Nothing here requires a
 * name to appear only once.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Datatypes
    {
        public int DatatypeId { get; set; }
        public string Datatype { get; set; }
        public string GlobalDatatype { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
