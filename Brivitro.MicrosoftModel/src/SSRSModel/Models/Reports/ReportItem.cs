/*
 * Base for deserialized report elements; subclasses override ColumnName, ExternalId, Children and
 * Datatype to expose their own structure, and SSRSReportColumn walks Children to build columns.
 */
using Brivitro.MicrosoftModel.SSRSModel.Models.SharedDataSets;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.Reports
{
    public class ReportItem
    {
        protected readonly List<ReportItem> children = new();

        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }

        public virtual string ColumnName => Name;

        public virtual string Title => string.Empty;

        public virtual string ExternalId => Name;

        /// <summary>
        /// A child with an existing Name merges by appending its data type, so "Decimal" then
        /// "Int32" gives "Decimal, Int32"; items added straight into Children skip this merge.
        /// </summary>
        protected void AddChild(ReportItem item)
        {
            var child = children.Where(x => x.Name == item.Name).FirstOrDefault();
            if (child != null)
            {
                child.Datatype = child.Datatype + ", " + item.Datatype;
                return;
            }
            children.Add(item);
        }

        public virtual List<ReportItem> Children => children;

        [XmlIgnore]
        public virtual string DataSetName { get; set; }

        public virtual string Datatype { get; set; }
    }
}
