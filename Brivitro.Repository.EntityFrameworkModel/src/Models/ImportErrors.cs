/*
 * Records one import error, naming the import table as text and optionally the row by RowId, with
 * its message and a nullable failed flag.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ImportErrors
    {
        public int ImportErrorId { get; set; }
        public string ImportTableName { get; set; }
        /// <summary>
        /// RowId may be null when no row is given.
        /// </summary>
        public int? RowId { get; set; }
        public string ErrorMessage { get; set; }
        public bool? ErrorFailed { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
