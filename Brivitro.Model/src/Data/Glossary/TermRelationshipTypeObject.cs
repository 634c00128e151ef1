/*
 * Holds one relationship type read by Initialize from columns such as title_reverse,
 * is_symmetrical and source_id.
 */
using System;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Glossary
{
    public class TermRelationshipTypeObject : IInitializable
    {
        public int TypeId { get; set; }
        public string Title { get; set; }
        public string TitleReverse { get; set; }
        public bool IsSymmetrical { get; set; }
        public bool IsReverse { get; set; }
        /// <summary>
        /// Not nullable, so a NULL date gives DateTime.MinValue; a text value is converted by
        /// Convert.ChangeType using the invariant culture.
        /// </summary>
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
