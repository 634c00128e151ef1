/*
 * XML model for an executable's ObjectData element, where the serializer fills Item with whichever
 * task payload element it finds.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    /// <summary>
    /// Represents task data.<br />
    /// Examples of different task:
    /// <list type="bullet">
    /// <item>BulkInsertTask (BulkInsertTaskData),</item>
    /// <item>SqlTask (SqlTaskData),</item>
    /// <item>Pipeline (pipeline)</item>
    /// </list>
    /// </summary>
    [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class ExecutableObjectData
    {
        /// <summary>
        /// XmlSerializer picks Item's runtime type from the element name and namespace.
        /// BulkInsertTaskData and SqlTaskData must be in their own task namespaces, while pipeline
        /// and FtpData are matched unqualified; with no matching element Item stays null.
        /// </summary>
        [XmlElement(ElementName = "BulkInsertTaskData",
            Form = XmlSchemaForm.Qualified,
            Namespace = "www.microsoft.com/sqlserver/dts/tasks/bulkinserttask",
            Type = typeof(BulkInsertTask))]
        [XmlElement(ElementName = "SqlTaskData",
            Form = XmlSchemaForm.Qualified,
            Namespace = "www.microsoft.com/sqlserver/dts/tasks/sqltask",
            Type = typeof(SqlTask))]
        [XmlElement(ElementName = "pipeline",
            Form = XmlSchemaForm.Unqualified,
            Type = typeof(Pipeline))]
        [XmlElement(ElementName = "FtpData",
            Form = XmlSchemaForm.Unqualified,
            Type = typeof(FtpTask))]
        public Object Item { get; set; }
    }
}
