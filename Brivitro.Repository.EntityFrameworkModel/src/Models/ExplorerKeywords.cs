/*
 * Entity giving, for each Keyword string, nullable counts of words, keywords and extensions and
 * counts for each object kind.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ExplorerKeywords
    {
        public string Keyword { get; set; }
        public int? Words { get; set; }
        public int? Keywords { get; set; }
        public int? KeywordExtensions { get; set; }
        public int? Tables { get; set; }
        public int? Columns { get; set; }
        public int? Reports { get; set; }
        public int? ReportFields { get; set; }
        public int? Terms { get; set; }
        public int? Objects { get; set; }
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// Hide is a plain int rather than a bool, so values other than zero and one are possible.
        /// </summary>
        public int Hide { get; set; }
    }
}
