/*
 * Maps a data-flow pipeline element: a components list of PipelineComponent, a paths list of
 * PipelinePath, and id, name and description attributes. Both lists use unqualified element names,
 * so their child tags are read without a namespace.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    [XmlType(TypeName = "pipelineObjectDataType", Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class Pipeline
    {
        [XmlArray(ElementName = "components", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem(ElementName = "component", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<PipelineComponent> PipelineComponents { get; set; }

        /// <summary>
        /// Each path records a startId and an endId; this list is the only link data the pipeline
        /// itself holds between its components.
        /// </summary>
        [XmlArray(ElementName = "paths", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem(ElementName = "path", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<PipelinePath> PipelinePaths { get; set; }

        [XmlAttribute(AttributeName = "id", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ID { get; set; }

        [XmlAttribute(AttributeName = "name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "description", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description { get; set; }
    }
}
