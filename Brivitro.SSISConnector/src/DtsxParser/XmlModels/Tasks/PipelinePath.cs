/*
 * Maps a path element in a pipeline: refId, id, name and description, plus the startId and endId
 * that name its two ends. All six are unqualified string attributes, so nothing here checks that
 * either end exists.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    [XmlType(TypeName = "PipelinePathType", Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class PipelinePath
    {
        [XmlAttribute(AttributeName = "refId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RefID { get; set; }

        [XmlAttribute(AttributeName = "id", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ID { get; set; }

        [XmlAttribute(AttributeName = "name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "description", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description { get; set; }

        [XmlAttribute(AttributeName = "startId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StartComponentID { get; set; }

        [XmlAttribute(AttributeName = "endId", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EndComponentID { get; set; }
    }
}
