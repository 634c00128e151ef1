using System;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel
{
    /// <summary>
    /// One item of the report server catalog (folder, report, data source, data set, Power BI
    /// report ...); TypeName tells which.
    /// </summary>
    [XmlType(Namespace = ReportService2010Namespace.Value)]
    public class CatalogItem
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public string VirtualPath { get; set; }
        public string TypeName { get; set; }
        public int Size { get; set; }
        public string Description { get; set; }
        public bool Hidden { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }
    }
}
