using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Tables.Columns;
using System.Collections.Generic;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// A column of a whole database as lineage and bulk editing use it: the column with its
    /// table's name, and the terms linked to it.
    /// </summary>
    public class ColumnRowSummary : ColumnRow
    {
        public ColumnRowSummary()
        {
        }

        public ColumnRowSummary(ColumnViewObject column, BaseCustomFieldsSupport customFieldsSupport)
            : base(column, customFieldsSupport)
        {
        }

        /// <summary>
        /// Terms linked to the column, each with its id and title.
        /// </summary>
        public List<DataLinkObject> LinkedTermIds { get; set; } = new List<DataLinkObject>();

        /// <summary>
        /// Terms to link on save. When set, it takes precedence over
        /// <see cref="LinkedTermsCommaSeparatedString"/>.
        /// </summary>
        public List<DataLinkObject> LinkedTermsToInsert { get; set; }

        /// <summary>
        /// Titles of the terms to keep linked, separated by commas.
        /// </summary>
        public string LinkedTermsCommaSeparatedString { get; set; }
    }
}
